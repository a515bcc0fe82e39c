/*
 * Moves a bomb that hops left on its first landing with a random strength and is destroyed once
 * the shared moveLife flag turns false, which enemy_boss2 does when the player dies.
 */
using UnityEngine;

[System.Serializable]
public class enemy_bomb : MonoBehaviour
{
        public float searchRange = 3;
        public bool gizmoToggle = true;

        public float moveSpeed = 20;
        public float jumpSpeed;
        public Vector3 homePoint;

        private Vector3 velocity = Vector3.zero;
        private float gravity = 20;
        private Vector3 myTransform;
        private CharacterController controller;
        [System.NonSerialized]
        public static bool moveLife = true;
        private bool firstGround = true;

        public void Start()
        {
                myTransform = transform.position;
                controller = (CharacterController)this.GetComponent(typeof(CharacterController));
                homePoint = transform.position;
        }

        public void Update()
        {
                // i is reset every frame, so only the first grounded frame draws a value from 0 to
                // 99; every later grounded frame zeroes both speeds.
                int i = 0;

                if (controller.isGrounded)
                {                                                                                                                         

                        if (firstGround)
                        {
                                i = Random.Range(0,100);
                                firstGround = false;
                        }

                        // For example, i = 50 with moveSpeed 20 gives a horizontal speed of -10.
                        velocity.y = jumpSpeed * i * 0.01f;
                        velocity.x = -moveSpeed * i * 0.01f;
                }

                // Gravity lowers velocity.y every frame, grounded or not.
                velocity.y = velocity.y - gravity * Time.deltaTime;
                controller.Move(velocity * Time.deltaTime);

                if (moveLife == false)
                        Destroy(this.gameObject);
        }

        public void OnTriggerEnter(Collider other)
        {
                // Hitting a killbox stops horizontal motion while gravity keeps acting.
                if (other.tag == "killbox")
                        velocity.x = 0;
        }

        public void OnDrawGizmos()
        {
                 Gizmos.color = Color.blue;
                 Gizmos.DrawWireSphere(transform.position, searchRange);
        }
}
