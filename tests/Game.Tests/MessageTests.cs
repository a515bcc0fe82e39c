/*
 * Builds one scene by hand and checks three behaviours. The message sent on the first frame is
 * printed once. The trigger at x 10 prints only when the Player-tagged collider moves into it, not
 * the enemy-tagged one. testS brings its follower onto its target.
 */
using UnityEngine;
using Xunit;

// Job 28: script messages and the small helpers.
public class MessageTests : GameTest
{
	[Fact]
	public void MessageIsLoggedFollowerReachesTargetAndTriggerLogsOnlyThePlayer()
	{
		GameObject target = null, follower = null, enemy = null, player = null;
		Engine.AddScene("test", () =>
		{
			MainCamera();
			Make("sender", "Untagged", 0, 0, typeof(test01), typeof(testMessage)).GetComponent<testMessage>().n = 5;
			target = Make("target", "Untagged", 4, 2);
			follower = Make("follower", "Untagged", 0, 0, typeof(testS));
			follower.GetComponent<testS>().target = target.transform;
			Make("ci", "Untagged", 10, 0, typeof(Collider), typeof(ci)).GetComponent<Collider>().isTrigger = true;
			enemy = Make("enemy", "enemy", 20, 0, typeof(Collider));
			player = Make("player", "Player", 30, 0, typeof(Collider));
		});
		Engine.LoadScene("test");
		Engine.Run(1);
		// After one frame the printed log holds exactly this one line, with n = 5 in it.
		Assert.Equal(new[] { "test01 play!No.5" }, Engine.printed);
		enemy.transform.position = new Vector3(10, 0, 0);
		Engine.Run(1);
		Assert.DoesNotContain("testOKOKK", Engine.printed);
		player.transform.position = new Vector3(10, 0, 0);
		Engine.Run(1);
		Assert.Contains("testOKOKK", Engine.printed);
		RunSeconds(2);
		Assert.Equal(4, follower.transform.position.x, 2);
		Assert.Equal(2, follower.transform.position.y, 2);
		// The follower ends on the target's x and y to 2 places but at z -1, not the target's 0.
		Assert.Equal(-1, follower.transform.position.z);
	}
}
