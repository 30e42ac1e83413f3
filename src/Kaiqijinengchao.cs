using UnityEngine;

public class Kaiqijinengchao : MonoBehaviour {
	private UILabel kaiqijinengchao;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// a1 is the slot number, a2 the price and a3 a currency code; only "32" and "31" are turned
	/// into names, any other code is shown as given.
	/// </summary>
	public void Changekaiqijinengchao(string a1,string a2,string a3)
	{
		kaiqijinengchao=GameObject.Find("kaiqijinengchao_Label").GetComponent<UILabel>();
		if(a3=="32")
		{
			a3="元素币";
		}
		if(a3=="31")
		{
			a3="钻石";
		}
		kaiqijinengchao.text="开启第"+a1+"个技能槽需要消耗"+a2+a3+",确认开启?";
	}
	
}
