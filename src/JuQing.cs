/*
 * On the first Update this copies the shared speaker and line lists from KaiShiShuoMing, places up
 * to two character prefabs and shows the first line. ExitJuqing then empties those shared lists,
 * removes the placed characters and hides the dialogue root. loadNum is the one-shot guard between
 * the two, and Start must have found the Talk label before Update writes to it.
 */
using UnityEngine;
using System.Collections.Generic;

public class JuQing : MonoBehaviour {


	GameObject[] Mans;

	UILabel talk;

	public List<string> lsName;
	public List<string> lsTalk;

	int talkNum=1;
	/// <summary>
	/// 0 means the next Update loads the dialogue; ExitJuqing sets it back to 0 so a later reopen
	/// loads again.
	/// </summary>
	int loadNum=0;
	// Use this for initialization
	void Start () {
		talk = transform.FindChild("Juqing").FindChild("Animations").FindChild("Talk").GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		if(loadNum==0)
		{
			// These fields hold the same list objects as KaiShiShuoMing, so the Clear calls in
			// ExitJuqing also empty them.
			lsName = KaiShiShuoMing.renWuTetrue;
			lsTalk = KaiShiShuoMing.neiRong;
			CreatMan();
			loadNum++;

			// Needs at least one entry in both lists; CreatMan also reads lsName2[0].
			talk.text = lsTalk[0];
		}
	}


	//创建人物
	public void CreatMan()
	{
		List<string> lsName2 = lsName;
		Mans = new GameObject[2];
		string[] name2 = new string[2];
		name2[0] = lsName2[0].ToString();
		// name2[1] takes the first speaker who differs from the first one. With only one speaker
		// it stays null, and only man1 gets a character.
		for(int i=0;i<lsName2.Count;i++)
		{
			if(lsName2[i].ToString() != name2[0])
			{
				name2[1] = lsName2[i].ToString();
				break;
			}
		}

		for(int i=0;i<Mans.Length&&name2[i]!=null;i++)
		{
			// Slot i gets prefab "UI_prefab1/PeoPle/rw_<name>" under man1 or man2 in the same
			// order.
			string n = "rw_"+name2[i].ToString();
			GameObject g = Instantiate(Resources.Load("UI_prefab1/PeoPle/"+n))as GameObject;
			g.transform.parent = GameObject.Find("GameAdjust/JuQIng/Panel_Juqing_new/Juqing/Animations/man"+(i+1).ToString()).transform;
			g.transform.localScale = Vector3.one;
			g.transform.localPosition = Vector3.zero;
			g.transform.localRotation = Quaternion.identity;
			// This scale of 70,70,1 replaces the Vector3.one set three lines above.
			g.transform.localScale = new Vector3(70F,70F,1F);
			Mans[i]=g;
			Mans[i].name=name2[i];
		}
	}

	//退出剧情
	public void ExitJuqing()
	{
		KaiShiShuoMing.neiRong.Clear();
		KaiShiShuoMing.renWuTetrue.Clear();
		talkNum = 1;
		loadNum = 0;

		// man1 is destroyed without a check because CreatMan always fills it; man2 is checked
		// since it stays empty with one speaker.
		Destroy(GameObject.Find("GameAdjust/JuQIng/Panel_Juqing_new/Juqing/Animations/man1").transform.GetChild(0).gameObject);
		Transform man2 = GameObject.Find("GameAdjust/JuQIng/Panel_Juqing_new/Juqing/Animations/man2").transform;
		if(man2.childCount>0) Destroy(man2.GetChild(0).gameObject);
		GameObject.Find("JuQIng").gameObject.SetActive(false);
	}

}
