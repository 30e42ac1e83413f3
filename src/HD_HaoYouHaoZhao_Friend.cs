/*
 * Shows one friend row in the friend-invite list: three reward chests (bx1–bx3), a rebate button
 * (bx4) with a count label, an invitation label and a head icon. SetFriends copies the data from
 * another instance, caches the child objects through FindObj and then draws every part, so the
 * other methods that touch labels or bx4 need it to have run first. Chest visuals go through the
 * three BxState methods, each keyed by the digit at the end of the current sprite name.
 */
using UnityEngine;

public class HD_HaoYouHaoZhao_Friend : MonoBehaviour {
	/// <summary>
	/// The row data: friend id, head sprite name, display name, reward ids per chest, chest states
	/// and rebate count.
	/// </summary>
	public string fdId;
	public string fdHead;
	public string fdName;
	public int[] jlId;
	public int[] bxState;
	public int fl;

	/// <summary>
	/// Cached by FindObj; bx4 is the rebate button rather than a chest.
	/// </summary>
	GameObject bx1;
	GameObject bx2;
	GameObject bx3;
	GameObject bx4;

	/// <summary>
	/// zsLabel shows the rebate count and yqLabel the invitation text.
	/// </summary>
	UILabel zsLabel;
	UILabel yqLabel;

	/// <summary>
	/// The single head icon instance; it is created on bx1 only once.
	/// </summary>
	GameObject head;

