/*
 * Controls the friend-invite panel: it rebuilds the friend grid from a list, pads it with empty
 * slots, routes chest and rebate clicks to the clicked row, and manages a shared reward tip.
 * Removed rows go through LateDelete, which takes them out of the grid at once so the counts and
 * layout used right after stay correct.
 */
using UnityEngine;
using System.Collections.Generic;

public class HD_HaoYouHaoZhao_Main : MonoBehaviour {

	public GameObject gd;
	RaycastHit hit;

	/// <summary>
	/// Zero-scaled holder that removed objects are moved under until Destroy takes effect.
	/// </summary>
	GameObject deleteObj;

	/// <summary>
	/// The one tip instance, created on first show and cleared on hide.
	/// </summary>
	public HD_Tip tp;

	// Use this for initialization
	void Start () {
		// The grid is found here, so CreateFriends and the other grid calls need Start to have run
		// first.
		gd = transform.FindChild ("LieBiao/Scroll View/Grid").gameObject;
		ShowPlayerId (User.publicId + "");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Creates the friends.
	/// </summary>
	/// <param name="list">List.</param>
	public void CreateFriends(List<HD_HaoYouHaoZhao_Friend> list){
		
		//delete
		while (gd.transform.childCount > 0) {
			
			// LateDelete moves the child out of the grid, so childCount falls and the loop ends;
			// Destroy on its own is deferred and would leave the child in place.
			LateDelete(gd.transform.GetChild(0).gameObject);
		}
		
		for (int i = 0; i< list.Count; i++) {
			GameObject obj = CreateFriend();
			obj.GetComponent<HD_HaoYouHaoZhao_Friend>().SetFriends(list[i]);
			// Index-based names such as "000" and "001" keep the list order when the grid sorts by
			// name.
			obj.name = i.ToString().PadLeft(3,'0');
		}
		
		//添加多余的格子 
		int addGeZi = 10 - list.Count;
		// Pads the grid to 10 rows with "100" placeholders; a list of 10 or more adds none.
		for(int i = 0;i <addGeZi;i ++){
			GameObject obj = CreateFriend();
			obj.name = 100.ToString();
		}
		gd.GetComponent<HD_HaoYouHaoZhao_Grid>().Reposition ();
		// After one second the grid is toggled off and on.
		Invoke ("LateShow", 1);
	}	

	void LateShow(){
		gd.gameObject.SetActive (false);
		gd.gameObject.SetActive (true);
	}
	/// <summary>
	/// Creates the friend.
	/// </summary>
	/// <returns>The friend.</returns>
	public GameObject CreateFriend(){
		// New rows are named "100", so unfilled rows sort after the real ones.
		GameObject obj =  Instantiate (Resources.Load ("UI_prefab1/HuoDong/HD_YaoQingHaoYou")) as GameObject;
		obj.transform.parent = gd.transform;
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = Vector3.zero;
		obj.gameObject.name = 100.ToString ();
		return obj;
	}
	/// <summary>
	/// The clicked chest's parent must be the row holding HD_HaoYouHaoZhao_Friend.
	/// </summary>
	public void OpenBX(GameObject obj){
		obj.transform.parent.GetComponent<HD_HaoYouHaoZhao_Friend> ().OpenBX (obj);
	}

	/// <summary>
	/// Sets the row's rebate count to 0, which greys out the rebate button.
	/// </summary>
	public void LqFanLi(GameObject obj){
		obj.transform.parent.GetComponent<HD_HaoYouHaoZhao_Friend> ().SetZS (0);
	}
	/// <summary>
	/// Lings the qu jl.
	/// </summary>
	/// <param name="obj">Object.</param>
	public void LingQuJl(GameObject obj){
		//ProPerty_bx1
		switch (obj.name.Substring (2)) {
		// Uses the text after the first two characters: "bx1" to "bx3" open a chest, "bx4" claims
		// the rebate, and any other name does nothing.
		case "1":
			OpenBX(obj);
			break;
		case "2":
			OpenBX(obj);
			break;
		case "3":
			OpenBX(obj);
			break;
		case "4":
			LqFanLi(obj);
			break;

		}


	}



	/// <summary>
	/// Adds a placeholder first, then removes the clicked row's parent, so the row count stays the
	/// same before the grid is re-sorted.
	/// </summary>
	public void DeleteFriend(GameObject obj){
		CreateFriend ();

		LateDelete (obj.transform.parent.gameObject);
		gd.GetComponent<HD_HaoYouHaoZhao_Grid> ().Reposition ();
	}
	/// <summary>
	/// Lates the delete.
	/// </summary>
	/// <param name="obj">Object.</param>
	public void LateDelete(GameObject obj){
		// The holder sits under "GameAdjust" at zero scale, so a moved object is hidden until it
		// is destroyed.
		if (deleteObj == null) {
			deleteObj = new GameObject ();
			deleteObj.transform.parent = GameObject.Find ("GameAdjust").transform;
			deleteObj.transform.localScale = Vector3.zero;
		}
		obj.transform.parent = deleteObj.transform;
		Destroy (obj);
	}

	/// <summary>
	/// Sets the yz button state.
	/// </summary>
	/// <param name="num">Number.</param>
	public void SetYzButtonState(int num){
		GameObject obj = transform.FindChild ("HaoYouYingZhao").gameObject;
		// 1 disables the button and greys it, 2 enables it and makes it yellow; other values
		// change nothing.
		switch (num) {
			case 1:
					obj.GetComponent<BoxCollider>().enabled = false;
					obj.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "anniu_hui";
				break;
			case 2:
					obj.GetComponent<BoxCollider>().enabled = true;
					obj.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "anniu_huang";
				break;
		}
	
	}

	public void SetTipShow(bool isShow,GameObject obj,string jlId,Dictionary<string,List<User.haoyouzu>> dic){
		if (isShow) {
			// The tip stays parented to the object it was first created under; later calls only
			// reactivate it and reload its reward.
			if (tp == null) {
				
				GameObject tpOBJ = Instantiate(Resources.Load("UI_prefab1/HuoDong/HD_Tip_Panel")) as GameObject;
				tpOBJ.SetActive(true);
				tpOBJ.transform.parent = obj.transform;
				tpOBJ.transform.localScale = Vector3.one;
				tpOBJ.transform.localPosition = Vector3.zero;
				tp = tpOBJ.GetComponent<HD_Tip>();
			}
			tp.gameObject.SetActive(true);
			tp.ReadJl(obj,jlId,dic);
		}else{
			Destroy(tp.gameObject);
			tp = null;
			}
	}

	/// <summary>
	/// Shows the player identifier.
	/// 玩家ID
	/// </summary>
	public void ShowPlayerId(string text){
		// Prefixes the id with a fixed label.
		transform.FindChild ("UserId").GetComponent<UILabel> ().text = "玩家 ID:" + text.ToString ();
	}


}
