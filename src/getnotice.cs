/*
 * Downloads an image from url with the WWW class when the object starts, and applies it as this
 * object's main renderer texture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using AnimationState = UnityEngine.AnimationState;
using UnityEngine.SceneManagement;
[Serializable]
public class getnotice : MonoBehaviour
{
	public string url;
	
	public getnotice()
	{
		url = string.Empty;
	}
	
	public virtual IEnumerator Start()
	{
		var www = new WWW(url);
		// Yielding the WWW object waits until the download ends, so the texture is read only after
		// that.
		yield return www;
		GetComponent<Renderer>().material.mainTexture = www.texture;
	}
}
