using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class testMessage : MonoBehaviour {

	private test01 objA;

	public int n;
	// Use this for initialization
	public virtual void Start () {
		objA = (test01) GetComponent (typeof(test01));
	
	}
	
	// Update is called once per frame
	public virtual void Update () {

		// Sends every frame. Start expects test01 on this object; without it objA is null and this
		// throws.
		objA.SendMessage ("playTest" , n);
	
	}
	public virtual void Main() {}

}
