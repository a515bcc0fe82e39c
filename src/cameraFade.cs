using UnityEngine;

/// <summary>
/// Receives Camera.main.SendMessage("fadeOut") and ("fadeIn") on the main camera: fadeOut darkens
/// the screen to black over fadeTime seconds, fadeIn brings it back, drawn over everything in OnGUI.
/// </summary>
[System.Serializable]
public class cameraFade : MonoBehaviour
{
	public float fadeTime = 0.5f;
	public Texture blackTexture;
	public float alpha;
	float target;

	public void fadeOut()
	{
		target = 1;
	}

	public void fadeIn()
	{
		target = 0;
	}

	void Update()
	{
		// Unscaled by timeScale so that a fade also finishes while the game is paused.
		float step = Time.unscaledDeltaTime / fadeTime;
		if (alpha < target) { alpha += step; if (alpha > target) alpha = target; }
		else if (alpha > target) { alpha -= step; if (alpha < target) alpha = target; }
	}

	void OnGUI()
	{
		if (alpha <= 0) return;
		GUI.color = new Color(0, 0, 0, alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackTexture);
		GUI.color = Color.white;
	}
}
