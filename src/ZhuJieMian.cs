/*
 * Drives the main menu header and the level buttons. Start caches the labels and the Camera
 * object, shows the User's name, money and diamonds, and toggles the name panels. Update polls the
 * jinbi label every frame and plays sound 18 whenever its text changes. The level methods find a
 * button whose object name is the rank number and forward to its ButtonControl.
 */
using UnityEngine;

public class ZhuJieMian : MonoBehaviour {
	void Start ()
	{            
        // cameraObject is static, so the static RankDataHuan works only after some instance's
        // Start has set it.
        cameraObject = GameObject.Find("Camera");
		mingzi = GameObject.Find("mingzi").GetComponent<UILabel>();
        jinbi = GameObject.Find("jinbiNumber").GetComponent<UILabel>();
		zhuanshi = GameObject.Find("zhuanshiNumber").GetComponent<UILabel>();
        touXiang = GameObject.Find("touxiang").GetComponent<UISprite>();
        Changename(User.gameName);
        Changejinbi(User.money+"");
        Changzhuanshi(User.diamond+"");

        string[] strArray = { "anniu", "biaoticaidai", "denglujinbi"};
        // The int overload of Random.Range excludes its maximum, so i is 0, 1 or 2.
        int i = Random.Range(0, strArray.Length);  //这里是整数

        touXiang.spriteName = strArray[i];
		
        // The sprite ends as the text of PortraitNumber; for example, 3 gives "3".
        GameObject.Find("touxiang").GetComponent<UISprite>().spriteName = User.PortraitNumber+"";

        // A null or empty gameName shows the no-name child and hides the name background and the
        // frame sprite.
        if (User.gameName == null || User.gameName == string.Empty)
        {
            GameObject.Find("Touxiang_Use").transform.FindChild("TouXIang_NoName").gameObject.SetActive (true);
            GameObject.Find("Touxiang_Use").transform.FindChild("mingziBanckGround").gameObject.SetActive (false);
            GameObject.Find("Touxiang_Use").GetComponent<UISprite>().enabled = false;
        }
        else
        {
            GameObject.Find("Touxiang_Use").transform.FindChild("TouXIang_NoName").gameObject.SetActive (false);
            GameObject.Find("Touxiang_Use").transform.FindChild("mingziBanckGround").gameObject.SetActive (true);
            GameObject.Find("Touxiang_Use").GetComponent<UISprite>().enabled = true;
        }
        // lastNum is taken after Changejinbi has run, so the starting value plays no sound.
        lastNum=jinbi.text;
    }
	
    void Update()
    {
        jinbiChange();
    }
    /// <summary>
    /// 金币改变时播放特效
    /// </summary>
    private void jinbiChange()
    {
        // Any change of text, including one made through Changejinbi, plays the sound once and
        // then becomes the new baseline.
        if(jinbi.text!=lastNum)
        {
            PlaySoundEffect.PlaySoundAction(18, false, 1);
            lastNum= jinbi.text;
        }
    }

	/// <summary>
    /// 改变名字
	/// </summary>
    /// <param name="name">Name.</param>
	public void Changename(string name)
	{
		mingzi.text=name ;
	}
   /// <summary>
    /// 改变金币
    /// </summary>
    /// <param name="num">Number.</param>
    public void Changejinbi(string num)
	{
		jinbi.text=num;
    }
	/// <summary>
    /// 改变砖石
    /// </summary>
    /// <param name="num">Number.</param>
    public void Changzhuanshi(string num)
	{
		zhuanshi.text=num;	
	}
    /// <summary>
    /// 跳转游戏展厅界面
    /// </summary>
    /// <param name="rank">关卡信息ID</param>
    public static void RankDataHuan(int rank)
    {
        PlayManagement.gameRank = rank;
        cameraObject.GetComponent<GameData>().GetRankData(GameData.gameDataXML, GameData.gameDataNode);
        GuoDu.SetScenes("UI_ZhanqianZhunbei");
    }

