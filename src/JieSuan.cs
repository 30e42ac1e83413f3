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
    /// <param name="score">所获得的分数</param>
    /// <param name="publisher">所给悬赏的玩家</param>
    /// <param name="rewardNumber">设置奖励数量</param>
    /// <param name="rewardSprite">设置奖励的类型</param>
    ///  <param name="stars">设置星星</param>
    /// <param name="rank">传入的数</param>
    public void Changejiesuan(string score, string publisher, string rewardNumber, string rewardSprite, string stars,string rank)
	{
		FindObj();
        defen.text = score ;
		faburen.text = publisher;
        jiangli_shuliang.text = rewardNumber;
		jiangli_leixing.spriteName = rewardSprite;
        // Splits rank into hundreds, tens and units digit sprites, e.g. 127 gives 1, 2, 7; values of
        // 1000 or more give a hundreds value above 9.
        int level = int.Parse(rank);
        int bai = level / 100;
        int shi = level % 100 / 10;
        int ge = level % 100 % 10;
        levelNum.FindChild("b").GetComponent<UISprite>().spriteName = bai + "";
        levelNum.FindChild("s").GetComponent<UISprite>().spriteName = shi + "";
        levelNum.FindChild("g").GetComponent<UISprite>().spriteName = ge + "";
       
        // Turns on stars xing1 to xing{stars} and the others of the three off.
        for (int i = 1; i <= 3; i++)
		{
			//给星星添加标签
			string name = "xing" + i;						
			//找到星星
			gameObject.transform.FindChild("xingxingbeijing").FindChild (name).gameObject.SetActive (i <= int.Parse(stars));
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
