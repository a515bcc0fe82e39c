using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds no state, and none of its methods do anything.
/// </summary>
[System.Serializable]
public class supervalue : MonoBehaviour {
	
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	public virtual void Main() {}
}
