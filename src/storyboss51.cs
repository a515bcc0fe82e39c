/*
 * Runs a boss stage as alternating talk and play phases, keyed by the dialogue index i. While the
 * static talkMode is on, Update locks player control, eases both cameras to a close zoom and
 * advances i on each press. It then picks a line by language, by whether playerDead has reached 3,
 * and by the band i is in: 0 to 7 for the intro, 101 to 103, 201 to 204 and 301 to 303 between
 * rounds, and 500 after a death during talk. The coroutines gameStart1, gameStart2 and gameStart3
 * end each talk phase after a delay by moving i to the next band, setting hp and starting music,
 * and gameStart4 saves progress and loads world5. LateUpdate resets the phase whenever
 * playerconfig.dead is set.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[System.Serializable]
public class storyboss51 : MonoBehaviour
{

	public GUISkin customSkin;

	public int i;

	public int j;

	public string text;

	public AudioClip soundMusic;

	public AudioClip soundMusic3;

	/// <summary>
	/// Static, so other scripts share it and it survives scene loads; it is 3 at start, 2 after
	/// gameStart2, 1 after gameStart3, and 0 once index 301 is shown.
	/// </summary>
	public static int hp = 3;

	/// <summary>
	/// Static, so one value holds for every instance and other scripts can switch talk on or off.
	/// </summary>
	public static bool talkMode;

	/// <summary>
	/// An extra gate on dialogue input and talk zoom; nothing in this class changes it.
	/// </summary>
	public bool talkSave = true;

	public static bool advMode;

	public Transform tarCamera1;

	public Transform tarCamera2;

	/// <summary>
	/// Multiplies Time.deltaTime in every camera Lerp; at 0.01 and 60 fps each frame moves the size
	/// about 0.017 percent of the remaining gap.
	/// </summary>
	public float smoothTime = 0.01f;

	/// <summary>
	/// Raised once per LateUpdate frame with playerconfig.dead set; from 3 on, the alternate lines
	/// are used and the intro is cut short.
	/// </summary>
	public int playerDead;

	/// <summary>
	/// Counts deaths that happen while talk mode is already on, and picks the escalating line shown
	/// at index 500.
	/// </summary>
	public int tips500;

	/// <summary>
	/// Minimum number of seconds between two volume steps in audiodown.
	/// </summary>
	public float fireRate = 0.2f;

	private float nextFire;

	/// <summary>
	/// Volume last written by audiodown; gameStart1, gameStart2 and gameStart3 set it back to 1.
	/// </summary>
	public float audioValue = 1f;

	public float m_fScreenWidth = 960f;

	public float m_fScreenHeight = 540f;

	public float m_fScaleWidth = (float)0;

	public float m_fScaleHeight = (float)0;

	public virtual void Start()
	{
		tips500 = 0;
		talkMode = true;
		Component m = gameObject.GetComponent("gameConfig");
	}

	public virtual void OnGUI()
	{
		GUI.skin = customSkin;
		GUI.skin.label.fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
		GUI.skin.button.fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
		// The label is shown only when gameConfig.player is not negative, which is the same test
		// that gates dialogue input in Update.
		if (talkMode && gameConfig.player >= 0)
		{
			GUI.Label(new Rect(20 * m_fScaleWidth, 25 * m_fScaleHeight, 930 * m_fScaleWidth, 60 * m_fScaleHeight), text);
		}
		// These are refreshed after drawing, so each call draws with the previous call's factors.
		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;
	}

	/// <summary>
	/// Runs after all Update calls of the frame, so the reset takes effect before the next frame's
	/// dialogue logic.
	/// </summary>
	public virtual void LateUpdate()
	{
		if (playerconfig.dead)
		{
			// A death with talk mode already on jumps to the index-500 lines and counts in
			// tips500, while a death during play restarts the intro at 0. This runs on every frame
			// that dead stays set, and from the second such frame talkMode is already true.
			if (talkMode)
			{
				i = 500;
				tips500++;
			}
			else
			{
				i = 0;
			}
			talkMode = true;
			hp = 3;
			// Clearing the clip and zeroing volume keep the music silent until gameStart1 or
			// gameStart3 assigns a clip and sets volume 1.
			GetComponent<AudioSource>().clip = null;
			playerDead++;
			GetComponent<AudioSource>().volume = 0;
		}
	}

	public virtual void Update()
	{
		// Dialogue runs only while talk mode, talkSave and a non-negative gameConfig.player all
		// hold.
		if (talkMode && talkSave && gameConfig.player >= 0)
		{
			bigPlayerControl.cancontrol = false;
			// Zeroed on every talk frame, so the first gameStart coroutine to finish after this
			// phase may start the music once.
			j = 0;
			// Close zoom during talk is 12 on iPad and 9 elsewhere; play uses 14 and 11.
			if (gameConfig.plantform == "ipad")
			{
				GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 12, Time.deltaTime * smoothTime);
				tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp(tarCamera1.GetComponent<Camera>().orthographicSize, 12, Time.deltaTime * smoothTime);
			}
			else
			{
				GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 9, Time.deltaTime * smoothTime);
				tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp(tarCamera1.GetComponent<Camera>().orthographicSize, 9, Time.deltaTime * smoothTime);
			}
			if (Input.GetButtonDown("Jump"))
			{
				i++;
			}
			// Because of the else-if, Fire1 and mouse button 0 going down in the same frame add
			// one step, not two; Jump still adds its own.
			if (Input.GetButtonDown("Fire1"))
			{
				i++;
			}
			else if (Input.GetMouseButtonDown(0))
			{
				i++;
			}
			// There are three tables with the same indices: ChineseTraditional, English, and a
			// fallback for any other language value.
			if (gameConfig.language == "ChineseTraditional")
			{
				// Each index has a pair of lines split on playerDead reaching 3; from 3 deaths the
				// intro ends at index 2, where gameStart1 starts instead of at index 7.
				if (i == 0 && playerDead < 3)
				{
					text = "嘿，方块酱，我来了！";
				}
				if (i == 0 && playerDead >= 3)
				{
					text = "好像我已经失败了" + playerDead + "次了";
				}
				if (i == 1 && playerDead < 3)
				{
					text = "被关在笼子里真是辛苦你了";
				}
				if (i == 1 && playerDead >= 3)
				{
					text = "这应该是史上最简单的关卡了吧";
				}
				if (i == 2 && playerDead < 3)
				{
					text = "嘿嘿嘿，你肯定没有想过我会来救你吧";
				}
				if (i == 2 && playerDead >= 3)
				{
					text = "为什么我不到呢，难道是我的墨镜太黑了";
					StartCoroutine(gameStart1());
				}
				if (i == 3 && playerDead < 3)
				{
					text = "什么！你居然知道！是谁告诉你的！";
				}
				if (i == 4 && playerDead < 3)
				{
					text = "难道有人在监视我救你的全过程吗！";
				}
				if (i == 5 && playerDead < 3)
				{
					text = "好了，先长话短说，让我跳起来把你撞下来";
				}
				if (i == 6 && playerDead < 3)
				{
					text = "不过我得小心点呢";
				}
				// Index 7 sets no text, so the previous line stays up while gameStart1 waits. The
				// call repeats on every frame i stays at 7, so several copies run, and each sets
				// the same values when it ends.
				if (i == 7)
				{
					StartCoroutine(gameStart1());
				}
				// Indices from 101 on are reached only after gameStart1 sets i to 101; audiodown
				// lowers the main camera's volume while these lines show.
				if (i == 101 && playerDead < 3)
				{
					audiodown();
					text = "好勒，就是这样！";
				}
				if (i == 101 && playerDead >= 3)
				{
					audiodown();
					text = "好勒，顺利的第一次";
				}
				if (i == 102 && playerDead < 3)
				{
					audiodown();
					text = "应该再撞几次就可以了";
				}
				if (i == 102 && playerDead >= 3)
				{
					audiodown();
					text = "这一次也肯定没问题！";
				}
				if (i == 103 && playerDead < 3)
				{
					text = "不过好像它要动起来了，给我3秒时间做好思想准备！";
					// gameStart2 waits 3.5 s and is started again on each frame i stays at 103;
					// each copy then sets i to 201.
					StartCoroutine(gameStart2());
				}
				if (i == 103 && playerDead >= 3)
				{
					text = "为什么我觉得我在给自己树旗？";
					StartCoroutine(gameStart2());
				}
				if (i == 201 && playerDead < 3)
				{
					audiodown();
					text = "好勒，大概是最后一下了，为什么我会知道呢";
				}
				if (i == 201 && playerDead >= 3)
				{
					audiodown();
					text = "离成功越来越近了，毕竟一切都是3次定律！";
				}
				if (i == 202)
				{
					audiodown();
					text = "不过好像接下来会变得更困难呢";
				}
				if (i == 203)
				{
					audiodown();
					text = "不过这并不是问题！小白块！，我....";
				}
				if (i == 204)
				{
					audiodown();
					text = "再让我休息3秒，我怕我还没有站在地上_(:зゝ∠)_";
					// gameStart3 moves i to 301 after 3.5 s and begins the third round.
					StartCoroutine(gameStart3());
				}
				if (i == 301)
				{
					audiodown();
					text = "终于！";
					// hp drops to 0 as soon as index 301 is shown in talk mode.
					hp = 0;
				}
				if (i == 302 && playerDead < 3)
				{
					audiodown();
					text = "其实这应该是这么久以来最简单的一个挑战吧";
				}
				if (i == 302 && playerDead >= 3)
				{
					audiodown();
					text = "这个挑战都失败那么多次那之前我是怎么顺利过来的呢";
				}
				if (i == 303)
				{
					audiodown();
					text = "接下来就靠你了，方块酱";
					// gameStart4 leaves the stage; it is started again on each frame i stays at
					// 303.
					StartCoroutine(gameStart4());
				}
				// This is a ladder on tips500: below 2, 5, 8, 10, 15 and 25, then 25 or more with
				// the count appended. For example, tips500 = 6 fails the first two tests and gets
				// the third line.
				if (i == 500 && tips500 < 2)
				{
					text = "居然撞歪了还可以飞出去，这是谁做的垃圾设定";
				}
				else
				{
					if (i == 500 && tips500 < 5)
					{
						text = "我个天啊，我连续撞歪是什么鬼";
					}
					else
					{
						if (i == 500 && tips500 < 8)
						{
							text = "那个啥，我感觉我有点故意这样玩下去了呢";
						}
						else
						{
							if (i == 500 && tips500 < 10)
							{
								text = "为什么我会一直这样撞歪呢，难道我是一个游戏测试员吗";
							}
							else
							{
								if (i == 500 && tips500 < 15)
								{
									text = "那啥！我居然会觉得这样很好玩，相信没谁有我这么蠢了吧";
								}
								else
								{
									if (i == 500 && tips500 < 25)
									{
										text = "突然脑海中有一句话，感谢屏幕前面的你这么认真的测试这个小彩蛋";
									}
									else
									{
										if (i == 500 && tips500 >= 25)
										{
											text = "后面真的没新内容了，只有次数更新：" + tips500 + "次";
										}
									}
								}
							}
						}
					}
				}
				// One press past the index-500 line wraps to 0 and restarts the intro.
				if (i == 501)
				{
					i = 0;
				}
			}
			else
			{
				if (gameConfig.language == "English")
				{
					// English lines; the indices, death split and coroutine calls mirror the
					// ChineseTraditional block.
					if (i == 0 && playerDead < 3)
					{
						text = "Cube Chan,I'm coming";
					}
					if (i == 0 && playerDead >= 3)
					{
						text = "I have failed" + playerDead + "times";
					}
					if (i == 1 && playerDead < 3)
					{
						text = "Are you locked in a cage?";
					}
					if (i == 1 && playerDead >= 3)
					{
						text = "This should be the easiest stage!";
					}
					if (i == 2 && playerDead < 3)
					{
						text = "Hey, you definitely haven't thought that I will save you";
					}
					if (i == 2 && playerDead >= 3)
					{
						text = "Why am I not?Probably my glasses are too dark?";
						StartCoroutine(gameStart1());
					}
					if (i == 3 && playerDead < 3)
					{
						text = "what! you know! Who told you!";
					}
					if (i == 4 && playerDead < 3)
					{
						text = "Who is monitoring me?";
					}
					if (i == 5 && playerDead < 3)
					{
						text = "Ok, let me jump and knock you down.";
					}
					if (i == 6 && playerDead < 3)
					{
						text = "But I have to be careful";
					}
					if (i == 7)
					{
						StartCoroutine(gameStart1());
					}
					if (i == 101 && playerDead < 3)
					{
						audiodown();
						text = "Yeah, that's it!";
					}
					if (i == 101 && playerDead >= 3)
					{
						audiodown();
						text = "Yeah, the first time so smoothly";
					}
					if (i == 102 && playerDead < 3)
					{
						audiodown();
						text = "Let me continue!";
					}
					if (i == 102 && playerDead >= 3)
					{
						audiodown();
						text = "This time is definitely no problem!";
					}
					if (i == 103 && playerDead < 3)
					{
						text = "it seems that it has to move, give me 3s to prepare!";
						StartCoroutine(gameStart2());
					}
					if (i == 103 && playerDead >= 3)
					{
						text = "I hope so";
						StartCoroutine(gameStart2());
					}
					if (i == 201 && playerDead < 3)
					{
						audiodown();
						text = "Yeah, probably the last time, why I know?";
					}
					if (i == 201 && playerDead >= 3)
					{
						audiodown();
						text = "Oh Yeah!";
					}
					if (i == 202)
					{
						audiodown();
						text = "But it seems that the next time will become more difficult";
					}
					if (i == 203)
					{
						audiodown();
						text = "But this is not a problem!Cube Chan!I!!";
					}
					if (i == 204)
					{
						audiodown();
						text = "Let me rest for 3s, I am afraid I have not stood on the ground";
						StartCoroutine(gameStart3());
					}
					if (i == 301)
					{
						audiodown();
						text = "finally!!";
						hp = 0;
					}
					if (i == 302 && playerDead < 3)
					{
						audiodown();
						text = "In fact, this should be the simplest challenge";
					}
					if (i == 302 && playerDead >= 3)
					{
						audiodown();
						text = "This challenge has failed so many times before, how did I get through?";
					}
					if (i == 303)
					{
						audiodown();
						text = "Next, it depends on you,Cube Chan";
						StartCoroutine(gameStart4());
					}
					if (i == 500 && tips500 < 2)
					{
						text = "What?!I'm fly out?";
					}
					else
					{
						if (i == 500 && tips500 < 5)
						{
							text = "My God,What Ghost!?";
						}
						else
						{
							if (i == 500 && tips500 < 8)
							{
								text = "NyaNyaNyaNya?";
							}
							else
							{
								if (i == 500 && tips500 < 10)
								{
									text = "NyaNyaNyaNya?Maybe I'm a game tester?";
								}
								else
								{
									if (i == 500 && tips500 < 15)
									{
										text = "NyaNyaNyaNyaNya?I think it's very funny!";
									}
									else
									{
										if (i == 500 && tips500 < 25)
										{
											text = "NyaNyaNyaNyaNya??This is an eggs?";
										}
										else
										{
											if (i == 500 && tips500 >= 25)
											{
												text = "I dead" + tips500 + "times";
											}
										}
									}
								}
							}
						}
					}
					if (i == 501)
					{
						i = 0;
					}
				}
				else
				{
					// Fallback for any other language; it has the same indices and calls as the
					// two blocks above.
					if (i == 0 && playerDead < 3)
					{
						text = "嘿，方块酱，我来了！";
					}
					if (i == 0 && playerDead >= 3)
					{
						text = "好像我已经失败了" + playerDead + "次了";
					}
					if (i == 1 && playerDead < 3)
					{
						text = "被关在笼子里真是辛苦你了";
					}
					if (i == 1 && playerDead >= 3)
					{
						text = "这应该是史上最简单的关卡了吧";
					}
					if (i == 2 && playerDead < 3)
					{
						text = "嘿嘿嘿，你肯定没有想过我会来救你吧";
					}
					if (i == 2 && playerDead >= 3)
					{
						text = "为什么我过不到呢，难道是我的墨镜太黑了";
						StartCoroutine(gameStart1());
					}
					if (i == 3 && playerDead < 3)
					{
						text = "什么！你居然知道！是谁告诉你的！";
					}
					if (i == 4 && playerDead < 3)
					{
						text = "难道有人在监视我救你的全过程吗！";
					}
					if (i == 5 && playerDead < 3)
					{
						text = "好了，先长话短说，让我跳起来把你撞下来";
					}
					if (i == 6 && playerDead < 3)
					{
						text = "不过我得小心点呢";
					}
					if (i == 7)
					{
						StartCoroutine(gameStart1());
					}
					if (i == 101 && playerDead < 3)
					{
						audiodown();
						text = "好勒，就是这样！";
					}
					if (i == 101 && playerDead >= 3)
					{
						audiodown();
						text = "好勒，顺利的第一次";
					}
					if (i == 102 && playerDead < 3)
					{
						audiodown();
						text = "应该再撞几次就可以了";
					}
					if (i == 102 && playerDead >= 3)
					{
						audiodown();
						text = "这一次也肯定没问题！";
					}
					if (i == 103 && playerDead < 3)
					{
						text = "不过好像它要动起来了，给我3秒时间做好思想准备！";
						StartCoroutine(gameStart2());
					}
					if (i == 103 && playerDead >= 3)
					{
						text = "为什么我觉得我在给自己树旗？";
						StartCoroutine(gameStart2());
					}
					if (i == 201 && playerDead < 3)
					{
						audiodown();
						text = "好勒，大概是最后一下了，为什么我会知道呢";
					}
					if (i == 201 && playerDead >= 3)
					{
						audiodown();
						text = "离成功越来越近了，毕竟一切都是3次定律！";
					}
					if (i == 202)
					{
						audiodown();
						text = "不过好像接下来会变得更困难呢";
					}
					if (i == 203)
					{
						audiodown();
						text = "不过这并不是问题！方块酱！，我....";
					}
					if (i == 204)
					{
						audiodown();
						text = "再让我休息3秒，我怕我还没有站在地上_(:зゝ∠)_";
						StartCoroutine(gameStart3());
					}
					if (i == 301)
					{
						audiodown();
						text = "终于！";
						hp = 0;
					}
					if (i == 302 && playerDead < 3)
					{
						audiodown();
						text = "其实这应该是这么久以来最简单的一个挑战吧";
					}
					if (i == 302 && playerDead >= 3)
					{
						audiodown();
						text = "这个挑战都失败那么多次那之前我是怎么顺利过来的呢";
					}
					if (i == 303)
					{
						audiodown();
						text = "接下来就靠你了，方块酱";
						StartCoroutine(gameStart4());
					}
					if (i == 500 && tips500 < 2)
					{
						text = "居然撞歪了还可以飞出去，这是谁做的垃圾设定";
					}
					else
					{
						if (i == 500 && tips500 < 5)
						{
							text = "我个天啊，我连续撞歪是什么鬼";
						}
						else
						{
							if (i == 500 && tips500 < 8)
							{
								text = "那个啥，我感觉我有点故意这样玩下去了呢";
							}
							else
							{
								if (i == 500 && tips500 < 10)
								{
									text = "为什么我会一直这样撞歪呢，难道我是一个游戏测试员吗";
								}
								else
								{
									if (i == 500 && tips500 < 15)
									{
										text = "那啥！我居然会觉得这样很好玩，相信没谁有我这么蠢了吧";
									}
									else
									{
										if (i == 500 && tips500 < 25)
										{
											text = "突然脑海中有一句话，感谢屏幕前面的你这么认真的测试这个小彩蛋";
										}
										else
										{
											if (i == 500 && tips500 >= 25)
											{
												text = "后面真的没新内容了，只有次数更新：" + tips500 + "次";
											}
										}
									}
								}
							}
						}
					}
					if (i == 501)
					{
						i = 0;
					}
				}
			}
		}
		// During play the cameras zoom out to 14 on iPad or 11 elsewhere.
		if (!talkMode)
		{
			if (gameConfig.plantform == "ipad")
			{
				GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 14, Time.deltaTime * smoothTime);
				tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp(tarCamera1.GetComponent<Camera>().orthographicSize, 14, Time.deltaTime * smoothTime);
			}
			else
			{
				GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 11, Time.deltaTime * smoothTime);
				tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp(tarCamera1.GetComponent<Camera>().orthographicSize, 11, Time.deltaTime * smoothTime);
			}
		}
	}

	/// <summary>
	/// After 0.5 s this ends the intro: i jumps to 101 so the next talk phase starts in the second
	/// band, soundMusic is assigned, and player control is released.
	/// </summary>
	public virtual IEnumerator gameStart1()
	{
		yield return new WaitForSeconds(0.5f);
		i = 101;
		talkMode = false;
		GetComponent<AudioSource>().clip = soundMusic;
		// j is still 0 only for the first copy to finish after a talk phase, so that copy alone
		// starts playback at pitch 1 and full volume.
		if (j == 0)
		{
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().pitch = 1;
			GetComponent<AudioSource>().volume = 1;
			audioValue = 1;
			j++;
		}
		bigPlayerControl.cancontrol = true;
	}

	/// <summary>
	/// Keeps whichever clip is set and, in the first copy to finish, replays it at pitch 1.1 for
	/// the second round.
	/// </summary>
	public virtual IEnumerator gameStart2()
	{
		yield return new WaitForSeconds(3.5f);
		i = 201;
		talkMode = false;
		hp = 2;
		if (j == 0)
		{
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().volume = 1;
			GetComponent<AudioSource>().pitch = 1.1f;
			j++;
		}
		bigPlayerControl.cancontrol = true;
		audioValue = 1;
	}

	/// <summary>
	/// The third round turns advMode on, releases enemy_boss3.cancontrol, sets hp to 1 and switches
	/// to soundMusic3 at pitch 1.
	/// </summary>
	public virtual IEnumerator gameStart3()
	{
		yield return new WaitForSeconds(3.5f);
		i = 301;
		advMode = true;
		talkMode = false;
		enemy_boss3.cancontrol = true;
		hp = 1;
		GetComponent<AudioSource>().clip = soundMusic3;
		if (j == 0)
		{
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().volume = 1;
			GetComponent<AudioSource>().pitch = 1f;
			j++;
		}
		bigPlayerControl.cancontrol = true;
		audioValue = 1;
	}

	public virtual IEnumerator gameStart4()
	{
		// This raises the unlock only from 4 to 5, so a higher stored value is never lowered.
		if (gameConfig.worldMostNumber == 4)
		{
			gameConfig.worldMostNumber = 5;
		}
		yield return new WaitForSeconds(2);
		// The two 2-second waits frame the fadeOut message sent to the main camera before the
		// scene change.
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(2);
		// hp is static and would otherwise carry 0 into the next scene, so it is reset to 3 before
		// saving and loading world5.
		hp = 3;
		gameConfig.saveStageDate();
		Application.LoadLevel("world5");
	}

	/// <summary>
	/// Called on every talk frame at most post-intro indices, but the nextFire gate allows one 0.2
	/// step per fireRate seconds. With the defaults, the volume goes 1, 0.8, 0.6 and reaches about
	/// 0 after five steps, roughly one second. It keeps falling until a gameStart coroutine sets
	/// audioValue to 1 again.
	/// </summary>
	public virtual void audiodown()
	{
		if (Time.time > nextFire)
		{
			nextFire = Time.time + fireRate;
			audioValue -= 0.2f;
			Camera.main.GetComponent<AudioSource>().volume = audioValue;
		}
	}

	public virtual void Main()
	{
	}
}
