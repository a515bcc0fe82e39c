/*
 * Moves an object diagonally inside a fixed box, bouncing off its edges and the ground, and holds
 * it still during the boss talk; on player death or bonus start it returns to its starting point
 * with both speeds set to -3.
 */
using UnityEngine;

[System.Serializable]
public class boss5Thunder : MonoBehaviour
{
        public float speedX;
        public float speedY;
        public Vector3 velocity;
        private Vector3 homePoint;

        public boss5Thunder()
        {
                velocity = Vector3.zero;
                homePoint = Vector3.zero;
        }

        public void Start()
        {
                homePoint = transform.position;
        }

        public void FixedUpdate()
        {
                if (playerconfig.dead || bonusMode.start)
                        gohomePoint();

                CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
                // velocity is rebuilt from speedX and speedY every physics step, so the two speeds
                // carry the direction from step to step.
                velocity = new Vector3(speedX, speedY, 0);

                if (!storyboss52.talkMode) controller.Move(velocity * Time.deltaTime);

                // At each edge the position is pulled 0.1 inside the limit before the speed flips,
                // so the next step does not see the same edge and flip it back; the Vector2 cases
                // set z to 0 just as the others do.
                if(this.transform.position.x >= 15.5f)
                {
                        gameObject.transform.position = new Vector3(15.4f, gameObject.transform.position.y, 0);
                        speedX *= -1;
                }

                if(gameObject.transform.position.y >= 8.6f)
                {
                        gameObject.transform.position = new Vector3(gameObject.transform.position.x, 8.5f, 0);
                        speedY *= -1;
                }

                if(gameObject.transform.position.x <= -15.5f)
                {
                        gameObject.transform.position = new Vector2(-15.4f, gameObject.transform.position.y);
                        speedX *= -1;
                }

                if(gameObject.transform.position.y <= -8.6f)
                {
                        gameObject.transform.position = new Vector2(gameObject.transform.position.x, -8.5f);
                        speedY *= -1;
                }

                if(controller.isGrounded)
                        speedY *= -1;              
        }

        public void gohomePoint()
        {
                transform.position = homePoint;
                velocity.x = 0;
                velocity.y = 0;
                speedX = -3;
                speedY = -3;
        }
}
