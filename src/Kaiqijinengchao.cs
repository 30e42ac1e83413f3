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
	/// slot is the slot number and currency a currency code; only "32" and "31" are turned
	/// into names, any other code is shown as given.
	/// </summary>
	public void Changekaiqijinengchao(string slot,string price,string currency)
	{
		kaiqijinengchao=GameObject.Find("kaiqijinengchao_Label").GetComponent<UILabel>();
		if(currency=="32")
		{
			currency="元素币";
		}
		if(currency=="31")
		{
			currency="钻石";
		}
		kaiqijinengchao.text="开启第"+slot+"个技能槽需要消耗"+price+currency+",确认开启?";
	}
	
}
