/*
 * Logs "test01 play!No." plus n; testMessage calls it by SendMessage each frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class test01 : MonoBehaviour {
	public virtual void playTest(int n){

		print("test01 play!No." + n);


	  }
	public virtual void Main() {}
}
