/*
 * Shows a skill's name, obtained status, description and icon in four widgets that Start finds by
 * global object name. ChangeJiNeng must run after Start, since the fields are null until then.
 */
using UnityEngine;

public class JiangLiXiangQing : MonoBehaviour {
	private UILabel jinengmingcheng;
	private UILabel shifouhuode;
	private UILabel jinengshuoming;
	private UISprite jinengtubiao;
	
		// Use this for initialization
	void Start () {
			jinengmingcheng = GameObject.Find("jinengmingcheng").GetComponent<UILabel>();
			shifouhuode = GameObject.Find("shifouhuode").GetComponent<UILabel>();
			jinengshuoming = GameObject.Find("jinengshuoming").GetComponent<UILabel>();
			jinengtubiao = GameObject.Find("jinengtubiao").GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () {
			
	}

		 
	public void  ChangeJiNeng(string skillName,string obtained,string description,string icon)
	{
				jinengmingcheng.text = skillName;
				shifouhuode.text = obtained;
				jinengshuoming.text = description;
				jinengtubiao.spriteName = icon;
	}
}
