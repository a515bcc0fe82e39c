/*
 * Builds a bare stage with a 100-wide ground and the player with playerControls, then checks
 * walking, turning the model, and a jump that lands back at the same height.
 */
using UnityEngine;
using Xunit;

public class MoveTests : GameTest
{
	GameObject player;

	void Stage()
	{
		Engine.AddScene("stage1", () =>
		{
			MainCamera();
			var ground = Make("ground", "Untagged", 0, -1, typeof(Collider));
			ground.transform.localScale = new Vector3(100, 1, 1);
			player = Make("player", "Player", 0, 1, typeof(CharacterController), typeof(AudioSource), typeof(Animator), typeof(playerControls));
			var controls = player.GetComponent<playerControls>();
			controls.player2 = Make("player2", "Untagged", 0, 1);
			controls.jumpEffect = Engine.Prefab("jumpEffect");
		});
		Engine.LoadScene("stage1");
		// 30 frames let the player drop onto the ground before tests read its position.
		Engine.Run(30);
	}

	[Fact]
	public void WalksRightAndJumpsAndLands()
	{
		Stage();
		var controller = player.GetComponent<CharacterController>();
		Assert.True(controller.isGrounded);
		float groundY = player.transform.position.y;
		Press(60, "right");
		Assert.True(player.transform.position.x > 1.2f);
		// Walking right is expected to set the model's x scale to 3.
		Assert.Equal(3, player.GetComponent<playerControls>().player2.transform.localScale.x);
		Press(10, "Jump");
		Assert.True(player.transform.position.y > groundY + 0.5f);
		Engine.Run(90);
		Assert.True(controller.isGrounded);
		Assert.Equal(groundY, player.transform.position.y, 2);
	}
}
