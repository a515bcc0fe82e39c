/*
 * Plays a dialogue scene for the playerControls character, and on Start may also raise
 * gameConfig.stgOverStart through firstStage. Update counts presses into i, picks line i for the
 * language, and from i = 8 eases obj toward target. When obj's height is above target or within
 * 0.5 below it, gameStart clears talkMode, plays soundMusic and re-enables
 * playerControls.cancontrol.
 */
using UnityEngine;

[System.Serializable]
public class story20 : MonoBehaviour {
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
        
playerControls.cancontrol = false;
talkMode = true;
// Runs after control is locked, and only touches shared gameConfig state, not this dialogue.
firstStage();
	}
 void OnGUI(){
        GUI.skin = customSkin;
 GUI.skin.label.fontSize = (int)Mathf.Round(30*m_fScaleWidth);
GUI.skin.button.fontSize= (int)Mathf.Round(30*m_fScaleWidth);	
if(talkMode==true){
GUI.Label (new Rect (20*m_fScaleWidth,25*m_fScaleHeight,930*m_fScaleWidth,60*m_fScaleHeight), text);	
}
m_fScaleWidth = Mathf.Round( Screen.width ) / m_fScreenWidth;
m_fScaleHeight = Mathf.Round( Screen.height ) / m_fScreenHeight;
  }
   
void Update () {
if(talkMode==true){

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
text="WuWuWu, I don't want you to leave Wuu";
}
if(i==1){
text="you save the king now, no one will play with me wuu";
}
if(i==2){
text="Can't let you escape wuu";
}
if(i==3){
text="You can't leave me wuu";
}
if(i==4){
text="If you leave, no one will play with me wuu! ! !";
}
if(i==5){
text="I called all the enemies of the world to stop you wuu! ! ! !";
}
if(i==6){
text="And the magma will chasing you!!!!!";
}
if(i==7){
text="You are impossible to escape wuu!!!!!!";
}
if(i>=8){
text="wuuwuuwuwuu!!!";
// Vector3.Lerp clamps its factor to 1, so below 5 fps obj lands exactly on target in one frame.
obj.transform.position =Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime*5);	
}
}
else{
if(i==0){
text="呜呜呜，我不要让你离开呜";
}
if(i==1){
text="你救出国王就没人陪我玩了呜";
}
if(i==2){
text="不可以让你逃出去呜！";
}
if(i==3){
text="你不能离开我的呜！！";
}
if(i==4){
text="要是你也走了，就再也没人陪我玩了呜！！！";
}
if(i==5){
text="我叫了全世界所有的敌人来阻止你呜！！！！";
}
if(i==6){
text="还有岩浆追你的呜";
}
if(i==7){
text="你是不可能逃掉的呜";
}
if(i>=8){
text="呜呜呜";
obj.transform.position =Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime*5);	
}
}


// Ends the dialogue from any value of i once the height condition holds; talkMode then stays
// false.
if(obj.transform.position.y - target.position.y <= -0.5f){
}
else{
gameStart();
}
}
}
/// <summary>
/// This neither destroys nor hides the component; the talk stops only because Update checks
/// talkMode.
/// </summary>
public virtual void gameStart(){
talkMode=false;
GetComponent<AudioSource>().clip=soundMusic;
GetComponent<AudioSource>().Play();
playerControls.cancontrol=true;
}
/// <summary>
/// Sets the shared stgOverStart flag only when entry 18 of gameConfig.stages is zero; any other
/// value leaves the flag as it was.
/// </summary>
public virtual void firstStage(){
if(gameConfig.stages[18]==0)
gameConfig.stgOverStart=true;
}
}
