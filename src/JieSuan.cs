using UnityEngine;
/// <summary>
/// 第二天添加的结算界面、
/// 当完成关卡的时候弹出来，显示与关卡相关的内容
/// </summary>
public class JieSuan : MonoBehaviour {
	//所获得的分数
	private UILabel defen;
	//所给悬赏的玩家
	private UILabel faburen;
	//设置奖励数量
	private UILabel jiangli_shuliang;
	//设置奖励的类型
	private UISprite jiangli_leixing;
	//关卡
	private Transform levelNum;


	// Use this for initialization
	void Start () {
	
		// FindObj repeats these lookups at every Changejiesuan call, so these results are only a
		// fallback.
		defen = GameObject.Find("jieusuan_defen").GetComponent<UILabel>();
		faburen = GameObject.Find("jieusuan_faburen").GetComponent<UILabel>();
		jiangli_shuliang = GameObject.Find("jieusuan_xuanshangjiangli_lable").GetComponent<UILabel>();
		jiangli_leixing = GameObject.Find("jiesuan_xuanshangjiangli_Sprite").GetComponent<UISprite>();

	}
	
	// Update is called once per frame
	void Update () {
    }
	/// <summary>
    /// 设置结算界面显示的内容
    /// </summary>
    /// <param name="a1">所获得的分数</param>
    /// <param name="a2">所给悬赏的玩家</param>
    /// <param name="a3">设置奖励数量</param>
    /// <param name="a4">设置奖励的类型</param>
    ///  <param name="a5">设置星星</param>
    /// <param name="a6">传入的数</param>
    public void Changejiesuan(string a1, string a2, string a3, string a4, string a5,string a6)
	{
		FindObj();
        defen.text = a1 ;
		faburen.text = a2;
        jiangli_shuliang.text = a3;
		jiangli_leixing.spriteName = a4;
        // Splits a into hundreds, tens and units digit sprites, e.g. 127 gives 1, 2, 7; values of
        // 1000 or more give a hundreds value above 9.
        int a = int.Parse(a6);
        int bai = a / 100;
        int shi = a % 100 / 10;
        int ge = a % 100 % 10;
        levelNum.FindChild("b").GetComponent<UISprite>().spriteName = bai + "";
        levelNum.FindChild("s").GetComponent<UISprite>().spriteName = shi + "";
        levelNum.FindChild("g").GetComponent<UISprite>().spriteName = ge + "";
       
        // Turns on stars xing1 to xing{a5} and the others of the three off.
        for (int i = 1; i <= 3; i++)
		{
			//给星星添加标签
			string name = "xing" + i;						
			//找到星星
			gameObject.transform.FindChild("xingxingbeijing").FindChild (name).gameObject.SetActive (i <= int.Parse(a5));
		}	
	}

	void FindObj()
	{
		defen = GameObject.Find("jieusuan_defen").GetComponent<UILabel>();
		faburen = GameObject.Find("jieusuan_faburen").GetComponent<UILabel>();
		jiangli_shuliang = GameObject.Find("jieusuan_xuanshangjiangli_lable").GetComponent<UILabel>();
		jiangli_leixing = GameObject.Find("jiesuan_xuanshangjiangli_Sprite").GetComponent<UISprite>();
		levelNum = this.transform.FindChild("guankashu");
	}
}
