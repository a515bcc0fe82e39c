/*
 * While Left Shift is held, shrinks the referenced CharacterController to height 0.5 with centre y
 * 0.5. When the key is released, it restores height 1 and centre y 0, keeping the centre's x and z
 * each time.
 */
using UnityEngine;

public class duck : MonoBehaviour
{
    public CharacterController controller;
    void Start()
    {

    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            controller.height = 0.5F;
            controller.center = new Vector3(controller.center.x, 0.5f, controller.center.z);
        }
        if (Input.GetKeyUp(KeyCode.LeftShift))
        {
            controller.height = 1;
            controller.center = new Vector3(controller.center.x, 0, controller.center.z);
        }
    }

    void Main()
    {
        //connect CharacterController to that variable
        controller = (CharacterController)GetComponent(typeof(CharacterController));
    }
}
