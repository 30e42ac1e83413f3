/*
 * Drives one level icon on the level map. InItbutton fills in the level number, digit sprites and
 * star or lock state from User.userMapData. Start adds an unlock cloud on the first level of each
 * 66-level block, and a boss marker when User.bossAll has an entry. OnClick loads the chosen level
 * through the static RankDataHuan. Results waiting in ZhuJieMian.openRank and
 * ZhuJieMian.openNextRank are played once and then cleared, and the icon's GameObject name is its
 * zero-based level index, which OnClick and SetBoss rely on.
 */
using UnityEngine;
using System;
using LitJson;
public class button : MonoBehaviour {
	
	public int ping;
	public int rankIndex;
	public int x;
	public int y;
	public bool isRemove;
	public int arrIndex;
	
	public static GameObject ca;
	private BossGK boss;
	GameObject huoDong;
	public button (int ping,int rankIndex,int x,int y)
	{
		this.ping=ping;
		this.rankIndex=rankIndex;
		this.x=x;
		this.y=y;
		
	}
	/// <summary>
	/// Shared by all icons, so the prop reset in OnClick happens only when a different level is
	/// clicked than the last one, on whichever icon.
	/// </summary>
	static int CurrentRankNumber = -1;
	
	void Start () {
		// Levels 1, 67, 133 and so on satisfy (rankIndex-1)%66==0; if such a level is still in
		// state 1 (not opened), a cloud overlay with an unlock button is attached, offset by -x
		// horizontally, and the button is told which level it unlocks.
		if((rankIndex-1)%66==0&&User.userMapData[rankIndex-1]==1)
		{
			
			UnityEngine.Object yunPrefab = Resources.Load("JIeSuoChangJing/YUN");
			GameObject yunIntan = Instantiate(yunPrefab) as GameObject;
			yunIntan.name="YUN";
			yunIntan.transform.parent = transform;
			yunIntan.transform.localPosition = new Vector3(-x, -1500, 0);
			yunIntan.transform.localScale = Vector3.one;
			yunIntan.transform.FindChild("Button_suo").GetComponent<jieSuoDaGuanKa>().rankIndex=rankIndex;
		}
		boss=null;
		
		// User.bossAll is keyed by the one-based level number as a string; a null entry means no
		// boss marker is added.
		if(User.bossAll[rankIndex.ToString()]!=null)
		{
			boss=User.bossAll[rankIndex.ToString()] as BossGK;
			SetBoss(boss);
		}
		
	}
	public void UpdateBoss()
	{
		if(User.bossAll[rankIndex.ToString()]!=null)
		{
			boss=User.bossAll[rankIndex.ToString()] as BossGK;
			SetBoss(boss);
		}
	}
	void Update () {
       
		
	}
	
	GameObject rankIndexGrid;
	/// <summary>
	/// DrawRankIndex stores the digit grid here, and laying it out once more in LateUpdate
	/// rearranges the digits after the Destroy calls, which Unity defers, have removed the unused
	/// digit sprites.
	/// </summary>
	void LateUpdate()
	{
		if(rankIndexGrid!=null)
		{
			
			rankIndexGrid.GetComponent<UIGrid>().cellWidth=20;
			rankIndexGrid.GetComponent<UIGrid>().Reposition();
			rankIndexGrid=null;
		}
	}
	
