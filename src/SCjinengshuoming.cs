using UnityEngine;

public class SCjinengshuoming : MonoBehaviour {
	private UISprite m_tubiao;private UILabel m_mingcheng;private UILabel m_shuliang;
	private UILabel m_jinbi;private UILabel m_zhekoujia;private UILabel m_jinengxinxi;

	void Start () {
		m_tubiao = GameObject.Find("jinengtubiao").GetComponent<UISprite>();
		m_mingcheng = GameObject.Find("mingcheng").GetComponent<UILabel>();
		m_shuliang = GameObject.Find("shuliang").GetComponent<UILabel>();
		m_jinengxinxi = GameObject.Find("jinengxinxi").GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// If setting the sprite throws, for example when called before Start, the labels are looked up
	/// again by name. Sprites ji33 and ji34 show fixed text instead of description.
	/// </summary>
	public void ChangeShuoming(string spriteName,string itemName,string count,string price,string discount,string description)
	{
		try
		{
			m_tubiao.spriteName = spriteName;
		}catch(System.Exception)
		{
			m_tubiao = GameObject.Find("jinengtubiao").GetComponent<UISprite>();
			m_mingcheng = GameObject.Find("mingcheng").GetComponent<UILabel>();
			m_shuliang = GameObject.Find("shuliang").GetComponent<UILabel>();
			m_jinengxinxi = GameObject.Find("jinengxinxi").GetComponent<UILabel>();		
		}
		m_tubiao.spriteName = spriteName;
		m_mingcheng.text = itemName;
		m_shuliang.text = count;
		if(spriteName == "ji33")
			m_jinengxinxi.text = "一次性获得1000元素币";
		else if(spriteName == "ji34")
			m_jinengxinxi.text = "一次性获得10000元素币";
		else
			m_jinengxinxi.text = description;
	}
}
