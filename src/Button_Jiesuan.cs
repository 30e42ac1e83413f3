/*
 * Handles NGUI clicks for the buttons on the pause, victory, settlement, failure and
 * reward-posting panels, choosing the action from the clicked object's own name and its parent's
 * name. Each branch that matches either swaps panels under JIESU, sends a request through
 * GetDataInterface, or changes scene with GuoDu. The branches are separate ifs rather than
 * else-ifs, so one click runs every branch whose names match.
 */
using UnityEngine;
using UMeng;
using System;
/// <summary>
///第二次添加的特效的点击事件
/// </summary>
public class Button_Jiesuan : MonoBehaviour {

	// Use this for initialization
	private GameObject fabuObj;
	private GameObject cexiaoObj;
	void Start () {
		// The two child objects are looked up only when GameAdjust exists; otherwise both fields
		// stay null.
		GameObject gameadjust=GameObject.Find("GameAdjust");
		if(gameadjust!=null)
		{
			fabuObj=gameadjust.transform.FindChild("JIESU").FindChild("Panel_ShiBai_New").FindChild("shibai").FindChild("fabuxuanshang_button_Use").FindChild("fabuxuanshang").gameObject;
			cexiaoObj=gameadjust.transform.FindChild("JIESU").FindChild("Panel_ShiBai_New").FindChild("shibai").FindChild("fabuxuanshang_button_Use").FindChild("cexiaoxuanshang").gameObject;
		}
    }
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
	
		// The reward call depends on PlayManagement.isXuanShang. When it is set, TaskGift runs
		// with xuanshangId. Otherwise Gift runs with gameRank. Both calls pass -1 and 2 as their
		// last two arguments.
		if(gameObject.transform.name=="tuichu"&&gameObject.transform.parent.name=="ZhanTingJieMian")
		{
			GuoDu.SetScenes("UI_ZhuJieMian");
			//领取奖励
			if(PlayManagement.isXuanShang)
			{
                GameObject.Find("Camera").GetComponent<GetDataInterface>().TaskGift(User.id, PlayManagement.xuanshangId, -1, 2);
			}
			else
			{
                GameObject.Find("Camera").GetComponent<GetDataInterface>().Gift(User.id, PlayManagement.gameRank, -1, 2);
			}
			
			
		}

		// The settlement panel is activated before the path lookup below because GameObject.Find
		// returns only active objects. The victory panel's score, fbrXM name, reward count and
		// jinbi sprite name are then passed to JieSuan.Changejiesuan, with WinOrLose as the star
		// count.
		if(gameObject.transform.parent.name=="shengli"&&gameObject.name=="xiayiguan")
		{
			GameObject.Find("JIESU").transform.FindChild("Panel_Shengli_New").gameObject.SetActive(false);
			GameObject.Find("JIESU").transform.FindChild("Panel_Jiesuan_New").gameObject.SetActive(true);
			Transform sl = gameObject.transform.parent;
			GameObject.Find("JIESU/Panel_Jiesuan_New/jieusuan").GetComponent<JieSuan>().Changejiesuan(sl.FindChild("shengli_defen").GetComponent<UILabel>().text, sl.FindChild("fbrXM").GetComponent<UILabel>().text, sl.FindChild("shengli_jiangli").GetComponent<UILabel>().text, sl.FindChild("jinbi").GetComponent<UISprite>().spriteName, PlayManagement.WinOrLose.ToString(), PlayManagement.gameRank.ToString());
		}
		//胜利面板上的分享按钮
		if(gameObject.transform.parent.name=="shengli"&&gameObject.name=="fenxiang")
		{
			StartUmeng.umeng.FenXiang(1);
			
		}
		
		
		if(gameObject.transform.parent.name=="shengli"&&gameObject.name=="queding")
		{
			
			string imageName=GameObject.Find("Panel_Shengli_New/shengli/jinbi").GetComponent<UISprite>().spriteName;
			
			// For the sprite named ji32, sound 18 plays and the scene change is deferred 0.5 s.
			// Invoke finds delayGuoDu by its string name, so renaming that method silently stops
			// the change.
			if(imageName=="ji32")
			{
				PlaySoundEffect.PlaySoundAction(18, false, 1);
				Invoke("delayGuoDu", 0.5f);
			}
			else
			{
				//成功点确定跳转的情况
				GuoDu.SetScenes("UI_ZhuJieMian");
			}
			
		}
		
		
		if(gameObject.transform.name=="tuichu"&&gameObject.transform.parent.name=="shibai")
		{
			GuoDu.SetScenes("UI_ZhuJieMian");
		}
		//处理提示面板上的点击事件
		if(gameObject.transform.parent.name=="fabuxuanshang_button_Use"&&gameObject.name=="fabuxuanshang")
		{
			GameObject.Find("JIESU").transform.FindChild("Panel_fabuxuanshang_new").GetComponent<SetAnimation>().SetTrue();
		}
		// This reads the sprite that JieSuan.Changejiesuan filled from the victory panel's jinbi
		// sprite, so the same ji32 test applies here.
		if(gameObject.transform.parent.name=="jieusuan"&&gameObject.name=="queding")
		{
			string imageName1=GameObject.Find("jiesuan_xuanshangjiangli_Sprite").GetComponent<UISprite>().spriteName;
			if(imageName1=="ji32")
			{
				PlaySoundEffect.PlaySoundAction(18, false, 1);
				Invoke("delayGuoDu", 0.5f);
			}
			else
			{
				//成功点确定跳转的情况
				GuoDu.SetScenes("UI_ZhuJieMian");
			}
		}
		if(gameObject.transform.parent.name=="jieusuan"&&gameObject.name=="quxiao")
		{
			
		}
		
		//失败的分享按钮
		if(gameObject.name=="fenxiang")
		{
		}
		
		// Returning from the posting panel hides it and replays the failure panel's SetAnimation.
		if(gameObject.transform.parent.name=="fabuxuanshang"&&gameObject.name=="fanhui")
		{
			GameObject.Find("JIESU").transform.FindChild("Panel_fabuxuanshang_new").gameObject.SetActive(false);
			GameObject.Find("JIESU").transform.FindChild("Panel_ShiBai_New").GetComponent<SetAnimation>().SetTrue();
		}
    
		if(gameObject.transform.parent.name=="fabuxuanshang"&&gameObject.name=="fabu")
		{
			// If the text is not an integer, int.Parse throws and amount stays 0. For example,
			// "abc" gives 0 and the click returns with no request, while "50" sends
			// releaseTask(User.id, gameRank, 50).
			int amount=0;
            try 
            {
                amount = int.Parse(GameObject.Find("xuanShangJinE").GetComponent<UILabel>().text);
            }
            catch (Exception)
            {
            }
			if(amount<=0)
			{
				return;
			}

            GetDataInterface gdi2 = FindObjectOfType(typeof(GetDataInterface)) as GetDataInterface;
            
            gdi2.releaseTask(User.id, PlayManagement.gameRank, amount);
        
		}
	}
	
	/// <summary>
	/// This is called only by name through Invoke.
	/// </summary>
	private void delayGuoDu()
	{
		GuoDu.SetScenes("UI_ZhuJieMian");
	}
}
