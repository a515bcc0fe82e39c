/*
 * Plays a four-line dialogue for the bigPlayerControl scene. Presses advance i, OnGUI shows line i
 * in the chosen language, and from i = 4 obj is lerped toward target. Once obj's height is within
 * 0.5 below target, gameStart ends the talk and restores control.
 */
using UnityEngine;

[System.Serializable]
public class story19 : MonoBehaviour {
   public int i;
   public string text;
    public GUISkin customSkin;  //自定义GUI皮肤  
    public AudioClip soundMusic;
    public bool talkMode;
    public GameObject obj;
    public GameObject objTips;
    public Transform target;
   public bool touchTips;
    public float m_fScreenWidth = 960;
    public float m_fScreenHeight = 540;
    public float m_fScaleWidth;
    public float m_fScaleHeight;

   void Start () {
        
bigPlayerControl.cancontrol = false;
talkMode = true;
	}
 void OnGUI(){
        GUI.skin = customSkin;
 GUI.skin.label.fontSize = (int)Mathf.Round(30*m_fScaleWidth);
GUI.skin.button.fontSize= (int)Mathf.Round(30*m_fScaleWidth);	
if(talkMode==true){
GUI.Label (new Rect (20*m_fScaleWidth,25*m_fScaleHeight,930*m_fScaleWidth,60*m_fScaleHeight), text);	
}
// For example, a 1280x720 screen gives 1280/960 ≈ 1.33 on both axes, so the font size becomes
// Mathf.Round(40) = 40.
m_fScaleWidth = Mathf.Round( Screen.width ) / m_fScreenWidth;
m_fScaleHeight = Mathf.Round( Screen.height ) / m_fScreenHeight;
  }
   
void Update () {
if(talkMode==true){

// Jump, Fire1 and a touch-backed click each add one, so presses that land in the same frame add
// up.
if(Input.GetButtonDown("Jump")){
i+=1;
}	
if(Input.GetButtonDown("Fire1")){
i+=1;
}

if(Input.GetMouseButtonDown(0)&& Input.touchCount > 0){
touchTips=true;
i+=1;
}

if(gameConfig.language=="English")
{
if(i==0){
text="I am also very powerful";
}
if(i==1){
text="But the road ahead is getting darker";
}
if(i==2){
text="And it looks like there are some detective guys";
}
if(i==3){
text="I have to be careful";
}
if(i>=4){
text="hurry up!";
obj.transform.position =Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime*5);	
}
}
else{
if(i==0){
text="我还是可以的嘛";
}
if(i==1){
text="不过前面越来越黑了";
}
if(i==2){
text="而且好像还有一些侦查的家伙";
}
if(i==3){
text="我得要小心点";
}
if(i>=4){
text="加油！";
obj.transform.position =Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime*5);	
}
}


// Because this runs on every talking frame, an obj that starts no more than 0.5 below target skips
// the dialogue at once.
if(obj.transform.position.y - target.position.y <= -0.5f){
}
else{
gameStart();
}

}
}
public virtual void gameStart(){
talkMode=false;
GetComponent<AudioSource>().clip=soundMusic;
GetComponent<AudioSource>().Play();
bigPlayerControl.cancontrol=true;
}
}
