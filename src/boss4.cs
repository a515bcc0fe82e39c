/*
 * Drives a boss that walks left and right on a fixed schedule while no story talk is running, and
 * snaps it back to where it started when the player dies.
 */
using UnityEngine;

[System.Serializable]
public class boss4 : MonoBehaviour
{
        private Vector3 velocity;
        private Vector3 homePoint;
        public int i;
        private float j;
        private int playerDead;

        public boss4()
        {
                velocity = Vector3.zero;
        }

        public void Start()
        {
                homePoint = transform.position;
        }

        public void LateUpdate()
        {
                if (playerconfig.dead)
                {
                        transform.position = homePoint;
                        i = 0;
                        playerDead++;
                }
        }

        public void Update()
        {
                if (!storyboss4.talkMode)
                {
                        // The stage counter i rises by one every two seconds, so stages 0 to 3
                        // hold a speed of -1 for about eight seconds; at 20 it wraps to 0, and
                        // that frame keeps the previous speed of -3.
                        if(i <= 3)
                                velocity.x = -1;
                        else if(i <= 5)
                                velocity.x = -2.5f;
                        else if(i <= 7)
                                velocity.x = -1;
                        else if(i <= 8)
                                velocity.x = -3;
                        else if(i <= 10)
                                velocity.x = -0.5f;
                        else if(i <= 11)
                                velocity.x = 0.5f;
                        else if(i <= 12)
                                velocity.x = 2.5f;
                        else if(i <= 15)
                                velocity.x = 3;
                        else if(i <= 19)
                                velocity.x = -3;
                        else if(i <= 24)
                                i = 0;
                }

                else                
                        velocity.x = 0;

                // j accumulates seconds and is added after the check, so the step happens on the
                // first frame once two seconds have passed.
                if(j >= 2)
                {
                        i++;
                        j = 0;
                }

                j += Time.deltaTime;
                transform.Translate(velocity * Time.deltaTime);
        }


}
