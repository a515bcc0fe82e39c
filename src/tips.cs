/*
 * At start, applies the inspector tiling and offset to this renderer's material, and swaps in
 * engTure when gameConfig.language is English.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class tips : MonoBehaviour {
	
	public float tilingX;
	public float tilingY;
	
	public float offsetX;
	public float offsetY;
	
	public Texture engTure;



	// Use this for initialization
	public virtual void Start () {
		
		// Renderer.material gives this renderer its own material instance, so other objects are
		// untouched.
		GetComponent<Renderer>().material.mainTextureScale = new Vector2(tilingX, tilingY);
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offsetX, offsetY);

		Component gameConfigset = gameObject.GetComponent("gameConfig");
		
		engMode();
	}

	public virtual void engMode(){
		

		if (gameConfig.language == "English") GetComponent<Renderer>().material.mainTexture = engTure;
		
	}

	public virtual void Main() {}
}
