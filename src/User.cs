/*
 * Keeps the session's global player data in static fields, so other classes read and write it
 * without an instance and it persists while the program runs. propss maps a prop id, as a string,
 * to its Props entry, which PropsGroove reads for counts. SetLoadUser records or clears the saved
 * login.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class User : MonoBehaviour
{
    /// <summary>
    /// Pairs an item with a count; boxAll stores lists of these under string keys.
    /// </summary>
    public struct haoyouzu
    {
        public int item;
        public int number;
    }
    //全局ID
    public static int loginType = 0;//登录类型
    public static List<AccumulationPoint> accumulations = new List<AccumulationPoint>();//所有夺宝的数据
    public static int publicId = 0;//获取当前公告ID
    public static int deleteId=0;//当前誓言（说明：存储誓言ID值）
    /// <summary>
    /// Keys are prop ids as strings; values are read as Props.
    /// </summary>
    public static Hashtable propss = new Hashtable();
    public static Hashtable propss2 = new Hashtable();
    public static List<PropsGroove> propsGrooves = new List<PropsGroove>();
    
    public static List<int[]> propssXH = new List<int[]>();
    public static int id;
    public static string username;
    public static string password;
    public static string repeatPassword;
    public static string gameName;
    public static int PortraitNumber;//头像的数量
    public static int money;
    public static int diamond;
    public static int isMonthlyUser;
    public static int isTakeRewardMU;
    public static int monthlyNumber;
    public static int isSignIn;
    public static int signInNumber;
    public static int[] userMapData;//用户关卡
    public static int helpMapID;//秒杀类关卡
    public static int helpMap;//情节类关卡
    public static int helpMapType;//请求关卡类型（0/情节、1/秒杀）
    public static int serverTask;//任务解完只解了四关（目前已经不使用了。）
    public static int[] serverTaskWard;//关于positon为0的任务
    public static int taskId;
    public static int activeLevel;//等级
    public static string userLoadName;
    public static string userLoadPassword;
    public static List<Task> tasks = new List<Task>();
    public static List<string> HD_HYECS;
    public static List<string> HD_bxkq;
    public static List<Gift> gifts = new List<Gift>();
    public static List<Shop> shops = new List<Shop>();
    public static List<SignIntoReward> signIntoReward = new List<SignIntoReward>();
    public static bool sceneSound = true;
    public static Hashtable bossAll = new Hashtable();
    public static bool isUserLoadByNameFlay = false;
    public static List<JiaoXueData> jiaoXues = new List<JiaoXueData>();

    /// <summary>
    /// Maps each string key to its list of item and count pairs.
    /// </summary>
    public static Dictionary<string, List<haoyouzu>> boxAll = new Dictionary<string, List<haoyouzu>>();
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// With isLoadUser true, it stores uname and upassword and sets the flag. With false, it sets
    /// both to string.Empty and clears the flag, so the flag always matches whether credentials are
    /// stored.
    /// </summary>
    public static void SetLoadUser(string uname, string upassword, bool isLoadUser)
    {
        if (isLoadUser)
        {
            User.userLoadName = uname;
            User.userLoadPassword = upassword;
        }
        else
        {
            User.userLoadName = string.Empty;
            User.userLoadPassword = string.Empty;
        }
        User.isUserLoadByNameFlay = isLoadUser;
    }
    public static void SetWard( int type,int number)
    {
    }
    /// <summary>
    /// 刷新地图数据
    /// </summary>
    public static void refreshMD()
    {
       
    }
}