	public void InItbutton(button b)
	{
		ping = b.ping;
		rankIndex = b.rankIndex;
		x = b.x;
		y = b.y;
		DrawRankIndex();
		// openRank holds the just-finished level in [0] and its star count in [1]; on a match the
		// star gain animation plays and both are reset to -1 so it runs only once.
		if(ZhuJieMian.openRank[0]==rankIndex)
		{
			PassGK(ZhuJieMian.openRank[1]);
			ZhuJieMian.openRank[0]=-1;
			ZhuJieMian.openRank[1]=-1;
		}
		else
		{
			InItXX(rankIndex-1);
		}
		//1是未开启2是正在激活当中3是1颗星4是2颗星5是3颗星
		
	}
	public void SetDie()
	{
		Destroy(gameObject);
	}
	void remove()
	{
		Destroy(gameObject);
		Resources.UnloadUnusedAssets();
	}
	void OnClick()
	{
		// Clicks are ignored while the activity panel under GameAdjust is open; the lookup is
		// cached after the first click.
		if(huoDong==null)
		{
			huoDong = GameObject.Find("GameAdjust").transform.FindChild("huoDong").gameObject;
		}
		if(huoDong.activeSelf)
		{
			return;
		}
		// Level 6 cannot be entered without a player name; the naming dialog opens instead.
		if(rankIndex==6)
		{
			if(User.gameName==null||User.gameName==string.Empty)
			{
				OpenMingZiKu();
				return;
			}
		}
		// The object name is the zero-based index, so name "5" gives tempRank 6 and userMapData[5]
		// is that level's state; state 1 (not opened) makes the click do nothing.
		int tempRank=int.Parse(this.gameObject.name)+1;
		if(User.userMapData[tempRank-1]!=1)
		{
			RankDataHuan(tempRank);
			GetDataInterface getData=FindObjectOfType(typeof(GetDataInterface)) as GetDataInterface;
			getData.Task(User.id,-1,PlayManagement.gameRank);
			// Prop groove 4 is reset to index 0 only when the clicked level differs from the last
			// clicked one.
			if(CurrentRankNumber != tempRank)
			{
				CurrentRankNumber = tempRank;
				User.propsGrooves[4].daoJuIndex = 0;//连线
				
			}
		}
	}
	
