/*
 * Caches the seven activity panels under this object and publishes itself as the static me in
 * Awake, so both are ready before any Start runs; Start then clears HuoDongIndex.clickBX and
 * requests rank data from the GameData on the object named Camera.
 */
using UnityEngine;

public class ButtonAll : MonoBehaviour {
	public static ButtonAll me;
	public HD_FenXiang_Main button1;
	public HD_DaZhuanPan_Main button2;
	public HD_HuoYueDu_Main button3;
	public Denglujiangli button4;
	public HD_QianDao_Main button5;
	public HD_CDKey_Main button6;
	public HD_HaoYouHaoZhao_Main button7;
	
	void Awake ()
	{
		me = this;
		// A missing path makes FindChild return null and the .gameObject access throw, which
		// leaves the later buttons unassigned.
		button1 = transform.FindChild("Button1/leirong/FenXiang").gameObject.GetComponent <HD_FenXiang_Main>() ;
		button2 = transform.FindChild("Button2/leirong/dazhuanpan").gameObject.GetComponent <HD_DaZhuanPan_Main>() ;
		button3 = transform.FindChild("Button3/leirong/HuoYueDu").gameObject.GetComponent <HD_HuoYueDu_Main>() ;
		button4 = transform.FindChild("Button4/leirong/DengLuJiangLi").gameObject.GetComponent <Denglujiangli>() ;
		button5 = transform.FindChild("Button5/leirong/QianDao").gameObject.GetComponent <HD_QianDao_Main>() ;
		button6 = transform.FindChild("Button6/leirong/CDKey").gameObject.GetComponent <HD_CDKey_Main>() ;
		button7 = transform.FindChild("Button7/leirong/ZhaoHuan").gameObject.GetComponent <HD_HaoYouHaoZhao_Main>() ;
	}

	// Use this for initialization
	void Start () {
		
		HuoDongIndex.clickBX = null;
		GameObject.Find("Camera").GetComponent<GameData> ().GetRankData(GameData.HD_box,GameData.HD_hyd_row);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
