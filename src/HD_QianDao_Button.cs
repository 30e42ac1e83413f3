/*
 * Routes clicks in the sign-in panel by object name: milestone day buttons show a reward tip, and
 * the two action buttons send a sign-in request.
 */
using UnityEngine;

public class HD_QianDao_Button : MonoBehaviour {
	ButtonAll ba;

	// Use this for initialization
	void Start () {
		ba = GameObject.Find("GameAdjust").transform.FindChild("huoDong/button").GetComponent<ButtonAll>();

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// ba is looked up again if OnClick runs before Start.
	/// </summary>
	void OnClick(){
		if (ba == null) {
			ba = GameObject.Find("GameAdjust").transform.FindChild("huoDong/button").GetComponent<ButtonAll>();
		}
		string name = gameObject.name;
		// Days "5", "10", "20" and "28" map to reward ids "11" to "14".
		switch (name) {
				case "5":
					ba.button7.SetTipShow(true, gameObject, "11",User.boxAll );
					break;
				case "10":
					ba.button7.SetTipShow(true, gameObject, "12", User.boxAll);
					break;
				case "20":
					ba.button7.SetTipShow(true, gameObject, "13", User.boxAll);
					break;
				case "28":
					ba.button7.SetTipShow(true, gameObject,"14", User.boxAll);
					break;
				// set40 gets 1 for a normal sign-in and 2 for a make-up sign-in.
				case "qiandao":
					huoDongOnClick.net.set40(User.id, 1);
					
					break;
				case "buqian":
					huoDongOnClick.net.set40(User.id, 2);
					break;
		}
	}
}
