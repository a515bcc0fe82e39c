/*
 * Runs a boss whose behaviour is chosen by a shared hit count hp: it moves while grounded, drops
 * bombs at one stage, and opens the stage 7 story talk after each hit. Hits come from Finish
 * triggers, and when the player dies LateUpdate resets hp, clears fires and bombs and returns the
 * boss home.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class enemy_boss2 : MonoBehaviour
{
        public float searchRange = 3;
        public Transform chaseTarget;
        public bool gizmoToggle = true;

        public float moveSpeed = 12;
        public float jumpSpeed;
        public Vector3 homePoint;

        private Vector3 velocity = Vector3.zero;
        private float gravity = 20;
        private Vector3 myTransform;
        private float distanceToTarget;
        private CharacterController controller;
        public bool moveLife = true;
        [System.NonSerialized]
        public static int hp = 5;
        [System.NonSerialized]
        public static bool cancontrol = true;
        [System.NonSerialized]
        public static Vector3 playerPos = Vector3.zero;

        public GameObject bomb;
        private float nextFire;

        /// <summary>
        /// Set by each Finish hit and consumed by an hp branch, so the story talk opens only once
        /// per hit.
        /// </summary>
        private bool talkMode_BOSS;

        public void Start()
        {
                myTransform = transform.position;
                controller = (CharacterController)this.GetComponent(typeof(CharacterController));
                homePoint = transform.position;
        }

        public void LateUpdate()
        {
                // LateUpdate runs after every Update, so this reset follows the frame's movement;
                // the player's death flag restores full hp and stops the fire objects.
                if(playerconfig.dead)
                {
                        hp = 5;
                        moveSpeed = 0;
                        fire.start = false;
                        enemy_bomb.moveLife = false;
                        gohomePoint();
                }
        }

        public void Update()
        {             
                distanceToTarget = Vector3.Distance(chaseTarget.transform.position, transform.position);
                playerPos = chaseTarget.transform.position;

                // Speeds are copied into velocity only on grounded frames, before the hp branches
                // below adjust them, so a change of stage takes effect on the next grounded frame.
                if (controller.isGrounded)
                {
                        velocity.x = moveSpeed;
                        velocity.y = jumpSpeed;    
                }

                if(hp == 5)
                {
                        moveSpeed = 0;
                        jumpSpeed = 0;
                }

                if(hp == 4)
                {
                        moveSpeed = 12;
                        jumpSpeed = 0;
                }

                if(hp == 3)
                {
                        // talkMode_BOSS is not read at hp 4 or 5, so the hit that takes hp from 5
                        // to 4 opens no talk and leaves the flag set until the hit to 3.
                        if( talkMode_BOSS )
                        {
                               storystage7.talkMode = true;
                               talkMode_BOSS = false;
                        }

                        moveSpeed = 12;
                        jumpSpeed = 0;
                }

                if(hp == 2)
                {
                        if( talkMode_BOSS )
                        {
                               storystage7.talkMode = true;
                               talkMode_BOSS = false;
                        }

                        // useBomb runs every frame at hp 2 and spawns only when its timer allows.
                        useBomb();
                        moveSpeed = 12;
                        jumpSpeed = 0;
                }

                if(hp == 1)
                {
                        if( talkMode_BOSS )
                        {
                               storystage7.talkMode = true;
                               talkMode_BOSS = false;
                        }

                        moveSpeed = 12;
                        jumpSpeed = 0;
                }

                if(hp == 0)
                {
                        if( talkMode_BOSS )
                        { 
                               storystage7.talkMode = true;
                               talkMode_BOSS = false;
                        }                     

                        moveSpeed = 12;
                        jumpSpeed = 0;
                }

                if(hp == -1)
                {
                        if( talkMode_BOSS )
                        {
                               storystage7.talkMode = true;
                               talkMode_BOSS = false;
                        }

                        moveSpeed = 12;
                        jumpSpeed = 0;
                }

                // Gravity is applied every frame, so vertical speed from a jump decays and the
                // controller falls when airborne.
                velocity.y = velocity.y - gravity * Time.deltaTime;
                controller.Move(velocity * Time.deltaTime); 
        }

        public IEnumerator OnTriggerEnter(Collider other)
        {
                if (other.tag == "oldsave")
                {
                        // Update's hp branches zero jumpSpeed every frame, so it is set again
                        // each frame of the second.
                        float end = Time.time + 1;
                        while (Time.time < end)
                        {
                                jumpSpeed = 10;
                                yield return null;
                        }
                        jumpSpeed = 0;
                }

                if( other.tag == "Finish" )
                {
                        hp --;
                        talkMode_BOSS = true;
                }
        }

        public void gohomePoint()
        {
                moveLife = true;
                transform.position = homePoint;
                velocity.x = 0;
                velocity.y = 0;

                // Returning home locks both the player and the boss controls and opens the story
                // talk.
                playerControls.cancontrol = false;
                cancontrol = false;
                storystage7.talkMode = true;
        }

        public void useBomb()
        {
                if (Time.time > nextFire)
                {
                       // The next bomb is allowed after a random 1 to 2 seconds; it spawns at the
                       // boss position with z set to -0.2.
                       nextFire = Time.time + Random.Range(1f, 2f); 
                       Instantiate(bomb, new Vector3(this.transform.position.x, this.transform.position.y, -0.2f), this.transform.rotation);
                }
        }

        public void OnDrawGizmos()
        {
                 Gizmos.color = Color.blue;
                 Gizmos.DrawWireSphere(transform.position, searchRange);
        }
}
