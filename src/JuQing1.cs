/*
 * OpenJuQIng activates the dialogue root, and CreatMan builds one hidden Spine character per
 * distinct speaker in KaiShiShuoMing.renWuTetrue. SetDuiHua then shows entry 0. Each ShowTalk
 * click either completes the running typewriter or shows the next line through SetDuiHua. After
 * the last line, the shared lists are cleared and the scene switches through GuoDu.SetScenes.
 * mans, talk, typewriter and talkPanel are static and shared by every instance, so OpenJuQIng must
 * run before ShowTalk or ExitTalk use them.
 */
using UnityEngine;
using System.Collections.Generic;

public class JuQing1 : MonoBehaviour {

	public static Dictionary<string,GameObject> mans;

	public static UILabel talk;
	static TypewriterEffect typewriter;


	/// <summary>
	/// Starts at 1 because OpenJuQIng has already shown entry 0; it is the index of the next line
	/// to show.
	/// </summary>
	int talkNum=1;
	int loadNum=0;
	int sc;

	static Transform talkPanel;


	static Dictionary<string,int> bv;//判定 某个人说话没有

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}


	//点击下一句 显示
	public void ShowTalk()
	{
		if(typewriter==null)
		{
			typewriter = GameObject.Find("GameAdjust").transform.FindChild("JuQIng").transform.FindChild("Panel_Juqing_new").transform.FindChild("Juqing").FindChild("Animations").FindChild("Talk").GetComponent<TypewriterEffect>();
		}


		//如果正在输出文字 点击一下 直接结束
		if(typewriter.isActive)
		{

			talk.transform.GetComponent<TypewriterEffect>().Finish();
			return;
		}


		//不是最后一句话
		if(talkNum<KaiShiShuoMing.renWuTetrue.Count)
		{
			string neiRong=KaiShiShuoMing.neiRong[talkNum].ToString();
			string name=KaiShiShuoMing.renWuTetrue[talkNum];

			SetDuiHua(name,neiRong);


			talkNum++;


		}
		else
		{
			KaiShiShuoMing.neiRong.Clear();
			KaiShiShuoMing.renWuTetrue.Clear();
			talkNum = 1;
			loadNum = 0;

			GuoDu.SetScenes("UI_ZhanqianZhunbei");
		}
	}
	
	//创建人物
	public static void CreatMan()
	{
		talk = GameObject.Find("GameAdjust").transform.FindChild("JuQIng").transform.FindChild("Panel_Juqing_new").transform.FindChild("Juqing").FindChild("Animations").FindChild("Talk").GetComponent<UILabel>();
		typewriter = GameObject.Find("GameAdjust").transform.FindChild("JuQIng").transform.FindChild("Panel_Juqing_new").transform.FindChild("Juqing").FindChild("Animations").FindChild("Talk").GetComponent<TypewriterEffect>();

		// A fresh dictionary each call; characters from an earlier call are not destroyed here.
		mans = new Dictionary<string,GameObject>();

		//循环 说话人的数量
		for(int i=0;i<KaiShiShuoMing.renWuTetrue.Count;i++)
		{
			//判定是否已经创建这个人了
			if(mans.ContainsKey(KaiShiShuoMing.renWuTetrue[i]))
			{
				continue;
			}

			//拼凑人物预设名字
			string n = "rw_"+KaiShiShuoMing.renWuTetrue[i].ToString();
			// Recovers the speaker name, e.g. "3065a" gives n "rw_3065a" and str "3065a"; a name
			// containing '_' keeps only its part before the first '_'.
			string str=n.Split('_')[1];
			//判定人物性别
			string sex=Query(str);
			//创建人物
			GameObject g = Instantiate(Resources.Load("UI_prefab1/NewPeoPle/"+sex))as GameObject;
			// The prefab is chosen by sex, and the speaker's own look comes from the Spine skin
			// named n.
			g.GetComponent<SkeletonAnimation>().skeleton.SetSkin(n);


			switch(n)
			{
			case "rw_3065a":
			case "rw_3065b":
			case "rw_3065c":
				g.GetComponent<SkeletonAnimation>().state.SetAnimation(1,"daiji00",true);
				break;
			}

			//判定父物体
			if(KaiShiShuoMing.renWuTetrue[i].ToString().Length>4)
			{
				g.transform.parent = GameObject.Find("GameAdjust/JuQIng/Panel_Juqing_new/Juqing/Animations/man1").transform;
			}
			else
			{
				g.transform.parent = GameObject.Find("GameAdjust/JuQIng/Panel_Juqing_new/Juqing/Animations/man2").transform;
			}
			

			g.transform.localScale = Vector3.one;
			g.transform.localPosition = Vector3.zero;
			g.transform.localRotation = Quaternion.identity;
			g.transform.localScale=new Vector3(1F,1F,1F);


			//初始状态下 不显示
			g.SetActive(false);
			//添加到字典中
			mans.Add(KaiShiShuoMing.renWuTetrue[i].ToString(),g);
		}
	}
	
	//退出剧情
	public  void TiaoGuo()
	{
		KaiShiShuoMing.neiRong.Clear();
		KaiShiShuoMing.renWuTetrue.Clear();
		talkNum = 1;
		loadNum = 0;

		GuoDu.SetScenes("UI_ZhanqianZhunbei");
	}


	//退出剧情
	public  void ExitTalk()
	{
		KaiShiShuoMing.neiRong.Clear();
		KaiShiShuoMing.renWuTetrue.Clear();
		talkNum = 1;
		loadNum = 0;
		//清楚人物
		foreach(string k in mans.Keys)
		{
			// Only the GameObjects are destroyed; the static dictionary keeps its entries until
			// the next CreatMan replaces it.
			Destroy(mans[k.ToString()]);
		}
		GameObject.Find("JuQIng").gameObject.SetActive(false);
	}


	/** 打开剧情 **/
	public static void OpenJuQIng()
	{
		GameObject.Find("GameAdjust").transform.FindChild("JuQIng").gameObject.SetActive(true);
		CreatMan();

		// Requires at least one entry in both shared lists.
		SetDuiHua(KaiShiShuoMing.renWuTetrue[0],KaiShiShuoMing.neiRong[0]);
	}


	/** 设置一句对话的内容 **/
	static void SetDuiHua(string name,string nr)
	{
		// Hides every character, then shows only the speaker; name must be a key built by CreatMan
		// from the same list.
		foreach(string k in mans.Keys)
		{
			mans[k].SetActive(false);
		}
		mans[name].SetActive(true);
		talk.text=nr;
		// Restarts the typewriter so the new text is revealed from its first character.
		typewriter.ResetToBeginning();

		// The speech panel follows the speaker's slot name.
		setTalkPanel(mans[name].transform.parent.name);
	}



	/** 设置位置 **/
	static void setTalkPanel(string name)
	{

		if(talkPanel==null)
		{
			talkPanel = GameObject.Find("GameAdjust").transform.FindChild("JuQIng").FindChild("Panel_Juqing_new").FindChild("Juqing").FindChild("Animations").FindChild("Talk");
		}
		if(name == "man1")
		{
			// man1 puts the panel at x 115, any other slot at x -115, both at y -746.
			talkPanel.localPosition = new Vector3(115F,-746F,0F);
		}
		else
		{
			talkPanel.localPosition = new Vector3(-115F,-746F,0F);
		}
	}





	/// <summary>
	/// Checks Nan, then Nv, then NvX, and the first match wins; when the name is in none of them,
	/// it returns the text "null", which then becomes the prefab name.
	/// </summary>
	static string Query(string man)
	{
		for(int i =0;i<SpineChange.Nan.Length;i++)
		{
			if(man==SpineChange.Nan[i].ToString())
			{
				return "Nan";
			}
		}

		
		for(int j =0;j<SpineChange.Nv.Length;j++)
		{
			if(man==SpineChange.Nv[j].ToString())
			{
				return "Nv";
			}
		}
		
		for(int k =0;k<SpineChange.NvX.Length;k++)
		{
			if(man==SpineChange.NvX[k].ToString())
			{
				return "NvX";
			}
		}
		return "null";
	}



}
