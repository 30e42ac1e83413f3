/*
 * Runs the end-of-level sequence, with SetGameOver as the entry point, guarded by the static
 * counter z so that repeated calls are ignored until something resets it. A winning result first
 * starts JieSuan0 and then JieSuan1 on repeating Invoke timers. These spend leftover steps or time
 * for 3000 points each, fire skill bullets at random squares and kill the remaining skill squares,
 * then call JieSuan2, which re-enters SetGameOver to report the reward. A losing result goes
 * through ShiBai, which first shows a purchase prompt and on a later call shows the failure panel
 * and reports a score of -1. Most state is static, so OnDestroy resets it for the next level,
 * while DrawWinOrLose and Update show the victory panel half a second after stars are recorded.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LitJson;

/// <summary>
/// 游戏结束
/// </summary>

public class YouXIJieSuan : MonoBehaviour
{
	/// <summary>
	/// Set once SetGameOver has started the JieSuan0 sequence for a win; a later SetGameOver with
	/// stars then reports the reward instead of restarting the sequence.
	/// </summary>
	public static bool isJieShu1 = false;
	public static bool isJieShu2;
	private int guankaJiangli;
	public static bool IsSouPin;
	
	public static bool IsSouPin2;

	GetDataInterface gdi;
	private static GameObject gameobj;
	UnityEngine.Object ziDan;//子弹
    //发布按钮
    private GameObject fabuObj;
    //撤销按钮
    private GameObject cexiaoObj;

	/// <summary>
	/// Re-entry guard for SetGameOver: a nonzero value makes it return at once. It is reset by
	/// SetGameOver itself before starting JieSuan0, by ChongXianJianSuo and by OnDestroy.
	/// </summary>
	public static int z;//游戏结算是否执行
	public static int xx;//游戏星星
	/// <summary>
	/// Countdown in seconds, set to 0.5 by DrawWinOrLose; Update calls setWIn once when it crosses
	/// zero.
	/// </summary>
	private static float time;
	private static float isone;
    /// <summary>
    /// 设置发布人名字
    /// </summary>
    public static string fbrMZ;
    public static string jiangliLX;
    public static string jiangliNum;

    public static bool isXuanShang;//是否是发布玩法
	private string nub;
    /// <summary>
    /// 提示继续游戏时还要等旋转动画10次才会弹出
    /// </summary>
	public static int dengdai;

	public static int dengdai2;

	public bool isTuiJian;
	private bool GameEndBool;

	void Start ()
	{
        // These counters are static, so a fresh instance resets them before any JieSuan1 tick
        // reads them.
        dengdai = 0;
		dengdai2 = 0;
		ziDan = Resources.Load("Squares/jieShuJiNeng");
		gameobj = this.gameObject;
		// gdi comes from "CameraE" here; JieSuan3, SetGameOver and ShiBai fall back to "Camera"
		// when it is null.
		gdi = GameObject.Find ("CameraE").GetComponent<GetDataInterface>();
        GetDataInterface.ClearUnusedResource();
      
        GameObject GameAdjust = GameObject.Find("GameAdjust");
        // Without a GameAdjust object both button fields stay null, and ChangeFabuOrChexiao then
        // does nothing.
        if (GameAdjust != null)
        {
           fabuObj= GameAdjust.transform.FindChild("JIESU").FindChild("Panel_ShiBai_New").FindChild("shibai").FindChild("fabuxuanshang_button_Use").FindChild("fabuxuanshang").gameObject;
           cexiaoObj = GameAdjust.transform.FindChild("JIESU").FindChild("Panel_ShiBai_New").FindChild("shibai").FindChild("fabuxuanshang_button_Use").FindChild("cexiaoxuanshang").gameObject;
            
        }
        // A nonzero User.helpMapID shows the cexiaoxuanshang button; zero shows fabuxuanshang.
        if (User.helpMapID != 0)
        {
            ChangeFabuOrChexiao(false);
        }
        else
        {
            ChangeFabuOrChexiao(true);
        }

    }

	/// <summary>
	/// These fields are static and outlive this component, so the guard, the JieSuan1 timer and
	/// isJieShu1 are reset for the next level.
	/// </summary>
	void OnDestroy ()
	{
		z = 0;
		CancelInvoke ("JieSuan1");
		isJieShu1 = false;
	}

	void Update ()
	{
		if (time > 0) {
			time -= Time.deltaTime;
			if (time <= 0) {
				setWIn ();
			}
		}
	}

	/// <summary>
	/// Acts only when xx holds at least one star. Star counts live in User.userMapData offset by 2
	/// and indexed by gameRank - 1. With a stored 3 (one star) and xx = 2, 2 &gt; 1, so the entry
	/// becomes 4 and openRank records the rank and stars; xx = 1 leaves it unchanged.
	/// </summary>
	public static void DrawWinOrLose (int item, int number)
	{
		if (xx > 0) {
			if (xx > User.userMapData [PlayManagement.gameRank - 1] - 2) {
                ZhuJieMian.openRank[0] = PlayManagement.gameRank;
                ZhuJieMian.openRank[1] = xx;
				User.userMapData [PlayManagement.gameRank - 1] = xx + 2;
			}
            try
            {
                // Unless gameRank is a multiple of 66, an entry of 1 at index gameRank is raised
                // to 2 and openNextRank is set. Any exception, such as the index running past the
                // table, is only logged.
                if (PlayManagement.gameRank % 66 != 0)
                {
                    if (User.userMapData[PlayManagement.gameRank] == 1)//下一关未开启
                    {
                        User.userMapData[PlayManagement.gameRank] = 2;
                        ZhuJieMian.openNextRank = PlayManagement.gameRank + 1;
                    }

                }
            }
            catch (Exception)
            {
                Debug.Log("zui hou yi guan");
             
            }


			// Starts the countdown that Update uses to show the victory panel about 0.5 s later;
			// isone is set to 1 at the same time.
			time = 0.5f;
			isone = 1;
		}
	}

	public void setWIn ()
	{

        // A jiangliLX of "1" skips the victory panel entirely.
        if (jiangliLX == "1")
        {
          return;
        }

		// gameobj is static and set in Start; if it has been destroyed, it is found again by the
		// name "JIESU".
		if (gameobj == null) {
			gameobj = GameObject.Find ("JIESU").gameObject;
		}
		gameobj.transform.FindChild ("Panel_Shengli_New").transform.gameObject.SetActive (true);
		gameobj.transform.FindChild ("Panel_ShiBai_New").transform.gameObject.SetActive (false);
        //传入star等级
		gameobj.transform.FindChild ("Panel_Shengli_New").FindChild ("shengli").GetComponent<Shengli> ().SetXX (xx.ToString(),PlayManagement.gameScore.ToString(),jiangliLX, jiangliNum, PlayManagement.gameRank.ToString());
	}

    /// <summary>
    /// 有方块渲染完毕开始湮灭
    /// </summary>
    public void JieSuan0()
    {
        // Kills at most one non-WUJIN square per call and then returns, so with the 1 s repeat
        // from SetGameOver, five such squares take five ticks before the next stage.
        foreach (GameObject child in PlayManagement.squares)
        {
            PlaySquare playSquare = child.GetComponent<PlaySquare>();           
            if (playSquare.GetJN() != JiNeng.WUJIN)
            {
                playSquare.SetDie();
                return;
            }
        }
        // The next stage starts only when no "TX-01.1(Clone)" object exists; JieSuan1 then repeats
        // every 0.2 s after a 1 s delay.
        GameObject zhaoTxt = GameObject.Find("TX-01.1(Clone)");
        //如果是召唤触发的结束 则不执行
        if (zhaoTxt == null)
        {
            CancelInvoke("JieSuan0");
            InvokeRepeating("JieSuan1", 1f, 0.2f);
        }
        else
        {
            // While that object exists, each repeat destroys and removes recyclingOBJ entries,
            // breaking once the index passes 20, and JieSuan0 keeps repeating.
            for (int i = 0; i < PlayManagement.recyclingOBJ.Count; i++)
            {
                GameObject go = PlayManagement.recyclingOBJ[i];
                Destroy(go);
                PlayManagement.recyclingOBJ.RemoveAt(i);
                if (i > 20)
                {
                    break;
                }
            }
        }
    }

	/// <summary>
	/// 有方块渲染完毕开始湮灭
	/// </summary>
	public void JieSuan1 ()
	{
        // Step mode applies when buShuOrShiJian is 1, otherwise time mode. Each 0.2 s tick either
        // spends one leftover step for 3000 points and a skill bullet, or, once none are left,
        // counts idle ticks in dengdai and clears skill squares before handing over to JieSuan2.
        if (RankData.buShuOrShiJian == 1)
        {
            //停止倒计时
            if (PlayManagement.logicIndex == 3)
            {
                //消除连线漩涡
                foreach (GameObject lianXian in Logic3.lianXian)
                {
                    Destroy(lianXian);
                }
                Logic3.lianXian.Clear();
                    
            }
            //是否还有步数
            if (RankData.buShu > 0)
            {
                //消除一次步数
                RankData.SetBuShu(-1);
                //增加分数3000
                PlayManagement.SetGameScore(3000);
                // Resetting both counters makes the wait before clearing start over after every
                // spent step.
                dengdai = 0;

                dengdai2 = 0;
                //技能消耗以后随机去一个方块，上技能
                SetJNsq();
                IsSouPin = true;
                
            }
            else
            {
                // The talk line is shown only on the first idle tick.
                if (dengdai == 0)
                {
                    SetAnimator.setTalk(1, JieShuShuoMing.shengLiNeiRong[0], 100f);
                }
                dengdai++;
                // Keeps squares2 in step with the board: non-WUJIN squares are added once, and
                // WUJIN ones are removed.
                foreach (GameObject oj in PlayManagement.squares)
                {
                    if (oj.GetComponent<PlaySquare>().GetJN() != JiNeng.WUJIN)
                    {
                        if (!PlayManagement.squares2.Contains(oj))
                            PlayManagement.squares2.Add(oj);
                    }
                    else
                    {
                        PlayManagement.squares2.Remove(oj);
                    }
                }
                // At 0.2 s per tick, 8 idle ticks come to about 1.6 s after the last step is
                // spent.
                if (dengdai >= 8)
                {
                    //消除技能非无解的方块
                    if (PlayManagement.squares2.Count > 0)
                    {
                        // Each square is removed as it is killed, so the index steps back to the
                        // next one.
                        for (int i = 0; i < PlayManagement.squares2.Count; i++)
                        {
                            GameObject go = PlayManagement.squares2[i];
                            go.GetComponent<PlaySquare>().SetDie();
                            PlayManagement.squares2.Remove(go);
                            i--;
                        }
                        PlayManagement.squares2.Clear();
                    }
                    else
                    {
                        //消除技能方块
                        if (PlayManagement.logicIndex == 2 || PlayManagement.logicIndex == 5)
                        {
                            // For logic 2 and 5, checkXiaoChu is raised here and examineSquare is
                            // run on the PlayManagement found on "Camera" after collecting.
                            PlayManagement.checkXiaoChu = true;
                        }
                        foreach (GameObject oj in PlayManagement.squares)
                        {
                            if (oj.GetComponent<PlaySquare>().GetJN() != JiNeng.WUJIN)
                            {
                                dengdai2 = 0;
                                PlayManagement.squares2.Add(oj);
                            }
                        }

                        if (PlayManagement.logicIndex == 2 || PlayManagement.logicIndex == 5)
                        {
                            GameObject.Find("Camera").GetComponent<PlayManagement>().examineSquare();
                        }

                        // Five consecutive ticks with no non-WUJIN square left end the loop, and
                        // JieSuan2 follows 1 s later; any tick that finds one resets dengdai2 to
                        // 0.
                        if (PlayManagement.squares2.Count <= 0)
                        {
                            dengdai2++;
                            //logic3等待时间长点避免点击报错
                            if (PlayManagement.logicIndex == 3)
                            {
                                if (dengdai2 >= 5)
                                {
                                    CancelInvoke("JieSuan1");
                                    Invoke("JieSuan2", 1f);
                                }
                            }
                            else
                            {
                                if (dengdai2 >= 5)
                                {
                                    CancelInvoke("JieSuan1");
                                    Invoke("JieSuan2", 1f);
            
                                }
                            }
                        }
                    }
                }
            }
        }
        else//时间模式
        {
            //停止倒计时logic3
            if (PlayManagement.logicIndex == 3)
            {
                //消除连线漩涡
                foreach (GameObject lianXian in Logic3.lianXian)
                {
                    Destroy(lianXian);
                }
                Logic3.lianXian.Clear();
            }
            //是否还有时间
            if (RankData.shiJian > 0)
            {
                //消除一次时间
                RankData.SetShiJian(3);
                //增加分数3000
                PlayManagement.SetGameScore(3000);
                IsSouPin = true;
                dengdai = 0;
                dengdai2 = 0;
                // The clamp keeps shiJian from staying below 0 after SetShiJian(3); unlike step
                // mode, the idle phase below does not resync squares2 with the board before
                // clearing.
                if (RankData.shiJian < 0)
                {
                    RankData.shiJian = 0;
                }
                //技能消耗以后随机去一个方块，上技能
                SetJNsq();
                
            }
            else
            {
                if (dengdai == 0)
                {
                    SetAnimator.setTalk(1, JieShuShuoMing.shengLiNeiRong[0], 100f);

                }
                dengdai++;
                if (dengdai >= 8)
                {
                    //消除技能非无解的方块
                    if (PlayManagement.squares2.Count > 0)
                    {
                        // Kills one square from the front of squares2 per tick; a WUJIN entry is
                        // just dropped and ends the tick.
                        GameObject go = PlayManagement.squares2[0];
                        if (go.GetComponent<PlaySquare> ().GetJN() != JiNeng.WUJIN)
                        {
                            go.GetComponent<PlaySquare>().SetDie();
                            PlayManagement.squares2.Remove(go);
                        }
                        else
                        {
                            PlayManagement.squares2.Remove(go);
                            return;
                        }
                    }
                    //消除技能方块
                    else
                    {
                        if (PlayManagement.logicIndex == 2 || PlayManagement.logicIndex == 5)
                        {
                            PlayManagement.checkXiaoChu = true;
                        }
                        foreach (GameObject oj in PlayManagement.squares)
                        {
                            if (oj.GetComponent<PlaySquare>().GetJN() != JiNeng.WUJIN)
                            {
                                PlayManagement.squares2.Add(oj);
                            }
                        }
                        // All collected squares are killed in one tick and the list is cleared.
                        foreach (GameObject oj in PlayManagement.squares2)
                        {
                            oj.GetComponent<PlaySquare>().SetDie();
                            dengdai2 = 0;
                        }
                        PlayManagement.squares2.Clear();

                        if (PlayManagement.logicIndex == 2 || PlayManagement.logicIndex == 5)
                        {
                            GameObject.Find("Camera").GetComponent<PlayManagement>().examineSquare();
                        }
                        //下消一遍
                        if (PlayManagement.squares2.Count > 0)
                        {
                            foreach (GameObject oj in PlayManagement.squares2)
                            {
                                oj.GetComponent<PlaySquare>().SetDie();
                                dengdai2 = 0;
                            }
                        }
                        else
                        {
                            dengdai2++;
                            // Finishing also needs recyclingOBJ to be empty; otherwise it is
                            // cleared. For example, dengdai2 = 5 with 3 recycled objects clears
                            // them, the loop ends on tick 6, and JieSuan2 runs 2 s later.
                            if (dengdai2 >= 5 && PlayManagement.recyclingOBJ.Count == 0)
                            {
                                CancelInvoke("JieSuan1");
                                Invoke("JieSuan2", 2f);
                            }
                            else
                            {
                                PlayManagement.recyclingOBJ.Clear();
                            }
                        }
                    }
                }
            }
        }
	}

	/// <summary>
	/// Re-enters SetGameOver with the stars the final score earns; isJieShu1 is set by now, so the
	/// reward is reported.
	/// </summary>
	public void JieSuan2 ()
	{	
		SetGameOver (GetXX());
	}

	/// <summary>
	/// Reports the reward directly with the current stars, bypassing the z guard. Task levels use
	/// TaskGift with xuanshangId and others use Gift with gameRank, both with stars + 2.
	/// </summary>
	public void JieSuan3 ()
	{
		int xx1 = GetXX();
		if (gdi == null) {
			isJieShu1 = false;
			gdi = GameObject.Find ("Camera").GetComponent<GetDataInterface>();
		}
		if (PlayManagement.isXuanShang) {
			gdi.TaskGift (User.id, PlayManagement.xuanshangId, PlayManagement.gameScore, xx1 + 2);
		} else {
			gdi.Gift (User.id, PlayManagement.gameRank, PlayManagement.gameScore, xx1 + 2);
		}
	}

	/// <summary>
	/// xx is updated before the guard, so even a rejected call changes the star count that setWIn
	/// shows.
	/// </summary>
	public void SetGameOver (int stars)
	{
		if (PlayManagement.logicIndex == 3) {
			foreach (GameObject lianXian in Logic3.lianXian) {
				Destroy (lianXian);
			}
			Logic3.lianXian.Clear ();
		}
		xx = stars;
		if (z != 0) {
			return;
		} else {
			z++;
		}
		// The first winning call clears z again and starts JieSuan0 every second. The later call
		// from JieSuan2 sends the reward and leaves z at 1, so further calls return early.
		if (stars > 0) {
			if (!isJieShu1) {
				isJieShu1 = true;
				z = 0;
				InvokeRepeating ("JieSuan0", 1f, 1f);
				return;
			} else {
				if (gdi == null) {
					isJieShu1 = false;
					gdi = GameObject.Find ("Camera").GetComponent<GetDataInterface> ();
				}
                if (PlayManagement.isXuanShang)
                {
                    gdi.TaskGift(User.id, PlayManagement.xuanshangId, PlayManagement.gameScore, stars + 2);
                }
                else
                {
                    gdi.Gift(User.id, PlayManagement.gameRank, PlayManagement.gameScore, stars + 2);
                }
				PlayManagement.iseff = false;
				GameObject.Find ("Man1").transform.gameObject.SetActive (false);
				GameObject.Find ("Man2").transform.gameObject.SetActive (false);
			}
		}
		// A loss with coutJN at 0 fails in 0.1 s; otherwise the check is retried after (15 -
		// coutJN) * 0.4 s, so coutJN = 5 gives 4 s.
		if (stars <= 0) {
			if (PlayManagement.coutJN == 0) {
				Invoke ("ShiBai", 0.1f);
			} else {
				Invoke ("ChongXianJianSuo", (15 - PlayManagement.coutJN) * 0.4f);
			}
		}
		
	}

	/// <summary>
	/// 游戏通关点击技能以后结束游戏检查是否还可以继续通关
	/// </summary>
	private void ChongXianJianSuo ()
	{
		// Clears the guard and marks isJieShu1, so a completed goal reports the reward at once
		// instead of replaying JieSuan0; otherwise the call re-enters the loss path.
		z = 0;
		isJieShu1 = true;
		if (RankData.ShouJiWanCheng()) {
			SetGameOver (GetXX());
		} else {
			SetGameOver (0);
		}
	}

	//游戏失败
	private void ShiBai ()
	{
		// Removes any purchase prompt and err905 popups left by an earlier call before deciding
		// what to show.
		Destroy (GameObject.Find ("GouMaiYinDao(Clone)"));
		GameObject GameAdjust = GameObject.Find ("GameAdjust");
		foreach (Transform child in GameAdjust.transform) {
			if (child.gameObject.name == "err905(Clone)") {
				Destroy (child.gameObject);
			}
		}
		PlayManagement.iseff = false;
		// The first failure only offers to buy more steps or time: it stops the JieSuan timers,
		// shows a GouMaiYinDao prompt and returns. The failure panel appears on a later call, or
		// on the first call in time mode while shiJian is still above 0.
		if (!isTuiJian) {
			isTuiJian = true;
			CancelInvoke ("JieSuan1");
			CancelInvoke ("JieSuan2");
			UnityEngine.Object prefab_btn = Resources.Load ("Squares/GouMaiYinDao");
			GameObject game_btn = Instantiate (prefab_btn)as GameObject;
			game_btn.transform.parent = GameObject.Find ("GameAdjust").transform;
			game_btn.transform.localScale = Vector3.one;

			JiNengCao.lastJNOBJ = null;

			if (RankData.buShuOrShiJian == 1)//是否增加步数
			{
				//增加步数提示
				for (int i = 0; i < User.shops.Count; i++) {
					Shop shop = User.shops [i];
					// int.Parse throws if orderidID isn't numeric; only shop entries above 100
					// whose daoJuName matches the literal fill in the prompt.
					if (int.Parse (shop.orderidID) > 100) {
						if (shop.daoJuName == "增加步数") {
							game_btn.GetComponent<FuFeiYinDao> ().InItTiShi ("ji" + shop.itemImage, "X1", shop.daoJuName, (User.propss [shop.daoJuid.ToString ()] as Props).shuoMing, "ji31", shop.jiaGe, "ji31", User.diamond.ToString ());
						}
					}
				}
				return;
			} else {
				//增加时间提示
				if (RankData.shiJian <= 0) {
					for (int i = 0; i < User.shops.Count; i++) {
						Shop shop = User.shops [i];
						if (int.Parse (shop.orderidID) > 100) {
							if (shop.daoJuName == "增加时间") {
								if (RankData.shiJian > 0) {
									return;
								}
								game_btn.GetComponent<FuFeiYinDao> ().InItTiShi ("ji" + shop.itemImage, "X1", shop.daoJuName, (User.propss [shop.daoJuid.ToString ()] as Props).shuoMing, "ji31", shop.jiaGe, "ji31", User.diamond.ToString ());
							}
						}
					}
					return;
				}
			}
		}
		PlaySoundEffect.PlaySoundAction (10, false, 0.66f);
		//新手
		try {
			// GameObject.Find returns null when Man1 or Man2 is absent, and the resulting
			// exception is swallowed.
			GameObject.Find ("Man1").transform.gameObject.SetActive (false);
			GameObject.Find ("Man2").transform.gameObject.SetActive (false);
		} catch (Exception) {
			
		}
		gameObject.transform.FindChild ("Panel_ShiBai_New").transform.gameObject.SetActive (true);
		gameObject.transform.FindChild ("Panel_Shengli_New").transform.gameObject.SetActive (false);
		if (gdi == null) {
			gdi = GameObject.Find ("Camera").GetComponent<GetDataInterface> ();
		}
		// A failure is reported with score -1 and a value of 2, which is zero stars in the
		// offset-by-2 scheme used for wins.
		if (PlayManagement.isXuanShang) {
			gdi.TaskGift (User.id, PlayManagement.xuanshangId, -1, 2);
		} else {
			gdi.Gift (User.id, PlayManagement.gameRank, -1, 2);
		}
		// GameEndBool lets the failure panel text be set only once per component: fenShuOrShouJi 1
		// shows fengShi1, and 2 lists each JiNengCao.dic entry whose count is above 0.
		if (RankData.fenShuOrShouJi == 1) {
            //游戏结束界面显示分数
			if (GameEndBool) {
				return;
			}
			GameEndBool = true;
			gameObject.transform.FindChild ("Panel_ShiBai_New").FindChild ("shibai").GetComponent<Shibai> ().Setfenshu (RankData.fengShi1.ToString ());
		}
		if (RankData.fenShuOrShouJi == 2) {
			if (GameEndBool) {
				return;
			}
			GameEndBool = true;
			foreach (KeyValuePair<string, sbyte> kvp in JiNengCao.dic) {
				if (kvp.Value > 0) {
					gameObject.transform.FindChild ("Panel_ShiBai_New").FindChild ("shibai").GetComponent<Shibai> ().Setdacheng (kvp.Value.ToString (), kvp.Key.ToString ());
				}
			}
		}
	}

    /// <summary>
    /// 隐藏或者显示发布或者撤销按钮
    /// </summary>
    /// <param name="isFabu"></param>
    public void ChangeFabuOrChexiao(bool isFabu)
    {
        if (isFabu)
        {
            // Both buttons must exist; if either is null, both are left untouched.
            if (fabuObj != null && cexiaoObj != null)
            {
                fabuObj.SetActive(true);
                cexiaoObj.SetActive(false);
            }

        }
        else
        {
            if (fabuObj != null && cexiaoObj != null)
            {
                fabuObj.SetActive(false);
                cexiaoObj.SetActive(true);
            }
        }
    }

	private int GetXX ()
	{
		// Maps the score to 0 to 3 stars against fengShi1, fengShi2 and fengShi3 and stores it in
		// WinOrLose; the checks run in order, so the last match wins. With thresholds 1000, 2000
		// and 3000, a score of 2500 gives 2 and 999 gives 0.
		if (PlayManagement.gameScore >= RankData.fengShi1 && PlayManagement.gameScore < RankData.fengShi2) {
			PlayManagement.WinOrLose = 1;
		}
		if (PlayManagement.gameScore >= RankData.fengShi2 && PlayManagement.gameScore < RankData.fengShi3) {
			PlayManagement.WinOrLose = 2;
		}
		if (PlayManagement.gameScore >= RankData.fengShi3) {
			PlayManagement.WinOrLose = 3;
		}
		if (PlayManagement.gameScore < RankData.fengShi1) {
			PlayManagement.WinOrLose = 0;
		}

		return PlayManagement.WinOrLose;
	}

	/// <summary>
	/// 设置技能
	/// </summary>
	private void SetJNsq ()	{
		// The candidate pool is built only when empty and then drawn down one square per spent
		// step. A square qualifies when its JN and ST are both WUJIN, its y lies strictly between
		// 0 and column - 1 (1 to 7 for column 9), its mapdata cell isn't 22 and its sprite is at
		// least half filled.
		if (PlayManagement.JieShuJN.Count == 0) {
            foreach (GameObject square in PlayManagement.squares)
            {
                PlaySquare ps = square.GetComponent<PlaySquare>();
                //筛选出该方块，不能黑块，不能技能，不能边上，不是金具
                if (ps.GetJN() == JiNeng.WUJIN && ps.GetST() == JiNeng.WUJIN && ps.xy.y > 0 && ps.xy.y < (PlayManagement.column - 1) && MapData.mapdata[(int)ps.xy.x, (int)ps.xy.y] != 22)
                {
                    //方块显示大于一半
                    if (square.GetComponent<UISprite>().fillAmount >= 0.5f)
                    {
                        PlayManagement.JieShuJN.Add(square);
                    }
                }
            }
        }
		if (PlayManagement.JieShuJN.Count == 0) {
			return;
		}
		// Random.Range with ints excludes the upper bound, so any pool index can be picked; the
		// pick is removed so it isn't chosen twice.
		GameObject gameOBJ = PlayManagement.JieShuJN [UnityEngine.Random.Range (0, PlayManagement.JieShuJN.Count)];
		PlaySquare ps1 = gameOBJ.GetComponent<PlaySquare> ();
		PlayManagement.JieShuJN.Remove(gameOBJ);
		if (gameOBJ == null) {
			return;
		}
        
        // The target joins squares2, so the idle phase of JieSuan1 kills it later.
        AddZiDan(gameOBJ);
        PlayManagement.squares2.Add (gameOBJ);
	}

    //子弹
    private void AddZiDan(GameObject obj)
    {
        // Reloads the prefab if Start hasn't loaded it. The bullet is parented under "zidanFaShe"
        // at its origin, scaled to 0.3 and aimed at obj through ZiDanJiNeng.SetMuBiao.
        if (ziDan == null)
        {
            ziDan = Resources.Load("Squares/jieShuJiNeng");
        }
        GameObject go = Instantiate(ziDan) as GameObject;
        go.transform.parent = GameObject.Find("zidanFaShe").transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one * 0.3f;
        go.GetComponent<ZiDanJiNeng>().SetMuBiao(obj);
    }
}
