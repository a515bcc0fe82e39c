using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

[System.Serializable]
public class startGame : MonoBehaviour {
	
	public int N;
	// Set when startgame starts, so that it runs once.
	private bool loading;

	// Update is called once per frame
	void Update () {
	
		// GetKey is true each frame H is held; loading keeps it to one coroutine until the load.
		if (Input.GetKey ("h") && !loading) StartCoroutine(startgame());

	}

	public IEnumerator startgame(){

		loading = true;
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds (2);
		Application.LoadLevel(N);


	}
}
