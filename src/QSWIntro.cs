/*
 * Trigger volume that sets the static gameConfig.shopSystem flag while an object tagged Player is
 * inside it and clears it on exit, so other code can read whether the player stands here.
 */
using UnityEngine;

[System.Serializable]
public class QSWIntro : MonoBehaviour
{
    //轮换商店开关
    public bool canIntro;

    public virtual void Awake()
    {
        Component hudref = gameObject.GetComponent("gameConfig");
        

    }

    /*商店显示说明*/
    public virtual void OnTriggerEnter(Collider otherObject)
    {
        if (otherObject.gameObject.tag == "Player")
            gameConfig.shopSystem = true;
    }
    public virtual void OnTriggerExit(Collider otherObject)
    {
        if (otherObject.gameObject.tag == "Player")
            gameConfig.shopSystem = false;
    }
    
	public void Main()
	{
	}
}
