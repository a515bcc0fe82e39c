using UnityEngine;

[System.Serializable]
public class story18 : MonoBehaviour {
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
m_fScaleWidth = Mathf.Round( Screen.width ) / m_fScreenWidth;
m_fScaleHeight = Mathf.Round( Screen.height ) / m_fScreenHeight;
  }
   
void Update () {
// All input handling and line selection stop once gameStart clears talkMode.
if(talkMode==true){

if(Input.GetButtonDown("Jump")){
i+=1;
}	
if(Input.GetButtonDown("Fire1")){
i+=1;
}
// A touch-backed mouse press adds a step on top of any Fire1 press, so one tap moves two lines if
// both register in the same frame.
if(Input.GetMouseButtonDown(0)&& Input.touchCount > 0){
touchTips=true;
i+=1;
}
if(gameConfig.language=="English")
{
if(i==0){
text="Hum hum";
}
if(i==1){
text="I usually like a funny character";
}
if(i==2){
text="But now it's dangerous...";
}
if(i==3){
text="You will find I'm very reliable";
}
if(i==4){
text="It's just I want to reduce the vigilance of the enemy";
}
if(i==5){
text="I jumped into the air, it was my power";
}
if(i==6){
text="Cube chan, wait, I'll save you!";
}
if(i==7){
text="You wait for me to come!";
}
if(i==8){
text="OH! remember! I,m M, not sunglasses kun!";
}
// i keeps growing past 9, and the >= keeps this last line on screen and the move running.
if(i>=9){
text="now! try to click jump button!";
obj.transform.position =Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime*5);	
}
}
else{
if(i==0){
text="哼哼哼";
}
if(i==1){
text="虽然平时我就跟个搞笑角色一样存在";
}
if(i==2){
text="不过在囧之国遇到危机关头的时候";
}
if(i==3){
text="我可是很靠得住的";
}
if(i==4){
text="被你们关起来不逃走只是想降低敌人的警惕性你们知道吗";
}
if(i==5){
text="虽然说我一跳就升空了，不过我会告诉你们这就是我的力量";
}
if(i==6){
text="方块酱，等着，我去把你救出来！";
}
if(i==7){
text="现在你好好的等我来就行了！";
}
if(i==8){
text="对了，记得，请叫我艾萌，我不叫墨镜君！";
}
if(i>=9){
text="来！按下跳跃试试吧！";
obj.transform.position =Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime*5);	
}
}


// Only heights are compared, so obj may still be far off sideways when the talk ends.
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
