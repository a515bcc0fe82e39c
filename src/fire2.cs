/*
 * Moves a hazard rightward that speeds up when the player is far ahead: while the shared start
 * flag is false it is parked at x 780, y -30, and once start is set it snaps to its start point
 * and moves.
 */
using UnityEngine;

[System.Serializable]
public class fire2 : MonoBehaviour
{
        public Vector3 homePoint;
        [System.NonSerialized]
        public static float speed = 5;
        [System.NonSerialized]
        public static bool start;

        private Vector3 velocity = Vector3.zero;
        private bool homeChk;

        public void Start()
        {
                homePoint = transform.position;
        }

        public void Update()
        {   
                if(start == false)
                {
                        transform.position = new Vector3(780, transform.position.y, transform.position.z);
                        transform.position = new Vector3(transform.position.x, -30, transform.position.z);
                        homeChk = true;
                }

                else
                {
                        if(homeChk)
                        {
                                transform.position = homePoint;
                                homeChk = false;
                        }
                        // With speed 5, a player 40 units ahead gives 100 units per second and 32
                        // ahead gives 10; between 17 and 30 the last speed is kept.
                        if(GameObject.Find("player").transform.position.x - transform.position.x > 35)
                                velocity.x = speed*20;
                        else if(GameObject.Find("player").transform.position.x - transform.position.x > 30)
                                velocity.x = speed*2;
                        else if(GameObject.Find("player").transform.position.x - transform.position.x < 17)
                                velocity.x = speed;

                        transform.Translate(velocity * Time.deltaTime);
                }
        }

        public void LateUpdate()
        {
                if(playerconfig.dead)
                        start = false;
        }

        public void OnTriggerEnter(Collider other)
        {
                // The static speed is shared by every fire2 object, so one ci hit stops all of
                // them.
                if(other.tag == "ci")
                        speed = 0;
        }
}
