/*
 * This is the pre-battle goal banner. On Start it shows either the score target (fenShuOrShouJi 1)
 * or goal icons built from JiNengCao.dic (fenShuOrShouJi 2), and it sets the target label. Each
 * frame it eases toward the local origin; on arrival it sends its icons to matching goal slots,
 * waits 0.5 s, then moves off toward x 1254.34 at double speed. There it re-enables two colliders
 * and destroys itself. While it exists, it sets both YouXIJieSuan flags true every frame, and
 * OnDestroy clears them.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZhanQianTS : MonoBehaviour {

	public GameObject obj;//需要克隆的prefab 


	//UI组件

	Transform m_transform;
	UISprite m_Sprite;

	UILabel targetWZ;




	/** 移动速度 */
	public float moveSpeed = 1f;
	/** 渐变速度 */
	public float alphaSpeed = 1f;

	/// <summary>
	/// Countdown that pauses movement while positive; set to 0.5 after the banner reaches its first
	/// stop.
	/// </summary>
	private float time=0;
	
	/** 目的地 */
	Vector3 target=Vector3.zero;
	
	
	
	// Use this for initialization
	void Start () {
		m_transform = transform;
		SetZhanQianTS();
		m_Sprite = gameObject.GetComponent<UISprite>();

		targetWZ=GameObject.Find("GameAdjust/JiNengChao").transform.FindChild("ZhanQIanTS").FindChild("Target").GetComponent<UILabel>();

		TargetWZ(RankData.fenShuOrShouJi.ToString());
	}
	
	// Update is called once per frame
	void Update () {
		SetMove();


		YouXIJieSuan.IsSouPin2=true;
		YouXIJieSuan.IsSouPin=true;
	}

	void OnDestroy()
	{
		YouXIJieSuan.IsSouPin2=false;
		YouXIJieSuan.IsSouPin=false;
	}

	/** 设置战前提示 **/
	void SetZhanQianTS()
	{
		if(RankData.fenShuOrShouJi==1)
		{
			transform.FindChild("FenShu").gameObject.SetActive(true);
			transform.FindChild("DaCheng").gameObject.SetActive(false);
			transform.FindChild("FenShu").FindChild("Label").GetComponent<UILabel>().text=RankData.fengShi1.ToString();
			transform.FindChild("FenShu").FindChild("Label").GetComponent<UILabel>().depth=50;
		}
		if(RankData.fenShuOrShouJi==2)
		{
			transform.FindChild("FenShu").gameObject.SetActive(false);
			transform.FindChild("DaCheng").gameObject.SetActive(true);
			// Only entries with a positive count get an icon; the key is used as the sprite name.
			foreach(KeyValuePair<string,sbyte>dt in JiNengCao.dic)
			{
				if(dt.Value>0)
				{
					SetDC(dt.Value.ToString(),dt.Key);
				}
			}
		}
	}

	/** 设置达成提示 **/
	void SetDC(string count , string spriteName)
	{
		GameObject grid=transform.FindChild("DaCheng").FindChild("Grid").gameObject;
		GameObject par=grid.gameObject;

		//创建预设
		GameObject obj =Instantiate(this.obj)as GameObject;
		
		//设置预设的属性值
		//设置父物体
		obj.transform.parent=par.transform;
		
		//设置位置大小 
		obj.transform.localScale=Vector3.one;
		// Starts far away; the grid Reposition below moves it into place.
		obj.transform.localPosition=new Vector3(50000F,-50000F,0F);
		
		obj.transform.FindChild("Label").GetComponent<UILabel>().text=count;
		obj.GetComponent<UISprite>().width=60;
		obj.GetComponent<UISprite>().height=60;
		obj.transform.FindChild("Label").GetComponent<UILabel>().depth=53;
		obj.transform.FindChild("Label").GetComponent<UILabel>().fontSize=30;
		obj.transform.FindChild("Label").GetComponent<UILabel>().pivot=UIWidget.Pivot.Left;
		obj.transform.FindChild("Label").localPosition=new Vector3(30F,-8F,0F);
		obj.transform.GetComponent<UISprite>().spriteName=spriteName;
		obj.transform.GetComponent<UISprite>().depth=50;
		// Named from the child count after parenting, giving "01", "02" and so on, so alphabetic
		// sorting keeps creation order; a tenth icon, "010", would sort between "01" and "02".
		obj.name="0"+par.transform.childCount.ToString();



		if(obj.GetComponent<UISprite>().spriteName=="shuiJing_216")
		{
			obj.GetComponent<UISprite>().width=69;
			obj.GetComponent<UISprite>().height=60;
		}
		
		par.GetComponent<UIGrid>().sorting=UIGrid.Sorting.Alphabetic;
		par.GetComponent<UIGrid>().Reposition();
	}

	/** 设置移动 **/
	void SetMove()
	{
		time-=Time.deltaTime;
		if(time<=0)
		{
			// Lerp moves a fraction moveSpeed*deltaTime of the remaining gap each frame, e.g. 1 *
			// 0.02 covers 2%, so the target is only approached, which is why a 5-unit threshold is
			// used.
			m_transform.localPosition = Vector3.Lerp(m_transform.localPosition,target, moveSpeed*Time.deltaTime);
			
			if(Vector3.Distance(m_transform.localPosition,target)<=5F)
			{
				Transform grid=transform.FindChild("DaCheng").FindChild("Grid");
				int num=grid.childCount;
				// Goes backwards because SetFly reparents children out of the grid, which shrinks
				// childCount and shifts lower indices.
				for(int i=num-1;i>=0;i--)
				{
					SetFly(grid.GetChild(i).gameObject);
				}
				time=0.5F;
				moveSpeed=2F*moveSpeed;
				// Once the target is the exit point, the arrival check above no longer holds, so
				// the icons are sent only once.
				target=new Vector3(1254.34F,0,0F);
			}
			
			if(Vector3.Distance(m_transform.localPosition,new Vector3(1254.34F,0,0f))<=5F)
			{
				// Re-enables input colliders, then destroys the banner, which triggers OnDestroy.
				GameObject.Find("GameAdjust/JiNengChao").transform.FindChild("TiShi").GetComponent<BoxCollider>().enabled=true;
				GameObject.Find("GameAdjust/UI/zhanTing").GetComponent<BoxCollider>().enabled=true;
				Destroy(gameObject);

			}
		}
	}

	/** 设置飞行 **/
	void SetFly(GameObject obj)
	{
		string spriteName=obj.GetComponent<UISprite>().spriteName;

		GameObject par=GameObject.Find("UI").transform.FindChild("MuBiao").FindChild("MuBiaoNeiRong").gameObject;
		if(par==null)
			return;
		for(int i=0;i<par.transform.childCount;i++)
		{
			if(spriteName==par.transform.GetChild(i).GetComponent<UISprite>().spriteName)
			{
				// Each matching slot loses its BoxCollider; if several slots match, obj ends under
				// the last one and gets one FlyYSTS per match.
				Destroy(par.transform.GetChild(i).GetComponent<BoxCollider>());
				obj.transform.parent=par.transform.GetChild(i);
				obj.AddComponent("FlyYSTS");
			}
		}
	}

	/** 目标文字 **/
	void TargetWZ(string target)
	{
		// Mode "2" shows one of two labels depending on whether RankData.moFaShi is positive.
		if(target=="1")
		{
			targetWZ.text="分数:";
		}
		else if(target=="2")
		{
			if(RankData.moFaShi>0)
			{
				targetWZ.text="收集:";
			}
			else
			{
				targetWZ.text="消除:";
			}
		}
	}

}
