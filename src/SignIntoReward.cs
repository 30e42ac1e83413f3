using UnityEngine;
using LitJson;

/// <summary>
/// Holds one day's sign-in reward; all four fields are kept as strings, so counts are not parsed or
/// range-checked here.
/// </summary>
public class SignIntoReward : MonoBehaviour
{
	public string day;//day是第几天
	public string itemid;//物品编号
	public string itemsname;//物品名称
	public string number;//物品数量
	public SignIntoReward (string day, string itemid, string itemsname,string number)
	{
		this.day = day;
		this.itemid=itemid;
		this.itemsname=itemsname;
		this.number=number;
		
	}
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	/// <summary>
	/// Copies every field from p into this component; p must not be null.
	/// </summary>
	public void InItSignIntoReward (SignIntoReward p)
	{
		this.day = p.day;
		this.itemid = p.itemid;
		this.itemsname = p.itemsname;
		this.number = p.number;
	}
	void OnClick ()
	{
	}
}
