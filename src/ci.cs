/*
 * Prints a test message when a collider tagged "Player" enters this trigger.
 */
using UnityEngine;

public class ci : MonoBehaviour {


    public void OnTriggerEnter(Collider otherObject)
    {
        if (otherObject.gameObject.tag == "Player")
            print("testOKOKK");
    }
}
