/*
 * Fills the victory panel. Start hides the pause panel, disables some GameAdjust colliders, and
 * asks GetDataInterface for set28 and GetAccumulation for the current user. SetXX is called with
 * the stars, score, reward type and count, and writes them into widgets it looks up fresh through
 * FindObj. When YouXIJieSuan.isXuanShang is set, the posted-reward values replace the reward and
 * are then cleared, so they apply to one panel only. The level number is drawn as hundreds, tens
 * and units digit sprites. Button_Jiesuan later reads these labels when the next button is
 * pressed.
 */
using UnityEngine;

public class Shengli : MonoBehaviour {
    private GameObject x1;
	private GameObject x2;
	private GameObject x3;
	private UILabel defenWZ;
	private UILabel jiangliWZ;
	
	private UILabel defen;
	//当胜利界面时，来判断设置奖励的物质状态
	private UISprite jianglileixing;
	private UILabel jiangli;
	
	private Transform levelNum;
    private UILabel fbrWZ;
	private UILabel fbrXM;
    GetDataInterface gdi;
	
	// Use this for initialization
	void Start () {
        //防止在这个场景中出现战停界面
        GameObject pausePanel = GameObject.Find("Panel_ZhanTingJieMian");
        if (pausePanel != null)
        {
            pausePanel.SetActive(false);
        }

        //再添加的
        try
        {
            GameObject.Find("GameAdjust/JiNengChao").transform.FindChild("TiShi").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("GameAdjust/UI/zhanTing").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("GameAdjust").transform.FindChild("JiNengChao").FindChild("ChaoZhuoTS").gameObject.SetActive(false);
            GameObject.Find("GameAdjust").transform.FindChild("Panel_ZhanTingJieMian").gameObject.SetActive(false);
        }
        catch
        {
        }
        


        // gdi is assigned only here, by finding the first active GetDataInterface in the scene.
        if (gdi == null)
        {
            gdi = FindObjectOfType(typeof(GetDataInterface)) as GetDataInterface;
        }
        gdi.set28(User.id);
        gdi.GetAccumulation(User.id);
    }
	
	void Update () {
		
	}
    /// <summary>
    ///     27号  添加的
    /// </summary>
    /// <param name="stars">星星数量</param>
    /// <param name="score">分数</param>
    /// <param name="rewardType">奖励物品类型</param>
    /// <param name="rewardNumber">奖励数量</param>
    /// <param name="a5">悬赏者名字</param>
    public void SetXX(string stars, string score, string rewardType, string rewardNumber,string a5)
    {
        // The widgets are looked up again on every call, so SetXX does not rely on Start having
        // run.
        FindObj();
        // stars must be numeric; values other than 1 to 3 light no stars, and stars already lit
        // remain on.
        int n = System.Convert.ToInt32(stars);
        // Stars are only switched on, never off.
        switch (n)
        {
            case 1:
                x1.SetActive(true);
                break;
            case 2:
                x1.SetActive(true);
                x2.SetActive(true);
                break;
            case 3:
                x1.SetActive(true);
                x2.SetActive(true);
                x3.SetActive(true);
                break;
            default:
                ;
                break;
        }
        defen.text = score;
        // For example, rewardType "32" gives the sprite name "ji32", which is the name
        // Button_Jiesuan's queding branch tests.
        jianglileixing.spriteName = "ji" + rewardType;
        jiangli.text = rewardNumber;

        // The publisher caption is hidden and the name cleared by default. They are shown again
        // only for a posted reward.
        fbrWZ.alpha = 0;
        fbrXM.text = string.Empty;

        if (YouXIJieSuan.isXuanShang)
        {
            fbrWZ.alpha = 1;
            fbrXM.text = YouXIJieSuan.fbrMZ;
            jianglileixing.spriteName = "ji" + YouXIJieSuan.jiangliLX;
            jiangli.text = YouXIJieSuan.jiangliNum;
            YouXIJieSuan.isXuanShang = false;
            YouXIJieSuan.isXuanShang = false;
            YouXIJieSuan.jiangliLX = string.Empty;
            YouXIJieSuan.jiangliNum = string.Empty;
        }
        // The digit count picks the sprites. For 7, only g is shown, as "7". For 42, s is "4", g
        // is "2" and b is hidden. For 127, b, s and g are "1", "2" and "7". Any other length
        // matches no case and leaves the sprites unchanged.
        int gameRank = int.Parse(PlayManagement.gameRank + "");
        int baiwei = gameRank / 100;
        int shiwei = (gameRank % 100) / 10;
        int gewei = (gameRank % 100) % 10;

        string gameRankStr = gameRank + "";
        int len = gameRankStr.Length;
        
        switch (len)
        {
            case 1 :
                {
                    levelNum.FindChild("g").GetComponent<UISprite>().spriteName = gewei + "";
                    levelNum.FindChild("s").gameObject.SetActive(false);
                    levelNum.FindChild("b").gameObject.SetActive(false);
                    // Reposition lets the grid close the gap left by the hidden digits. Hidden
                    // digits are never reactivated here.
                    levelNum.GetComponent<UIGrid>().Reposition();
                    break;
                }
            case 2:
                {
                    levelNum.FindChild("s").GetComponent<UISprite>().spriteName = shiwei + "";
                    levelNum.FindChild("g").GetComponent<UISprite>().spriteName = gewei + "";
                    levelNum.FindChild("b").gameObject.SetActive(false);
                    levelNum.GetComponent<UIGrid>().Reposition();
                    break;
                }
            case 3:
                {
                    levelNum.FindChild("b").GetComponent<UISprite>().spriteName = baiwei + "";
                    levelNum.FindChild("s").GetComponent<UISprite>().spriteName = shiwei + "";
                    levelNum.FindChild("g").GetComponent<UISprite>().spriteName = gewei + "";
                    levelNum.GetComponent<UIGrid>().Reposition();
                    break;
                }
        }

		
	}

	void FindObj()
	{
		x1 = GameObject.Find("Panel_Shengli_New").transform.FindChild("shengli").FindChild("xingxingbeijing").FindChild("xing1").gameObject;
		x2 = GameObject.Find("Panel_Shengli_New").transform.FindChild("shengli").FindChild("xingxingbeijing").FindChild ("xing2").gameObject;
		x3 = GameObject.Find("Panel_Shengli_New").transform.FindChild("shengli").FindChild("xingxingbeijing").FindChild ("xing3").gameObject;	
		defenWZ=GameObject.Find("defenWZ").GetComponent<UILabel>();
		jiangliWZ=GameObject.Find("jiangliWZ").GetComponent<UILabel>();
		
		
		defen=GameObject.Find("shengli_defen").GetComponent<UILabel>();
		jianglileixing=gameObject.transform.FindChild("jinbi").GetComponent<UISprite>();
		jiangli=GameObject.Find("shengli_jiangli").GetComponent<UILabel>();

		levelNum=GameObject.Find("guankashu").transform;

        fbrWZ=GameObject.Find("fbrWZ").GetComponent<UILabel>();
		fbrXM=GameObject.Find("fbrXM").GetComponent<UILabel>();
	}
}
