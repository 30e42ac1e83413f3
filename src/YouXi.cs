/*
 * This is the in-game score HUD. Update watches PlayManagement.gameScore and, on each change,
 * sends it through CreateXX(float) to FillScoreBar, which maps the score onto a UIProgressBar
 * split into three bands bounded by RankData.fengShi1 to fengShi3. CreateXX(int,int) and CreateXX1
 * instead fill three sprite bars, write the score label and spawn star prefabs under xingxing1 to
 * xingxing3. CreateYS spawns flying reward prefabs toward goal icons under MuBiao/MuBiaoNeiRong
 * whose sprite matches the cleared piece. Start must find the sprites and label before any of
 * these run.
 */
using UnityEngine;

public class YouXi : MonoBehaviour
{
	private UISprite x1;//左上进度条
	private UISprite x2;
	private UISprite x3;//右上进度条
	public static float ss=100f;
	private UILabel l1;//左上注明的分数

	private GameObject star1;//三颗星
	private GameObject star2;
	private GameObject star3;
	
	private Transform muBiaoNeiRong;
	private int testXX;

	private int lastScore=-1;
	/// <summary>
	/// Holds the last star tier CreateXX1 returned, so calls that add no star return the same value
	/// again.
	/// </summary>
	private int lastStar=0;

	//条星
	private float filledX1=0.31f;
	/// <summary>
	/// Band widths of the progress bar; 0.31 + 0.32 + 0.34 sum to 0.97, so a score of exactly
	/// fengShi3 fills the bar to 0.97.
	/// </summary>
	private float filledX2=0.32f;
	private float filledX3=0.34f;
	
	private UIProgressBar  pb;

	void Start ()
	{
		//获取目标内容父物体
		muBiaoNeiRong=GameObject.Find("MuBiao").transform.FindChild("MuBiaoNeiRong");

		x1=GameObject.Find("xx1").GetComponent<UISprite>();
		x2=GameObject.Find("xx2").GetComponent<UISprite>();
		x3=GameObject.Find("xx3").GetComponent<UISprite>();
		l1=GameObject.Find("gameScore").GetComponent<UILabel>();		
		x1.fillAmount=0;
		x2.fillAmount=0;
		x3.fillAmount=0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// lastScore starts at -1, so the first frame always redraws even when the score is 0; after
		// that the bar is only recomputed when the score changes.
		if(PlayManagement.gameScore!=lastScore)
		{
			lastScore=PlayManagement.gameScore;
			CreateXX((float)PlayManagement.gameScore);
		}
	}

	/// <summary>
	/// Maps the score to a tier and stores it in PlayManagement.WinOrLose, assuming ascending
	/// thresholds: e.g. with 100, 200, 300, scores 50, 150, 250 and 300 give 0, 1, 2 and 3.
	/// </summary>
	int GetXX()
	{
		if(PlayManagement.gameScore>=RankData.fengShi1&&PlayManagement.gameScore<RankData.fengShi2)
		{
			PlayManagement.WinOrLose=1;
		}
		if(PlayManagement.gameScore>=RankData.fengShi2&&PlayManagement.gameScore<RankData.fengShi3)
		{
			PlayManagement.WinOrLose=2;
		}
		if(PlayManagement.gameScore>=RankData.fengShi3)
		{
			PlayManagement.WinOrLose=3;
		}
		if(PlayManagement.gameScore<RankData.fengShi1)
		{
			PlayManagement.WinOrLose=0;
		}
		return PlayManagement.WinOrLose;
	}

	/** 创建星条 **/
	public void CreateXX(float num)
	{
		// This overload only drives the progress bar; the sprite bars and stars are set by the
		// other overloads.
		FillScoreBar(num);
	}

	public void CreateXX(int num,int star)
	{
		GameObject obj1;
		GameObject obj2;
		GameObject obj3;
		l1.text=num.ToString();
		// Each sprite fills over its own band: x2 from fengShi1 to fengShi2, x3 from fengShi2 to
		// fengShi3. Values below 0 or above 1 are left for UISprite to handle.
		x1.fillAmount=(float)(num)/(float)(RankData.fengShi1);
		// E.g. thresholds 100, 200, 300 and num 150 give x1 1.5, x2 0.5 and x3 -0.5.
		x2.fillAmount=(float)(num-RankData.fengShi1)/(float)(RankData.fengShi2-RankData.fengShi1);
		x3.fillAmount=(float)(num-RankData.fengShi2)/(float)(RankData.fengShi3-RankData.fengShi2);
		// Creates one star for the given tier without checking for an existing one, so a repeated
		// call with the same tier adds another.
		if(star==3)
		{
			obj3=CreatObj();
			obj3.transform.parent=GameObject.Find("xingxing3").transform;
			star3=obj3;
			obj3.SetActive(true);
		}
		else if(star==2)
		{
			obj2=CreatObj();
			obj2.transform.parent=GameObject.Find("xingxing2").transform;
			star2=obj2;
			obj2.SetActive(true);
		}
		else if(star==1)
		{
			obj1=CreatObj();
			obj1.transform.parent=GameObject.Find("xingxing1").transform;
			star1=obj1;
			obj1.SetActive(true);
		}
	}

