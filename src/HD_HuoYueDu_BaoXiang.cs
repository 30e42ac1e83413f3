/*
 * Shows one activity-point chest with its point threshold label, chest sprite and open button.
 * SetBaoXiangState copies data from another instance and picks one of three visual states;
 * OpenBaoXiang plays the open effect and records state "3".
 */
using UnityEngine;

public class HD_HuoYueDu_BaoXiang : MonoBehaviour {

	UISprite bxSprite; 
	UILabel bxLable;
	UISprite bxButton;

	public int baoXiangid;
	public string bxHYD;
	public string bxState;
	public string bxJlId;
	/// <summary>
	/// Fills the fields that SetBaoXiangState copies.
	/// </summary>
	public HD_HuoYueDu_BaoXiang(int baoXiangid,string bxHYD,string bxState,string bxJlId){
		this.baoXiangid = baoXiangid;
		this.bxHYD = bxHYD;
		this.bxState = bxState;
		this.bxJlId = bxJlId;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// FindObj comes first because the state methods use the cached sprite and label.
	/// </summary>
	public void SetBaoXiangState(HD_HuoYueDu_BaoXiang hb){
		FindObj ();
		baoXiangid = hb.baoXiangid;
		bxHYD = hb.bxHYD;
		bxState = hb.bxState;
		bxJlId = hb.bxJlId;
		bxLable.text = bxHYD.ToString();
		// Only "1", "2" and "3" change the visuals; other strings leave the current look.
		switch (bxState) {
			case "1":
				bxState1();
				break;
			case "2":
				bxState2();
				break;
			case "3":
				bxState3();
				break;
		}
	}


	/// <summary>
	/// After opening, the stored state is set to "3", the opened state the visuals show.
	/// </summary>
	public void OpenBaoXiang(){
		bxState2_3 ();
		bxState = "3";
	}

	/// <summary>
	/// Keeps the last character of the sprite name as the variant, e.g. "baoxiang3" becomes
	/// "baoxianghui3", and disables the button.
	/// </summary>
	void bxState1(){
		
		string spName = bxSprite.spriteName;
		string num = spName.Substring(spName.Length - 1,1);
		bxSprite.spriteName = "baoxianghui" + num;
		bxButton.spriteName = "weikaiqi";
		bxButton.transform.GetComponent<BoxCollider>().enabled = false;
	}

	/// <summary>
	/// Makes the chest look available and enables the button.
	/// </summary>
	void bxState2(){
		string spName = bxSprite.spriteName;
		string num = spName.Substring (spName.Length - 1, 1);
		bxSprite.spriteName = "baoxiang" + num;
		bxButton.spriteName = "kaiqi";
		bxButton.transform.GetComponent<BoxCollider>().enabled = true;
		
		
	}
	/// <summary>
	/// Also disables the chest sprite's own collider, so an opened chest neither opens nor shows a
	/// tip again.
	/// </summary>
	void bxState3(){
		
		string spName = bxSprite.spriteName;
		string num = spName.Substring (spName.Length - 1, 1);
		bxSprite.spriteName = "baoxiangkaiqi" + num;
		bxSprite.gameObject.GetComponent<BoxCollider> ().enabled = false;
		bxButton.spriteName = "yikaiqi";
		bxButton.transform.GetComponent<BoxCollider>().enabled = false;
		//打开宝箱
	}

	/// <summary>
	/// Adds the particle effect under this chest before switching to the opened look.
	/// </summary>
	void bxState2_3(){
		GameObject obj = Instantiate (Resources.Load ("UI_prefab1/HuoDong/baoxiang_Tx")) as GameObject;
		obj.transform.parent = transform;
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = Vector3.zero;
		bxState3();
	}


	/// <summary>
	/// The bxSprite check means the lookups happen only once.
	/// </summary>
	void FindObj(){
		if (bxSprite == null) {
			bxSprite = transform.FindChild ("BaoXiang").GetComponent<UISprite> ();
			bxLable = transform.FindChild ("HuoYueDu").GetComponent<UILabel> ();
			bxButton = transform.FindChild ("Button").GetComponent<UISprite> ();
		}
	}

}
