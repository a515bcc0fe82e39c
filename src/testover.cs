/*
 * Main waits three seconds, then loads the scene named world1 by name rather than by build index.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

[System.Serializable]
public class testover : MonoBehaviour {
	
	public string text;



	// Update is called once per frame
	public virtual void Update () {


	}
	public virtual IEnumerator Main() {


		yield return new WaitForSeconds(3);

		Application.LoadLevel("world1");
	}
}