	//给要加载的界面的变量赋值
	public static void RankDataHuan(int rank)
	{
		// gameRank is set before the three GetRankData calls, then the story screen opens; the
		// Camera lookup is cached in the static ca.
		PlayManagement.gameRank=rank;
		if(ca==null)
		{
			ca=GameObject.Find("Camera");
		}
		ca.GetComponent<GameData>().GetRankData(GameData.gameDataXML,GameData.gameDataNode);
		ca.GetComponent<GameData>().GetRankData(GameData.kaiShiShuoMing,GameData.KaiShiDuiBai);
		ca.GetComponent<GameData>().GetRankData(GameData.jieShuShuoMing,GameData.JieShuDuiBai);
		JuQing1.OpenJuQIng();
	}
	//显示关卡图标上的数字
	void DrawRankIndex()
	{
		// Splits the level number into hundreds, tens and units: 105 gives 1, 0, 5 and 7 gives 0,
		// 0, 7. Leading zero digits are destroyed, while a zero tens digit is kept when the
		// hundreds digit is non-zero.
		int bai =rankIndex/100;
		int shi = (rankIndex-bai*100)/10;
		int ge = rankIndex-(bai*100+shi*10);
		Transform rankIndexText = transform.FindChild("rankIndex");
		rankIndexGrid=rankIndexText.gameObject;
		if(bai==0)
		{
			Destroy(rankIndexText.FindChild("rankb").gameObject);
		}else{
			rankIndexText.FindChild("rankb").gameObject.GetComponent<UISprite>().spriteName=bai.ToString();
		}
		if(shi==0&&bai==0)
		{
			Destroy(rankIndexText.FindChild("ranks").gameObject);
		}else{
			rankIndexText.FindChild("ranks").gameObject.GetComponent<UISprite>().spriteName=shi.ToString();
		}
		rankIndexText.FindChild("rankg").gameObject.GetComponent<UISprite>().spriteName=ge.ToString();
		rankIndexText.GetComponent<UIGrid>().cellWidth=20;
		rankIndexText.GetComponent<UIGrid>().Reposition();
		
	}
	public void InItXX(int rank)
	{
		// Example: state 4 calls SetXXActive(2), showing two lit stars and one dark. State 2 plays
		// the delayed opening when openNextRank is pending (and consumes it), else only adds the
		// glow effect; other values change nothing.
		switch(User.userMapData[rank])
		{
			case 1:
				Setactive(1);
				break;
			case 2:
				if(ZhuJieMian.openNextRank!=-1)
				{
					Setactive(2);
					User.activeLevel=rankIndex;//关卡激活，
					ZhuJieMian.openNextRank=-1;
				}else
				{
					SetXXActive(0);
				}			
				break;
			case 3:
			case 4:
			case 5:
				SetXXActive(User.userMapData[rank]-2);
				break;
		}
	}
	private void Setactive(int state)
	{
		// Both states grey the icon and turn off its sound and collider so it cannot be clicked;
		// state 2 also runs SetOpenDelay after 2 seconds through Invoke, which finds the method by
		// its name string.
		if(state==1)
		{
			transform.FindChild("Background").GetComponent<UISprite>().spriteName="guanqia tubiao_hui";
			transform.FindChild("Background").GetComponent<UISprite>().width=78;
			transform.FindChild("Background").GetComponent<UISprite>().height=92;
			transform.GetComponent<UIPlaySound>().enabled=false;
			transform.GetComponent<BoxCollider>().enabled=false;
		}
		if(state==2)
		{
			transform.FindChild("Background").GetComponent<UISprite>().spriteName="guanqia tubiao_hui";
			transform.FindChild("Background").GetComponent<UISprite>().width=78;
			transform.FindChild("Background").GetComponent<UISprite>().height=92;
			transform.GetComponent<UIPlaySound>().enabled=false;
			transform.GetComponent<BoxCollider>().enabled=false;
			Invoke("SetOpenDelay",2f);
		}
	}
	/// <summary>
	/// Turns a greyed icon into an open one: adds two effects, swaps to the open sprite at 92x76,
	/// re-enables sound, this component and the collider, and plays sound 16.
	/// </summary>
	void SetOpenDelay()
	{
		GameObject intan =Instantiate(Resources.Load("UI_prefab1/FX/tx5.6")) as GameObject;
		intan.transform.parent = transform.FindChild("Background");
		intan.transform.localPosition = Vector3.zero;
		intan.SetActive(true);
		
		transform.FindChild("Background").GetComponent<UISprite>().spriteName="guanka_weiwan";
		transform.FindChild("Background").GetComponent<UISprite>().width=92;
		transform.FindChild("Background").GetComponent<UISprite>().height=76;
		transform.GetComponent<UIPlaySound>().enabled=true;
		transform.GetComponent<button>().enabled = true;
		transform.GetComponent<BoxCollider>().enabled=true;
		
		GameObject intan2 =Instantiate(Resources.Load("UI_prefab1/FX/tx5.7")) as GameObject;
		intan2.transform.parent = transform.FindChild("Background");
		intan2.transform.localPosition = new Vector3(0,-16,0);
		intan2.transform.localEulerAngles = new Vector3(-60,0,0);
		intan2.SetActive(true);
		PlaySoundEffect.PlaySoundAction(16,false,1);
		GetDataInterface.ClearUnusedResource();
	}
	private void SetXXActive(int stars)
	{
		Transform[] xx=new Transform[3];
		
		xx[0] = transform.FindChild("xx").FindChild("xing1");
		xx[1] = transform.FindChild("xx").FindChild("xing2");
		xx[2] = transform.FindChild("xx").FindChild("xing3");
		// Zero stars means an opened but unfinished level: only the glow effect is added and
		// activeLevel is set to this level.
		if(stars==0)
		{
			GameObject intan =Instantiate(Resources.Load("UI_prefab1/FX/tx5.7")) as GameObject;
			intan.transform.parent = transform;
			intan.transform.localPosition = new Vector3(0,-16,0);
			intan.transform.localEulerAngles = new Vector3(-60,0,0);
			intan.SetActive(true);
			
			User.activeLevel=rankIndex;
			return;
		}
		for(int i=0;i<stars;i++)
		{
			xx[i].gameObject.SetActive(true);
		}
		// The remaining slots stay visible with the dark sprite, so all three slots show.
		for(int i=stars;i<xx.Length;i++)
		{
			xx[i].gameObject.SetActive(true);
			xx[i].gameObject.GetComponent<UISprite>().spriteName="xing03_hei";
		}
		GetDataInterface.ClearUnusedResource();
		
	}
	//通过关卡
	private void PassGK(int stars)
	{
		
		Transform[] xx=new Transform[3];
		xx[0] = transform.FindChild("xx").FindChild("xing1");
		xx[1] = transform.FindChild("xx").FindChild("xing2");
		xx[2] = transform.FindChild("xx").FindChild("xing3");
		// Counts the stars already visible; the animation only covers slots above that count, and
		// nothing happens if the new result is not higher.
		int shownStars=0;
		for(int i=0;i<xx.Length;i++)
		{
			if(xx[i].gameObject.activeSelf)
			{
				shownStars+=1;
			}
		}
		if(stars<=shownStars) return;
		// Each slot from shownStars up gets a dark base and a hidden bright copy named newXX that
		// scales up from zero after (i+1)*0.65 s: slot 1 at 1.3 s, slot 2 at 1.95 s.
		for(int i=shownStars;i<xx.Length;i++)
		{
			xx[i].GetComponent<UISprite>().spriteName="xing03_hei";
			xx[i].gameObject.SetActive(true);
			GameObject xxIntan = Instantiate(xx[0].gameObject)as GameObject;

			xxIntan.GetComponent<UISprite>().spriteName = "xing03";
			xxIntan.GetComponent<UISprite>().color = new Color(1f,1f,1f,1f);
			xxIntan.name = "newXX";
			xxIntan.transform.parent = xx[i];
			xxIntan.SetActive(false);
			xxIntan.AddComponent("TweenScale");
			xxIntan.GetComponent<TweenScale>().from.Set(0,0,0);
			xxIntan.GetComponent<TweenScale>().duration = 0.2f;
			xxIntan.GetComponent<TweenScale>().delay = (i+1)*0.65f;
			xxIntan.AddComponent("XingXing");
			xxIntan.transform.localScale = Vector3.zero;
			xxIntan.transform.localPosition = Vector3.zero;
			xxIntan.transform.localRotation = Quaternion.identity;
			
			GameObject intan3 =Instantiate(Resources.Load("UI_prefab1/FX/tx5.5")) as GameObject;
			intan3.transform.parent = xx[i];
			intan3.transform.localPosition = Vector3.zero;
			intan3.SetActive(false);
		}
		
		// Only slots below the new star count get their bright copy activated; with shownStars 1
		// and stars 2, slot 1 lights up and slot 2 stays dark.
		for(int i=shownStars;i<stars;i++)
		{
			xx[i].FindChild("newXX").gameObject.SetActive(true);
		}
		
		
	}
	
	
	void SetBoss(BossGK gk)
	{
		GameObject bosspefab = Instantiate(Resources.Load("UI_prefab1/Boss_GK/Sprite")) as GameObject;
		// The marker is parented to the object named with the zero-based index, matching the
		// naming used in OnClick, and raised 95 units above it.
		bosspefab.transform.parent = GameObject.Find((rankIndex-1).ToString()).transform;
		bosspefab.transform.localScale = Vector3.one;
		bosspefab.transform.localPosition = new Vector3(0f,95f,0f);
		bosspefab.transform.localRotation = Quaternion.identity;
		bosspefab.gameObject.name = "Boss";
		bosspefab.GetComponent<BossGK>().SetBossGK2(gk);
	}
	void OpenMingZiKu()
	{
		if(User.gameName==null||User.gameName==string.Empty)
		{
			GameObject.Find("GameAdjust").transform.FindChild("DengLu").gameObject.SetActive(true);
			GameObject.Find("GameAdjust").transform.FindChild("DengLu").FindChild("Panel_MingZi_New").gameObject.SetActive(true);
		}
	}
}
