using UnityEngine;
using System.Collections.Generic;

public class HD_HuoYueDu_Main : MonoBehaviour {

	public GameObject clickBox;
	Object nrObj;
	Transform nrParent;
	Transform deleteParent;
	// Use this for initialization
	void Start () {
		GameObject.Find ("Camera").GetComponent<GameData> ().GetRankData (GameData.HD_hyd, GameData.HD_hyd_row);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Sets the huo yue du.
	/// </summary>
	/// <param name="num">Number.</param>
	public void SetHuoYueDu(int num){
		transform.FindChild ("HuoYueDu").GetComponent<UILabel> ().text = num.ToString ();
	}
	
	/// <summary>
	/// Sets the bao xiang.
	///设置宝箱数据 
	/// </summary>
	/// <param name="list">List.</param>
	public void SetBaoXiang(List<HD_HuoYueDu_BaoXiang> list){
		// Chest children are named bx0, bx1, ..., matching list order; extra list entries throw.
		Transform bxParent = transform.FindChild ("baoxiang");
		for (int i = 0; i < list.Count; i++) {
			string bx = "bx" + i;
			bxParent.FindChild(bx).GetComponent<HD_HuoYueDu_BaoXiang>().SetBaoXiangState(list[i]);

		}
	}

	/// <summary>
	/// Opens the bao xiang_.
	///策划用 打开宝箱<指引>
	/// </summary>
	/// <param name="Obj">Object.</param>
	public void OPenBaoXiang_1(GameObject Obj){
		//bx1
		GameObject obj = Obj.transform.parent.gameObject;
		//设置状态
		obj.GetComponent<HD_HuoYueDu_BaoXiang>().OpenBaoXiang();
	}
	/// <summary>
	/// Opens the bao xiang_2.
	/// 监听用打开宝箱
	/// </summary>
	public void OPenBaoXiang_2(){
		//bx1
		GameObject obj = clickBox.transform.parent.gameObject;
		//设置状态
		obj.GetComponent<HD_HuoYueDu_BaoXiang>().OpenBaoXiang();
	}

	/// <summary>
	///设置内容
	///
	/// </summary>
	/// <param name="nrList">Nr list.</param>
	public void SetHYNR(List<HD_HuoYueDu_NeiRong> nrList){
		if (nrParent == null) {
			nrParent = transform.FindChild("HuoYueNeiRong/LieBiao/Scroll View/Grid").transform;
		}
		while (nrParent.transform.childCount > 0) {
			deleteObj(nrParent.transform.GetChild(0).gameObject);
		}


		for (int i = 0; i < nrList.Count; i++) {
			GameObject go = CreateHYNR();
			go.GetComponent<HD_HuoYueDu_NeiRong>().SetNrState(nrList[i]);
		}
		// Finished tasks are renamed "100" so they sort after padded ids like "007".
		nrParent.GetComponent<UIGrid> ().sorting = UIGrid.Sorting.Alphabetic;
		nrParent.GetComponent<UIGrid> ().Reposition ();
		nrParent.transform.parent.GetComponent<UIScrollView> ().ResetPosition ();
		Invoke ("LateShow", 1);
	}





	void LateShow(){
		nrParent.gameObject.SetActive (false);
		nrParent.gameObject.SetActive (true);
	}

	/// <summary>
	/// Creates the HYNR.
	/// </summary>
	/// <returns>The HYNR.</returns>
	GameObject CreateHYNR(){
		if (nrObj == null) {
			nrObj = Resources.Load("UI_prefab1/HuoDong/HD_NR");
		}
		if (nrParent == null) {
			nrParent = transform.FindChild("HuoYueNeiRong/LieBiao/Scroll View/Grid").transform;
		}
		GameObject obj = Instantiate (nrObj)as GameObject;
		obj.transform.parent = nrParent.transform;
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = Vector3.zero;
		return obj;
	}
	/// <summary>
	/// Deletes the object.
	/// </summary>
	/// <param name="obj">Object.</param>
	void deleteObj(GameObject obj){
		if (deleteParent == null) {
			GameObject deleteObj = new GameObject();
			deleteParent = deleteObj.transform;
		}
		obj.transform.parent = transform;
		obj.transform.localScale = Vector3.zero;
		obj.transform.parent = deleteParent;
		Destroy(obj);
	}
	}
