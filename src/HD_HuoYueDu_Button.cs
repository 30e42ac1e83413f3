/*
 * Handles clicks on an activity chest or its open button, telling them apart by object name.
 */
using UnityEngine;

public class HD_HuoYueDu_Button : MonoBehaviour {
	ButtonAll ba;
	private int[] jlId = new int[]{1,2,3,4,5};
	// Use this for initialization
	void Start () {

		ba = GameObject.Find("GameAdjust").transform.FindChild("huoDong/button").GetComponent<ButtonAll>();

	}

	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// ba is looked up again here in case OnClick runs before Start.
	/// </summary>
	void OnClick(){
		if (ba == null) {
			ba = GameObject.Find("GameAdjust").transform.FindChild("huoDong/button").GetComponent<ButtonAll>();
		}
		string name = gameObject.name;
		// "BaoXiang" shows the reward tip; "Button" sends the open request and stores the clicked
		// button in ba.button3.clickBox.
		switch (name) {
			case "BaoXiang":
						int JL = GetHuoDuJlId ();
						ba.button7.SetTipShow (true, gameObject, JL+"", User.boxAll);
					break;

			case "Button":
						int jl = GetHuoDuJlId ();
						// The chest id comes from the parent HD_HuoYueDu_BaoXiang.
						huoDongOnClick.net.set35 (User.id, gameObject.transform.parent.GetComponent<HD_HuoYueDu_BaoXiang> ().baoXiangid, 0);
						ba.button3.clickBox = gameObject;				
				break;
		}



	}
	/// <summary>
	/// Gets the property_bx1 identifier.
	/// </summary>
	/// <returns>The property identifier.</returns>
	int GetHuoDuJlId(){
		//Property_bx1 

		string parentName = transform.parent.gameObject.name;
		// No offset is subtracted: parent "bx2" gives "2" and returns jlId[2] = 3, so valid
		// parents are bx0 to bx4.
		int boxIndex = int.Parse (parentName.Substring (2));//1
		return jlId [boxIndex];
	}







}
