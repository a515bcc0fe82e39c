/*
 * Runs a step-through dialogue scene. Start freezes the static playerControls.cancontrol flag,
 * Update advances the counter i on Jump, Fire1 or a click and picks line i for
 * gameConfig.language, and OnGUI draws that line scaled from a 960x540 layout. After the last
 * line, obj is eased toward target, and gameStart then ends the talk, restores control, starts the
 * music and the logo animation, and spawns a tip object. With talkSave off, the talk is skipped on
 * the first Update.
 */
using UnityEngine;

[System.Serializable]
public class story15 : MonoBehaviour {
   public int i;
   public string text;
    public GUISkin customSkin;  //自定义GUI皮肤  
    public AudioClip soundMusic;
    public bool talkMode;
    public bool talkSave = true;
    public GameObject obj;
    public Transform target;
    public Transform logo;
    /// <summary>
    /// This is the reference resolution: the scale fields are the screen size divided by these
    /// values, so a 1920x1080 screen gives 2 and 2.
    /// </summary>
    public float m_fScreenWidth = 960;
    public float m_fScreenHeight = 540;
    public float m_fScaleWidth;
    public float m_fScaleHeight;
    /// <summary>
    /// Set once a mouse press arrives while touches are active; gameStart then spawns objTips
    /// instead of objTips2.
    /// </summary>
    public bool touchTips;
    public GameObject objTips;
    public GameObject objTips2;

   void Start () {

playerControls.cancontrol = false;
talkMode = true;

	}
 void OnGUI(){
        GUI.skin = customSkin;
 // The font grows with the width scale: at scale 2 the size is Mathf.Round(60) = 60.
 GUI.skin.label.fontSize = (int)Mathf.Round(30*m_fScaleWidth);
GUI.skin.button.fontSize= (int)Mathf.Round(30*m_fScaleWidth);	
if(talkMode==true){
GUI.Label (new Rect (20*m_fScaleWidth,25*m_fScaleHeight,930*m_fScaleWidth,60*m_fScaleHeight), text);	
}
// Refreshed after the label is drawn, so each pass draws with the scale computed on the previous
// pass.
m_fScaleWidth = Mathf.Round( Screen.width ) / m_fScreenWidth;
m_fScaleHeight = Mathf.Round( Screen.height ) / m_fScreenHeight;
  }
   
void Update () {
if(Input.GetMouseButtonDown(0)&& Input.touchCount > 0)
touchTips=true;

if(talkMode==true && talkSave==true){

if(Input.GetButtonDown("Jump")){
i+=1;
}	
if(Input.GetButtonDown("Fire1")){
i+=1;
}
// A mouse click that did not already count as Fire1 adds one step.
else if(Input.GetMouseButtonDown(0)){
i+=1;
}
	
// Any language value other than exactly "English" falls through to the Chinese script.
if(gameConfig.language=="English")
{	
if(i==0){
text="Let us save the king![Touch Screen]";
}
if(i==1){
text="Eh...???? Why is it suddenly??";
}
if(i==2){
text="Why did you sususuddenly become a cube?";
}
if(i==3){
text="Oh no! I found that I was... A cube face! why??";
}
if(i==4){
text="(it doesn't seem to remember what happened before)";
}
if(i==5){
text="Is this the magic of the enemy!?";
}
if(i==6){
text="But even so, I can still use the sword...";
}
if(i==7){
text="No, where is my hand?how to hold the sword!";
}
if(i==8){
text="I can move, I'll have to save the king!";
}
if(i>=9){
text="Let me jump!!!! Ah ah ah...";
// Covers a fraction deltaTime*5 of the remaining gap each frame, about 0.083 at 60 fps, so obj
// approaches target gradually rather than in a fixed time.
obj.transform.position =Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime*5);	
}
}
else{
if(i==0){
text="让我们再次举起这把勇者之剑拯救国王吧！【点屏幕继续】";
}
if(i==1){
text="诶....？？？怎么突然？？";
}
if(i==2){
text="你怎么突突突突然变成白色方块了？";
}
if(i==3){
text="哦不！我发现我也...变成方块脸了！这是为什么啊！";
}
if(i==4){
text="（所以这是什么展开啊 刚才我不是正在玩游戏吗）";
}
if(i==5){
text="难道这是敌人的魔法！？";
}
if(i==6){
text="不过就算是这样，我依然也可以用这把剑...";
}
if(i==7){
text="不对，我的手呢?我连手都没有了该怎么举剑啊！";
}
if(i==8){
text="不过这也没问题，只要我还可以移动，我就一定会去拯救国王！";
}
if(i==9){
text="（我很想吐槽点什么，但是好像我不能说话了）";
}
if(i==10){
text="（所以这是莫名其妙穿越到异世界变成无口主角的故事吗！）";
}
if(i==11){
text="喂！你说点什么啊！难道！你不仅变成方块还顺带变成哑巴了！？";
}
if(i==12){
text="（是啊，虽然不太明白，不过我就看看接下来到底怎么回事吧）";
}
if(i==13){
text="好吧，我明白了，你先调整一下自己吧，我先救国王去了！";
}
// The Chinese script has more lines, so the move starts at 14 here instead of 9.
if(i>=14){
text="看我跳跃！！！！啊啊啊啊啊";
obj.transform.position =Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime*5);	
}
}


// Checked on every talking frame, not only after the last line: as soon as obj is above target or
// less than 0.5 below it, gameStart runs and clears talkMode, which stops this block.
if(obj.transform.position.y - target.position.y <= -0.5f){
}
else{
gameStart();
}

}
// Skips the dialogue; because gameStart clears talkMode, this runs only once.
if(talkMode==true && talkSave==false){
gameStart();
Destroy(target.gameObject);
}
}
public virtual void gameStart(){
talkMode=false;
GetComponent<AudioSource>().clip=soundMusic;
GetComponent<AudioSource>().Play();
playerControls.cancontrol=true;
logo.GetComponent<Animator>().SetBool("start",true);
if(touchTips==true)
Instantiate(objTips,transform.position,transform.rotation);
else
Instantiate(objTips2,transform.position,transform.rotation);
}
}
