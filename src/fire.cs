/*
 * Moves a hazard rightward at a shared speed once the shared start flag is set, and parks it far
 * away at x 780, y -30 whenever start is false.
 */
using UnityEngine;

[System.Serializable]
public class fire : MonoBehaviour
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
                        // homeChk makes the object jump to its recorded start point only on the
                        // first frame after start turns true.
                        if(homeChk)
                        {
                                transform.position = homePoint;
                                homeChk = false;
                        }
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
                // speed is static, so touching a ci trigger stops every fire object until
                // something sets it again.
                if(other.tag == "ci")
                        speed = 0;
        }
}
