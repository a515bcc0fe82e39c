using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

[System.Serializable]
public class startGame : MonoBehaviour {
	
	public int N;

	// Update is called once per frame
	void Update () {
	
		// GetKey is true each frame H is held, so a new coroutine starts every such frame until
		// the load.
		if (Input.GetKey ("h")) StartCoroutine(startgame());

	}

	public IEnumerator startgame(){

		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds (2);
		Application.LoadLevel(N);


	}
}
