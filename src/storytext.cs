/*
 * Main steps the GUIText through four captions three seconds apart, then loads build index 2;
 * holding H makes Update load that scene at once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

[System.Serializable]
public class storytext : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
		// GetKey is true on every held frame, so this call repeats until the load happens.
		if (Input.GetKey ("h")) Application.LoadLevel (2);

	}

	IEnumerator Main() {
		

		
		GetComponent<GUIText> ().text = "欢迎您来到猫里奥版囧之国";
		yield return new WaitForSeconds(3);
		
		GetComponent<GUIText> ().text = "现在还是游戏的测试版";
		yield return new WaitForSeconds(3);
		
		GetComponent<GUIText> ().text = "所以是没有剧本的";
		yield return new WaitForSeconds(3);
		
		GetComponent<GUIText> ().text = "最后告诉你一件事，其实按H键是可以跳过这段对话的哈哈哈";
		yield return new WaitForSeconds(3);
		
		
		Application.LoadLevel(2);



	}


}