    /// <summary>
    /// 设置关卡按钮的分数等级
    /// </summary>
    /// <param name="rank">ui上关卡按钮的编号</param>
    /// <param name="level">0、1、2</param>
    public void SetGKlevel(int rank,int level)
    {
        string rank1=rank.ToString();
        // GameObject.Find returns null for a missing or inactive button. Reading gameObject from
        // null throws, and the catch turns that into an early return, so unknown ranks are
        // ignored.
        try
        {
            GameObject temp=GameObject.Find(rank1).gameObject;
        }
        catch
        {
            return;
        }
        GameObject.Find(rank1).GetComponent<ButtonControl>().SetGKlevel(level);
    }
    /// <summary>
    /// 打开关卡
    /// </summary>
    /// <param name="rank"></param>
    public void OpenGK(int rank)
    {
        string rank1 = rank.ToString();
        try
        {
            GameObject temp = GameObject.Find(rank1).gameObject;
        }
        catch
        {
            return;
        }
        GameObject.Find(rank1).GetComponent<ButtonControl>().OpenGK();
    }
    /// <summary>
    /// 通过关卡
    /// </summary>
    /// <param name="rank"></param>
    public void PassGK(int rank,int fenshu)
    {       
        string rank1 = rank.ToString();
        try
        {
            GameObject temp = GameObject.Find(rank1).gameObject;
        }
        catch
        {
            return;
        }
        GameObject.Find(rank1).GetComponent<ButtonControl>().PassGK(fenshu);
        // Invoke calls NextRank by name one second later.
        Invoke("NextRank", 1f);
    }

    void NextRank()
    {
        // This uses PlayManagement.gameRank at the time it runs, not the rank passed to PassGK.
        // For example, gameRank 5 opens button "6".
        OpenGK(PlayManagement.gameRank + 1);
    }

    /// <summary>
    /// 返回名字
    /// </summary>
    /// <returns></returns>
    public string GetName()
    {
        // GameObject.Find requires Panel_MingZi_New to be active.
        string name=GameObject.Find("Panel_MingZi_New").transform.FindChild("Name").FindChild("Label").GetComponent<UILabel>().text;
      
        return name;
    }

    /// <summary>
    /// 打开名字输入面板
    /// </summary>
    public void OpenMingZi()
    {
        // FindChild reaches the panel even while it is inactive, which is why it is used instead
        // of GameObject.Find.
        GameObject.Find("GameAdjust").transform.FindChild("DengLu").FindChild("Panel_MingZi_New").gameObject.SetActive(true);
    }

    /// <summary>
    /// 用于设置注销和登录按钮
    /// </summary>
    /// <param name="isZhuXiao"></param>
    public void SetZhuXiaoOrDengLu(bool isZhuXiao)
    {
        GameObject denglu=GameObject.Find("ZhuJieMian").transform.FindChild("Panel_Zhuejiemian_Use").FindChild("caidan_button_use").FindChild("c5").FindChild("denglu").gameObject;
        GameObject zhuxiao=GameObject.Find("ZhuJieMian").transform.FindChild("Panel_Zhuejiemian_Use").FindChild("caidan_button_use").FindChild("c5").FindChild("zhuxiao").gameObject;
        // Exactly one of the two buttons is left active.
        if(isZhuXiao)
        {
            zhuxiao.SetActive(true);
            denglu.SetActive(false);
        }
        else
        {
            zhuxiao.SetActive(false);
            denglu.SetActive(true);
        }
    }

    /// <summary>
    /// 开启的关卡个数
    /// </summary>
    public static int[] openRank = new int[]{-1,-1};
    public static int openNextRank=-1;
    private UILabel mingzi;
    private UILabel chengwei;
    private UILabel jinbi;
    private UILabel zhuanshi;
	private UISprite touXiang;    
    public static GameObject cameraObject;
    public static bool isxx;
    /// <summary>
    /// 记录上次的金币,播放金币动画用
    /// </summary>
    private string lastNum;

    static int[] test = {1, 3}; 
}
