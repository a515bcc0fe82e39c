/*
 * On Player contact, sets the static start flag and speed on fire2 when mode2 is set, otherwise on
 * yanjiang.
 */
using UnityEngine;

[System.Serializable]
public class yanjiangCheck : MonoBehaviour {
	
	public float speed;
	
	public bool mode2;
	
	public virtual void OnTriggerEnter(Collider other){
		if(other.tag == "Player"){
			
			if(mode2){
				fire2.start = true;
				fire2.speed = speed;
			}
			else{
				yanjiang.start = true;
				yanjiang.speed = speed;
			}
			
		}
	}



		
}