	public int CreateXX1(int num)
	{		
		l1.text=num.ToString();
		x1.fillAmount=(float)(num)/(float)(RankData.fengShi1);
		x2.fillAmount=(float)(num-RankData.fengShi1)/(float)(RankData.fengShi2-RankData.fengShi1);
		x3.fillAmount=(float)(num-RankData.fengShi2)/(float)(RankData.fengShi3-RankData.fengShi2);
		// Checked from the third star down, and each star is created only while its star slot is
		// still null. So one call adds at most one star, and a jump past several thresholds fills
		// the rest on later calls.
		if(x3.fillAmount>=1.0f&&star3==null)
		{

			GameObject xingxing3 = CreatObj();
			xingxing3.transform.parent=GameObject.Find("xingxing3").transform;
			star3=xingxing3;
			xingxing3.SetActive(true);
			lastStar=3;
			return lastStar;
		}	
		else if(x2.fillAmount>=1.0f&&star2==null)
		{			
			GameObject xingxing2 = CreatObj();
			xingxing2.transform.parent=GameObject.Find("xingxing2").transform;
			star2=xingxing2;
			xingxing2.SetActive(true);
			lastStar=2;
			return lastStar;

		}	
		else if(x1.fillAmount>=1.0f&&star1==null)
		{			
			GameObject xingxing1 = CreatObj();
			xingxing1.transform.parent=GameObject.Find("xingxing1").transform;
			star1=xingxing1;
			xingxing1.SetActive(true);
			lastStar=1;
			return lastStar;

		}
		// When no new star is due, this returns the tier from the last call that created one, or 0
		// before any.
		return lastStar;		
	}

	/** 飞预设 **/
	public void CreateYS(GameObject obj1)
	{
		//物体的spriteName
		string spriteName=obj1.GetComponent<UISprite>().spriteName;
		// Every goal icon is checked; one piece can start several flights if several checks below
		// match.
		for(int i=0;i<muBiaoNeiRong.childCount;i++)
		{
			//目标内容子物体的spriteName
			string muBiaoSpriteName=muBiaoNeiRong.GetChild(i).GetComponent<UISprite>().spriteName;

			if(spriteName==muBiaoSpriteName)
			{
				// A goal whose count is 0 or less and whose number label is hidden makes the
				// method return, which also skips every later goal icon.
				if(int.Parse(muBiaoNeiRong.GetChild(i).FindChild("number(Clone)").GetComponent<UILabel>().text)<=0)
				{
					if(!muBiaoNeiRong.GetChild(i).FindChild("number(Clone)").gameObject.activeSelf)
					{
						return;
					}



				}

				PlaySquare t=obj1.GetComponent<PlaySquare>();
				//创建预设
				GameObject obj=Instantiate(Resources.Load("UI_prefab1/YouXi/jiangli 1"))as GameObject;
				
				//设置预设的属性值
				//设置位置
				obj.transform.position=obj1.transform.position;
				//设置atlas const
				obj.GetComponent<UISprite>().atlas=muBiaoNeiRong.GetChild(i).GetComponent<UISprite>().atlas;
				//设置spriteName 
				obj.GetComponent<UISprite>().spriteName=muBiaoNeiRong.GetChild(i).GetComponent<UISprite>().spriteName;
				obj.GetComponent<UISprite>().width=152;
				obj.GetComponent<UISprite>().height=152;
				obj.GetComponent<UISprite>().depth=25;
				//设置目标内容子物体为  创建的预设物体的父物体
				obj.transform.parent=muBiaoNeiRong.GetChild(i);
				obj.GetComponent<FlyXX>().Speed=1500;
				obj.SetActive(true);
				obj.GetComponent<FlyXX>().a1=(int)(obj1.GetComponent<PlaySquare>().GetType());
			}

			//多个目标在一块 bool类型不做consts 分开处理 飞两次
			if((muBiaoNeiRong.GetChild(i).GetComponent<UISprite>().spriteName=="fengYin_216"&&(spriteName=="8_216"||spriteName=="9_216"||spriteName=="10_216"||spriteName=="11_216")||muBiaoNeiRong.GetChild(i).GetComponent<UISprite>().spriteName=="fengYin"&&(spriteName=="8"||spriteName=="9"||spriteName=="10"||spriteName=="11"))
			                                                                                                                                                    
			   )
			{
				// A finished count also returns from the whole method here, not just for this
				// goal.
				if(int.Parse(muBiaoNeiRong.GetChild(i).FindChild("number(Clone)").GetComponent<UILabel>().text)<=0)
				{
					return;
				}
				
				
				
				//创建预设
				GameObject obj=Instantiate(Resources.Load("UI_prefab1/YouXi/jiangli 1"))as GameObject;
				
				//设置预设的属性值
				//设置位置
				obj.transform.position=obj1.transform.position;
				//设置atlas const
				obj.GetComponent<UISprite>().atlas=muBiaoNeiRong.GetChild(i).GetComponent<UISprite>().atlas;
				//设置spriteName 
				obj.GetComponent<UISprite>().spriteName=muBiaoNeiRong.GetChild(i).GetComponent<UISprite>().spriteName;
				obj.GetComponent<UISprite>().width=152;
				obj.GetComponent<UISprite>().height=152;
				obj.GetComponent<UISprite>().depth=25;
				//设置目标内容子物体为  创建的预设物体的父物体
				obj.transform.parent=muBiaoNeiRong.GetChild(i);
				obj.GetComponent<FlyXX>().Speed=1500;
				obj.SetActive(true);
				//封印 部分
				obj.GetComponent<FlyXX>().a1=9;
			}

			//多个目标在同一个 水晶
			if(
				(muBiaoNeiRong.GetChild(i).GetComponent<UISprite>().spriteName=="shuiJing_216"&&(spriteName=="7_216"||spriteName=="6_216"))
			   ||(muBiaoNeiRong.GetChild(i).GetComponent<UISprite>().spriteName=="shuiJing"&&(spriteName=="6"||spriteName=="7"))
			   
			   )
			{
				if(int.Parse(muBiaoNeiRong.GetChild(i).FindChild("number(Clone)").GetComponent<UILabel>().text)<=0)
				{
					return;
				}
				
				
				
				//创建预设
				GameObject obj=Instantiate(Resources.Load("UI_prefab1/YouXi/jiangli 1"))as GameObject;
				
				//设置预设的属性值
				//设置位置
				obj.transform.position=obj1.transform.position;
				//设置atlas const
				obj.GetComponent<UISprite>().atlas=muBiaoNeiRong.GetChild(i).GetComponent<UISprite>().atlas;
				//设置spriteName 
				obj.GetComponent<UISprite>().spriteName=muBiaoNeiRong.GetChild(i).GetComponent<UISprite>().spriteName;
				obj.GetComponent<UISprite>().width=152;
				obj.GetComponent<UISprite>().height=152;
				obj.GetComponent<UISprite>().depth=25;
				//设置目标内容子物体为  创建的预设物体的父物体
				obj.transform.parent=muBiaoNeiRong.GetChild(i);
				obj.GetComponent<FlyXX>().Speed=1500;
				obj.SetActive(true);
				//水晶 部分
				obj.GetComponent<FlyXX>().a1=10;
			}
		}
	}


