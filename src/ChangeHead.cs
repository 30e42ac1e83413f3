/*
 * Drives the head-picture chooser. Start caches the change button, the chooser panel and its Table
 * under "RenWuXinXI". OnClick opens the panel at this object's "Sprite" through
 * SetAnimation.SetTrue and then runs CheckHead, which marks each table entry showing the head
 * currently in use with a cloned "xuanzhong" sprite. ChangePosition moves the change button onto
 * the same "Sprite".
 */
using UnityEngine;
using LitJson;
public class ChangeHead : MonoBehaviour 
{
	GameObject rightFlag;
	Transform changeButton;
	Transform tb;
	Transform topKuang;
	GameObject topKuangParent;
	void Start()
	{
		// Each FindChild chain throws NullReferenceException if any named child along it is
		// missing.
		changeButton = GameObject.Find ("RenWuXinXI").transform.FindChild ("Panel_Renwuxinxi_new").FindChild ("Renwuxinxi").FindChild ("Touxiang_Use").FindChild ("genghuantouxiang_Button");
		if (topKuang == null)
		{
			topKuang = GameObject.Find("RenWuXinXI").transform.FindChild("Panel_genghuantouxiang_new").FindChild("genghuantouxiang");
		}
		if (topKuangParent == null)
		{
			topKuangParent = GameObject.Find("RenWuXinXI").transform.FindChild("Panel_genghuantouxiang_new").gameObject;
		}
		tb = GameObject.Find ("RenWuXinXI").transform.FindChild ("Panel_genghuantouxiang_new").FindChild ("genghuantouxiang").FindChild ("Table");
		// The panel is active only while it is moved to this object's Sprite position, and stays
		// hidden until OnClick opens it.
		topKuangParent.SetActive (true);
		topKuangParent.transform.position = gameObject.transform.FindChild ("Sprite").position;
		topKuangParent.SetActive (false);
	}

	void Update () {
	
	}
	public void ChangePosition()
	{
		changeButton.position = gameObject.transform.FindChild ("Sprite").position;
	}
	public void CheckHead()
	{
		string currHead = GameObject.Find ("Touxiang_Use").transform.FindChild ("touXiang").GetComponent<UISprite> ().spriteName;
		// Only the marker from the previous call is destroyed; if several rows match, rightFlag
		// keeps the last clone created.
		if (rightFlag != null) {
			Destroy (rightFlag);
			rightFlag = null;
		}
		for (int i = 0; i < tb.childCount; i++) {
			if (tb.GetChild (i).FindChild ("Sprite").GetComponent<UISprite> ().spriteName == currHead) {
				// The clone keeps the row sprite's components, is parented to that sprite and is
				// then resized to 50 x 40 at local position (53, -59).
				GameObject obj = Instantiate (tb.GetChild (i).FindChild ("Sprite").gameObject)as GameObject;
				obj.transform.parent = tb.GetChild(i).FindChild ("Sprite");
				obj.GetComponent<UISprite> ().spriteName = "xuanzhong";
				obj.transform.localPosition = Vector3.zero;
				obj.transform.localScale = Vector3.one;
				obj.GetComponent<UISprite>().width=50;
				obj.GetComponent<UISprite>().height=40;
				obj.transform.localPosition = new Vector3(53,-59,0);
				obj.name = "xuanzhong";
				rightFlag =obj;
			}
		}
	}
	void OnClick()
	{
		topKuang = GameObject.Find("RenWuXinXI").transform.FindChild("Panel_genghuantouxiang_new").FindChild("genghuantouxiang");
		topKuang.parent.GetComponent<SetAnimation>().SetTrue();
		topKuangParent.transform.position = gameObject.transform.FindChild ("Sprite").position;
		CheckHead ();
	}
}
