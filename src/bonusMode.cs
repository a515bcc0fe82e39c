/*
 * When the player enters this trigger, a coroutine locks controls, waits two seconds, fades out,
 * moves the player to bonusPoint and fades back in.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class bonusMode : MonoBehaviour
{
        public Transform bonusPoint;
        public GameObject player;

        [System.NonSerialized]
        public static bool start = false;

        public bool changeMoveCheck = true;

        public void OnTriggerEnter(Collider otherObject)
        {
                if (otherObject.gameObject.tag == "Player")
                       StartCoroutine(moveScene());
        }

        public IEnumerator moveScene()
        {
                playerControls.cancontrol = false;
                playerControls.stop = true;
                yield return new WaitForSeconds(2);
                Camera.main.SendMessage("fadeOut");
                yield return new WaitForSeconds(1);
                player.transform.position = bonusPoint.position;
                // The static start flag stays true for 0.2 seconds, so objects that poll it in
                // their updates, such as those returning to home points, see it for several frames
                // before it clears.
                start = true;
                yield return new WaitForSeconds(0.2f);
                cameraSmooth2D.camaracheckY = changeMoveCheck;
                start = false;
                playerControls.cancontrol = true;
                Camera.main.SendMessage("fadeIn");
        }
}
