/*
 * Holds one bounty's display text. On click, it opens the detail panel and hands the text to
 * xuanshangxiangqing.ChangeXuanshangxiangqing in the order name, level, play mode, type, amount,
 * publish time, valid time.
 */
using UnityEngine;

public class XuanShang : MonoBehaviour 
{
	/// <summary>
	/// The public field name hides the inherited Object.name, so this.name in this class reads and
	/// writes the string field and leaves the GameObject's name unchanged.
	/// </summary>
	public string id,name,guanka,wanfa,xuangshangleixing,xuanshangjine,fabushijian,youxiaoshijian;

	// Use this for initialization
	void Start () 
	{
	}

	// Update is called once per frame
	void Update () 
	{
	}

	public void SetXuanShang(string id , string name,string guanka,string wanfa,string xuanshangleixing,string xuanshangjine,string fabuxuanshang,string youxiaoshijian)
	{
		this.id = id;
		this.name = name;
		this.guanka = guanka;
		this.wanfa = wanfa;
		xuangshangleixing = xuanshangleixing;
		this.xuanshangjine = xuanshangjine;
		fabushijian = fabuxuanshang;
		this.youxiaoshijian = youxiaoshijian;
	}
	
	public void SetXuanShang1(XuanShang xs)
	{
		this.id = xs.id;
		this.name = xs.name;
		this.guanka = xs.guanka;
		this.wanfa = xs.wanfa;
		xuangshangleixing = xs.xuangshangleixing;
		this.xuanshangjine = xs.xuanshangjine;
		fabushijian = xs.fabushijian;
		this.youxiaoshijian = xs.youxiaoshijian;
	}
	
	private void OnClick()
	{
		GameObject.Find("YouXI").transform.FindChild("Panel_xuanshangxiangqing_new").GetComponent<SetAnimation>().SetTrue();
		GameObject.Find("YouXI").transform.FindChild("Panel_xuanshangxiangqing_new").FindChild("xuanshangxiangqing").GetComponent<xuanshangxiangqing>().ChangeXuanshangxiangqing(name,guanka,wanfa,xuangshangleixing,xuanshangjine,fabushijian,youxiaoshijian);
	}
}