	/// <summary>
	/// Fills the same fields that SetFriends copies from its argument.
	/// </summary>
	public HD_HaoYouHaoZhao_Friend(string fdId,string fdHead,string fdName,int[] jlId, int[] bxState, int fl){
		this.fdId = fdId;
		this.fdHead = fdHead;
		this.fdName = fdName;
		this.jlId = jlId;
		this.bxState = bxState;
		this.fl = fl;
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// bxState needs at least three entries, one per chest bx1–bx3.
	/// </summary>
	public void SetFriends(HD_HaoYouHaoZhao_Friend fd){
		fdId = fd.fdId;
		fdHead = fd.fdHead;
		fdName = fd.fdName;
		jlId = fd.jlId;
		bxState = fd.bxState;
		fl = fd.fl;

		// Must run before SetZS and the labels, because they use the cached references.
		FindObj();

		yqLabel.text = "邀请成功";
		transform.FindChild("shanchu").GetComponent<BoxCollider> ().enabled = true;
		SetZS(fl);
		// Applies each stored chest state in order, so bxState[0] drives bx1 and bxState[2] drives
		// bx3.
		for(int i = 0;i <3;i++){
			string name = "bx"+(i+1);
			GameObject o = transform.FindChild(name).gameObject;
			SatBxState(bxState[i],o);
		}
		// The head always sits on bx1; later calls keep the existing head and its old info.
		GameObject obj1 = transform.FindChild("bx1").gameObject;
		SetHeadPostionAndInfo (obj1, fdHead, fdName);
		
	}

	/// <summary>
	/// Plays the chest particle effect under the chest, then switches it to the opened, unclickable
	/// state.
	/// </summary>
	public void OpenBX(GameObject obj){
		GameObject ParticleObj =  Instantiate(Resources.Load("UI_prefab1/HuoDong/baoxiang_Tx")) as GameObject;
		ParticleObj.transform.parent = obj.transform;
		ParticleObj.transform.localScale = Vector3.one;
		ParticleObj.transform.localPosition = Vector3.zero;
		BxState3(obj);
	
	}
	/// <summary>
	/// A count of 0 greys out and disables the rebate button.
	/// </summary>
	public void LingQUFanLi(){
		SetZS(0);

	}

	public int  GetJlId(GameObject obj){
		//bx1
		string name = obj.gameObject.name.Substring (2,1);
		// Reads the single character at index 2, so "bx2" gives "2", which maps to index 1 and
		// returns jlId[1].
		int num = int.Parse(name) - 1;
		return jlId [num];
	
	}
	/// <summary>
	/// A positive count makes bx4 clickable and yellow; 0 or less makes it grey and disabled.
	/// </summary>
	public void SetZS(int num){
		zsLabel.text = num.ToString ();
		if (num > 0) {
			btState2();
		}else{
			btState1();
		}
	}

	/// <summary>
	/// 1 gives grey and clickable, 2 gives normal and clickable, 3 gives opened and disabled; any
	/// other value leaves the chest as it is.
	/// </summary>
	public void SatBxState(int Num,GameObject obj){
	
		switch (Num){
			case 1:
				BxState1(obj);
			break;
			case 2:
				BxState2(obj);
			break;
			case 3:
				BxState3(obj);
			break;

		}
	}

	/// <summary>
	/// Does nothing once a head exists, so the name and sprite are set only on first creation.
	/// </summary>
	public void SetHeadPostionAndInfo(GameObject obj,string hd,string name){
		if(head == null)
		{
			CreateHead(obj);
			head.GetComponent<HD_Head>().SetInfo(hd,name);
		
		}else{
			return;
		}
	}
	/// <summary>
	/// Gets the state of the bx.
	/// </summary>
	/// <returns>The bx state.</returns>
	/// <param name="obj">Object.</param>
	public int GetBxState(GameObject obj){
		// Takes the last character of the name, so both "bx3" and "ProPerty_bx3" give index 2;
		// only single-digit suffixes work.
		string name = obj.name;
		//ProPerty_bx1
		int num = int.Parse (name.Substring (name.Length - 1, 1)) - 1;

		return bxState [num];
	}



	/// <summary>
	/// Throws if any of these named children is missing from the row prefab.
	/// </summary>
	void FindObj(){
		bx1 = transform.FindChild ("bx1").gameObject;
		bx2 = transform.FindChild ("bx2").gameObject;
		bx3 = transform.FindChild ("bx3").gameObject;
		bx4 = transform.FindChild ("bx4").gameObject;

		zsLabel = transform.FindChild ("fanli").gameObject.GetComponent<UILabel> ();
		yqLabel = transform.FindChild ("LabelyaoQing").gameObject.GetComponent<UILabel>();
	
	
	}
	/// <summary>
	/// Keeps the last character of the current sprite name as the chest variant, e.g. "baoxiang2"
	/// becomes "baoxianghui2".
	/// </summary>
	public void BxState1(GameObject obj){
		string spName = obj.GetComponent<UISprite> ().spriteName;
		string num = spName.Substring (spName.Length - 1, 1);
		obj.GetComponent<UISprite> ().spriteName = "baoxianghui" + num;
		obj.GetComponent<BoxCollider>().enabled = true;
	}
	public void BxState2(GameObject obj){
		string spName = obj.GetComponent<UISprite> ().spriteName;
		string num = spName.Substring (spName.Length - 1, 1);
		obj.GetComponent<UISprite> ().spriteName = "baoxiang" + num;
		obj.GetComponent<BoxCollider>().enabled = true;

	}
	/// <summary>
	/// The opened state disables the collider, so an opened chest takes no further clicks.
	/// </summary>
	public void BxState3(GameObject obj){
		string spName = obj.GetComponent<UISprite> ().spriteName;
		string num = spName.Substring (spName.Length - 1, 1);
		obj.GetComponent<UISprite> ().spriteName = "baoxiangkaiqi" + num;
		obj.GetComponent<BoxCollider>().enabled = false;
	}

	public void OpenBxFX(GameObject obj){
		BxState3 (obj);
	}

	/// <summary>
	/// btState1 disables the rebate button and btState2 enables it, each also swapping the "di"
	/// background sprite.
	/// </summary>
	public void  btState1(){
		bx4.GetComponent<BoxCollider> ().enabled = false;
		bx4.transform.FindChild ("di").GetComponent<UISprite> ().spriteName = "anniu_hui";
	}
	public void btState2(){
		bx4.GetComponent<BoxCollider> ().enabled = true;
		bx4.transform.FindChild ("di").GetComponent<UISprite> ().spriteName = "anniu_huang";
	}

	/// <summary>
	/// Loads the head prefab and resets its local scale and position so it sits at the chest's
	/// origin.
	/// </summary>
	public void CreateHead(GameObject obj){
		if (head == null) {

			head = Instantiate (Resources.Load ("UI_prefab1/HuoDong/Head")) as GameObject;
			head.transform.parent = obj.transform;
			head.transform.localScale = Vector3.one;
			head.transform.localPosition = Vector3.zero;
		
		}
	}


}