	//子物体===0 创建
	void CreateTick(GameObject objNum)
	{
		if(objNum==null)
			return;

		//是否已经存在tick子物体
		Transform tickTransform=objNum.transform.FindChild("Tick");
		GameObject temp=tickTransform==null?null:tickTransform.gameObject;
		if(temp==null)
		{
			//创建预设
			GameObject obj=new GameObject();
			obj.AddComponent("UISprite");
			
			//设置预设的属性值
			//设置父物体
			obj.transform.parent=objNum.transform;
			//设置atlas const
			obj.GetComponent<UISprite>().atlas=objNum.GetComponent<UISprite>().atlas;
			//设置spriteName 
			obj.GetComponent<UISprite>().spriteName=objNum.GetComponent<UISprite>().spriteName;
			obj.name="Tick";
			
			obj.transform.localScale=Vector3.one;
			obj.transform.GetComponent<UISprite>().width=70;
			obj.transform.GetComponent<UISprite>().height=72;

			obj.transform.localPosition=new Vector3(-29F,-30.8F,0F);
		}
	}

	GameObject CreatObj()
	{
		GameObject obj=Instantiate(Resources.Load("UI_prefab1/YouXi/jiangli 1"))as GameObject;
		// Spawns at the screen centre; z 0 maps to the camera's own plane.
		obj.transform.position=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width/2f,Screen.height/2f,0f));
		return obj;
	}

	void FillScoreBar(float num)
	{
		// The first call only caches the bar and returns, so its value is first set on a later
		// score change.
		if(pb == null)
		{
			pb = GameObject.Find("ScoreBar").GetComponent<UIProgressBar>();
			return;
		}
		float value = 0;
		if(num <= RankData.fengShi1)
		{
			// E.g. thresholds 100, 200, 300: score 50 gives 0.155, 150 gives 0.5*0.32+0.31 = 0.47,
			// and 300 gives 0.97; higher scores go past 0.97.
			value = num / RankData.fengShi1 * filledX1;
		}
		else if(num <= RankData.fengShi2)
		{
			value = (num-RankData.fengShi1) / (RankData.fengShi2-RankData.fengShi1) * filledX2 + filledX1;
		}
		else
		{
			value = (num-RankData.fengShi2) / (RankData.fengShi3-RankData.fengShi2) * filledX3 + filledX2 + filledX1;
		}
		
		pb.value = value;
		
	}
	
	void ysIsZero(GameObject numObj)
	{
		int a2=int.Parse(numObj.GetComponent<UILabel>().text);
	}



	
}
