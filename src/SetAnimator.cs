/*
 * Builds the two-character result scene and plays its animations. Start takes two ids from
 * JieShuShuoMing.shiBairenWuTetrue, and SetPeoPle creates both Spine characters through
 * SpineChange, parenting each as child "man" under Animation/Man1 and Man2 at x −300 and 300.
 * setAction finds those "man" children to play attack, hit or idle states. setTalk attaches one
 * speech label to a side, and TalkPanel destroys it after the given time. Keys a and s call
 * setTalk from Update.
 */
using UnityEngine;
using System.Collections.Generic;

public class SetAnimator : MonoBehaviour {

	string man1;
	string man2;
	List<GameObject> manList;

	void Start () {
		// An id longer than four characters goes to Man1, so "3065a" with "3002" puts "3065a"
		// left.
		if(JieShuShuoMing.shiBairenWuTetrue[0].Length > 4){
			man1 = JieShuShuoMing.shiBairenWuTetrue[0];
			man2 = JieShuShuoMing.shiBairenWuTetrue[1];
		}else{
			man1 = JieShuShuoMing.shiBairenWuTetrue[1];
			man2 = JieShuShuoMing.shiBairenWuTetrue[0];
		}

		SetPeoPle(man1,man2);
		
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown("a")){
			setTalk(1,"asdasdasdasdasdasd",2.0f);
		}
		if(Input.GetKeyDown("s")){
			setTalk(2,"asdasdasdavzxcxzasdas",1.0f);
		}
	}

	/// <summary>
	/// stateNum 1 makes this side attack and puts the other side into state 2. Any other value only
	/// sets this side.
	/// </summary>
	public void setAction(int LeftOrRight,int stateNum){
		// Side 1 maps to "Man1" and 2 to "Man2"; the opposite side is Man2 only for 1, otherwise
		// Man1.
		string manName = "Man"+LeftOrRight.ToString();

		SkeletonAnimation sa = GameObject.Find(manName).transform.FindChild("man").GetComponent<SkeletonAnimation>();
		if(stateNum == 1){
			SetState(sa,1);

			string otherManName;
			if(LeftOrRight == 1){
				otherManName = "Man2";
			}else{
				otherManName = "Man1";
			}
			SkeletonAnimation sa2 = GameObject.Find(otherManName).transform.FindChild("man").GetComponent<SkeletonAnimation>();
			SetState(sa2,2);
		}else{
			SetState(sa,stateNum);

		}
	}
	/// <summary>
	/// Only one label lives at a time; each setTalk destroys the previous one first.
	/// </summary>
	private static GameObject tempTalkPanel = null;
	public static GameObject setTalk(int LeftOrRight,string content,float ftime){

		GameObject Man1 = GameObject.Find("Man1");
		GameObject Man2 = GameObject.Find("Man2");
		// Returns null without creating anything when either side is missing.
		if(Man1 == null || Man2 == null){
			return null;
		}

		if(tempTalkPanel != null)
			GameObject.Destroy(tempTalkPanel.gameObject);

		Object prefab1 = Resources.Load("UI_prefab1/JieSuDuiBai/Label");
		GameObject go = Object.Instantiate(prefab1) as GameObject;
		// First parented under GameAdjust/Animation, then moved under the speaking side below.
		go.transform.parent = GameObject.Find("GameAdjust").transform.FindChild("Animation").transform;
		tempTalkPanel = go;
		go.GetComponent<TalkPanel>().SetAliveTime(ftime);

		if(LeftOrRight == 1){
			// Side 1 turns the Talk child 180° about Y to face the other way; both sides share the
			// same local offset.
			go.transform.FindChild("Talk").transform.localEulerAngles = new Vector3(0.0f,-180.0f,0.0f);
			go.GetComponent<UILabel>().text = content;
			go.transform.parent = Man1.transform;
			go.transform.localScale =new Vector3(1.0f,1.0f,1.0f);
			go.transform.localPosition = new Vector3(-296f,198f,0.0f);
		}else{
			go.transform.FindChild("Talk").transform.localEulerAngles = Vector3.zero;
			go.GetComponent<UILabel>().text = content;
			go.transform.parent = Man2.transform;
			go.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			go.transform.localPosition = new Vector3(-296f,198f,0.0f);
		}

		return go;
	}
	
	 public void SetPeoPle(string man1Id,string man2Id){

		// Needs SpineChange on this object; the "rw_" prefix is what CreatePeoPle splits on.
		GameObject Man1 = this.gameObject.GetComponent<SpineChange>().CreatePeoPle("rw_"+man1Id);
		GameObject Man2 = this.gameObject.GetComponent<SpineChange>().CreatePeoPle("rw_"+man2Id);
		Man1.layer = 8;
		Man2.layer = 8;
		Man1.name = "rw_"+man1Id;
		Man2.name = "rw_"+man2Id;
		Man1.transform.parent = GameObject.Find("Animation").transform.FindChild("Man1");
		// The final name is "man", replacing the "rw_" name set above; setAction finds the
		// character by it.
		Man1.transform.name = "man";
		Man2.transform.parent = GameObject.Find("Animation").transform.FindChild("Man2");
		Man2.transform.name = "man";
		Man1.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		Man2.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		Man1.transform.parent.localPosition = new Vector3(-300,447,0);
		Man2.transform.parent.localPosition = new Vector3(300,447,0);
		Man1.transform.localPosition = Vector3.zero;
		Man2.transform.localPosition = Vector3.zero;
		Man1.transform.localRotation = Quaternion.identity;
		Man2.transform.localRotation = Quaternion.identity;

		}

	/// <summary>
	/// Uses track 1: state 1 plays "gongji01" once, state 2 loops "daiji01" then queues "shouji"
	/// after a 2 s delay, and other values loop "daiji01".
	/// </summary>
	void SetState(SkeletonAnimation sa,int stateNum){

		switch(stateNum){
		case 1:
			sa.state.SetAnimation(1,"gongji01",false);
			break;
		case 2:
			sa.state.SetAnimation(1,"daiji01",true);
			sa.state.AddAnimation(1,"shouji",false,2f);
			break;
		default:
			sa.state.SetAnimation(1,"daiji01",true);
			break;
		}
	}
}
