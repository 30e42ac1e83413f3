/*
 * Declares the request and response shapes that LitJson's JsonMapper writes to and reads from
 * JSON, mostly in JsonRequest_/JsonResponse_ pairs separated by dashed comments. Each public field
 * becomes a JSON key with the same name, so field names and types are the message format and must
 * match the other side exactly; array fields map to JSON arrays of objects. JsonHttp serializes
 * JsonRequest_CheckUpdate and JsonResponse_CheckUpdate through its ResolveJson overloads. The
 * classes hold data only, with no methods.
 */
using System.Text;
using UnityEngine;

/// <summary>
/// Holds connection settings in fields only; the encoding is UTF-8, looked up by name, and the two
/// static strings are shared by every instance.
/// </summary>
public class JsonStruct : MonoBehaviour
{
	//连接的URL地址
	string loginUrl = "http://192.168.1.106:8000/";
	//UTF8编码
	Encoding encoding = Encoding.GetEncoding ("utf-8");
	//post的URL参数
	string strsend = "12";
	//反回的结果
	static string keys = "KEY_PLACEHOLDER";
	/// <summary>
	/// Not read anywhere.
	/// </summary>
	static string strreceive = "12";
}

//----------------------------

public class JsonResponse_905
{
	/// <summary>
	/// A single string field, so a JSON object with the key st maps into it.
	/// </summary>
	public string st;
}

public class JsonRequest_CheckUpdate
{
	/// <summary>
	/// Written out by JsonHttp.ResolveJson, whose non-generic overload C# picks over
	/// ResolveJson&lt;T&gt; for this type; with qd unset and bb set to 1, the output has qd as null
	/// and bb as 1.
	/// </summary>
	public string qd;
	public int bb;
}

public class JsonResponse_CheckUpdate
{
	/// <summary>
	/// Serialized by JsonHttp.ResolveJson2; JsonHttp.Start fills bb with 1 and rdz and bdz with
	/// address strings.
	/// </summary>
	public int bb;
	public string rdz;
	public string bdz;
}

//----------------------------

public class JsonRequest_FirstLogin
{
	/// <summary>
	/// Unlike the other fields here it is private, so JsonMapper, which maps public members,
	/// neither writes nor fills it.
	/// </summary>
	private int id;
}

public class JsonResponse_FirstLogin
{
	/// <summary>
	/// An int field receives a JSON number; if the key is absent, the field keeps its default of 0.
	/// </summary>
	public int id;
	public string key;
}

//----------------------------

public class JsonRequest_Login
{
	public int id;
	public string key;
	public string zh;
	public int lx;
	public int delid;
}

public class JsonResponse_Login
{
	public int id;
	public string nc;
	public int dj;
	public int jyz;
	public int tx;
	public int jb;
	public int zs;
	public int yk;
	public int rqd;
	public int ts;
	/// <summary>
	/// The arrays jl, yjl, fwqjl and djz come from JSON arrays; if a key is absent the field stays
	/// null, so readers should check before indexing.
	/// </summary>
	public normalLoginReward[] jl;
	public int yqd;
	public int yts;
	public cardUserLoginReward[] yjl;
	public string xs;
	public int xsgk;
	public string gkzt;
	public string fwqgk;
	public serverTaskReward[] fwqjl;
	public serverTaskReward[] djz;
	public int lt;
}

//----------------------------
public class JsonRequest_getReward
{
	public int id;
}

public class JsonResponse_getReward
{
	public int cg;
	/// <summary>
	/// Uses the same element type as jl in JsonResponse_Login, so both responses share one reward
	/// shape.
	/// </summary>
	public normalLoginReward[] jl;
}

//----------------------- 
public class JsonRequest_getCarUserReward
{
	public int id;
}

public class JsonResponse_getCarUserReward
{
	public int cg;
	public cardUserLoginReward[] jl;
}

//----------------------------

public class JsonRequest_submitTaskInformationModification
{
	public int id;
	public int tx;
}

public class JsonResponse_submitTaskInformationModification
{
	public int cg;
	public int tx;
}

//-------------------------------
public class JsonRequest_strongholdInformation
{
	public int id;
}

public class JsonResponse_getStrongholdInformations
{
	public int zzs;
	/// <summary>
	/// Each element of the JSON array becomes one strongholdInformation object, in array order.
	/// </summary>
	public strongholdInformation[] jd;
}

//-------------------------------------------
public class JsonRequest_getRewardSubmittedStronghold
{
	public int id;
}

public class JsonResponse_getRewardSubmittedStronghold
{
	public strongholdReward[] jl;
}

//----------------------------
public class JsonRequest_stageInformation
{
	public int id;
}

public class JsonResponse_stageInformations
{
	/// <summary>
	/// stageInformation is also the element type in the responses for Test4, Test8, Test9, Test11,
	/// Test13, Test14, Test18 and Test21, so any change to that type affects all of them.
	/// </summary>
	public stageInformation[] dj;
	public int yk;
	public int yqd;
	public int yts;
}

//------------------------------

public class JsonRequest_bugStage
{
	public int id;
	public int djlx;
	public int sl;
}

public class JsonResponse_bugStage
{
	/// <summary>
	/// The response repeats djlx and sl from JsonRequest_bugStage and adds jbxh and zsxh.
	/// </summary>
	public int djlx;
	public int sl;
	public int jbxh;
	public int zsxh;
}

//-------------------------

public class JsonRequest_registerInformation
{
	public int id;
	public string zh;
	/// <summary>
	/// The request carries mm and qrmm as separate strings; the response echoes id, zh and mm.
	/// </summary>
	public string mm;
	public string qrmm;
}

public class JsonResponse_registerInformation
{
	public int id;
	public string zh;
	public string mm;
}

//------------------------------

public class JsonRequest_logoff
{
	public int id;
}

public class JsonResponse_logoff
{
	public int id;
	public string key;
}

//-------------------------
//退出游戏
public class JsonRequest_quit
{
	public int id;
}

//-----------------------------

public class JsonRequest_readyBattle
{
	public int id;
}

public class JsonResponse_readyBattle
{
	public skillSlot[] jnc;
	public int trys;
}

//------------------------------
public class JsonRequest_openSkillSlot
{
	public int id;
	public int jncbh;
	public int hblx;
	public int jg;
}

public class JsonResponse_openSkillSlot
{
	public int jbs;
	public int zss;
}

//-------------------------------
public class JsonRequest_releaseReward
{
	public int id;
	public int gkh;
	public int jbs;
}

public class JsonResponse_releaseReward
{
	public int xsbh;
	public int jbs;
}

//----------------------------------

//筛选的悬赏任务？？

public class JsonRequest_revocateReward
{
	public int id;
	public int xsbh;
}

public class JsonResponse_revocateReward
{
	public int gb;
}

//----------------------------------
//发布赏金任务
public class JsonRequest_rewardInformation
{
	public int id;
	public int ys;
	public int gkh;
}

public class JsonResponse_rewardInformation
{
	/// <summary>
	/// An empty JSON array gives a zero-length array here rather than null.
	/// </summary>
	public rewardInformation[] xs;
}

//------------------------------
//闯关任务成功绿豆数量
public class JsonRequest_successInformation
{
	public int id;
	public int gkbh;
	public int df;
	public int dfxs;
	/// <summary>
	/// Same shape as JsonRequest_rewardSettlement except for gkbh here versus xsbh there; the gl
	/// array is sent inside the request JSON.
	/// </summary>
	public taskSuccessReward[] gl;
	public int trys;
}

public class JsonResponse_successInformation
{
	public taskSuccessReward[] jl;
}

//-------------------------------
//悬赏任务成功绿豆数量
public class JsonRequest_rewardSettlement
{
	public int id;
	public int xsbh;
	public int df;
	public int dfxs;
	public taskSuccessReward[] gl;
	public int trys;
}

public class JsonResponse_rewardSettlement
{
	public taskSuccessReward[] jl;
}

//----------------------------

public class JsonRequest_nicheng
{
	public int id;
	public string nc;
}

public class JsonResponse_nicheng
{
	public string nc;
}

//------------------------------
//接受悬赏
public class JsonResponse_AcceptTask
{
	/// <summary>
	/// A response class with no matching JsonRequest_ counterpart, just as JsonRequest_quit has no
	/// response.
	/// </summary>
	public int id;
	public int xsbh;
}

//-------------------------
//加载弹窗
public class JsonRequest_Test1
{
	public int id;
}

public class JsonResponse_Test1
{
	public tips[] tp;
}

//--------------------------
//弹窗显示状态
public class JsonRequest_Test2
{
	public int id;
	public int tpid;
}

public class JsonResponse_Test2
{
	public int flag;
}

//---------------------------
//休憩昆宝
public class JsonRequest_Test3
{
	public int id;
}

public class JsonResponse_Test3
{
	public tips2[] jl;
}

//-----------------------------
//当前关卡
public class JsonRequest_Test4
{
	public int id;
}

public class JsonResponse_Test4
{
	public stageInformation[] dj;
}

//-----------------------------
//伴豆赏

public class JsonRequest_Test5
{
	public int id;
	public int bh;
	public int type;
}

public class JsonResponse_Test5
{
	public int type;
	public int flag;
	public int total;
	public int min;
	public int gold;
	public int diam;
	public string tips;
}

//--------------------------
//巨点挑战
public class JsonRequest_Test6
{
	public int id;
}
public class JsonResponse_Test6
{
	public JuDianXinXi[] winner;
}

//---------------------------
//签到信息
public class JsonRequest_Test7
{
	public int id;
	public int type;
}

public class JsonResponse_Test7
{
	public tips[] tp;
}

//-------------------------
//支付
public class JsonRequest_Test8
{
	/// <summary>
	/// Mixes string and int fields: token and productCode go out as JSON strings, while userId and
	/// channel go out as numbers.
	/// </summary>
	public string pt;	
	public string zfpt;
	public int id;
	public int userId;
	public int channel;
	public string token;
	public string productCode;
}
public class JsonResponse_Test8
{
	/// <summary>
	/// id is declared string here, while every other id field in these classes is an int.
	/// </summary>
	public string id;
	public stageInformation[] jl;
}
//-----------------------
//转动boss的转盘
public class JsonRequest_Test9
{
	public int id;
	public int pt;
	public int to;
}
public class JsonResponse_Test9
{
	public stageInformation[] jl;
}
//-------------------
//好友列表
public class JsonRequest_Test10
{
	public int id;
}

public class JsonResponse_Test10
{
	public int id;
	public int draw;
	public int share;
	public int sign;
}
//---------------------
//转盘次数和宝箱
public class JsonRequest_Test11
{
	public int id;
}

public class JsonResponse_Test11
{
	public int no;
	public stageInformation[] jl;
}
//---------------------
//查询转盘和宝箱奖励
public class JsonRequest_Test12
{
	public int id;
}
public class JsonResponse_Test12
{
	public int id;
	public string status;
	public string box;
}
//-------------------
//点击转盘
public class JsonRequest_Test13
{
	public int id;
	public int no;
	public int fid;
}
public class JsonResponse_Test13
{
	public stageInformation[] jl;
}
//---------------------
//点击转盘宝箱
public class JsonRequest_Test14
{
	public int id;
	public string code;
}
public class JsonResponse_Test14
{
	public stageInformation[] jl;
}
//---------------------
//当天送好友体Id
public class JsonRequest_Test15
{
	public int id;
}
public class JsonResponse_Test15
{
	public int fid;
}
//------------------
//送好友体力

public class JsonRequest_Test16
{
	public int id;
	public int fid;
}
public class JsonResponse_Test16
{
	public int flag;
}
//-----------------
//每日签到

public class JsonRequest_Test17{
	public int id;
}
public class JsonResponse_Test17{
	/// <summary>
	/// 7 means today's sign-in was already done.
	/// </summary>
	public int flag;//7为今天已经签到
	public int signday;//一个月中的某天  如1
	public int countday;
	/// <summary>
	/// Declared long rather than int, so values beyond the Int32 range still fit.
	/// </summary>
	public long endtime;
}

//-----------------
//卡牌光盒
public class JsonRequest_Test18{
	public int id;
	public int type;
}
public class JsonResponse_Test18{
	public stageInformation[] jl;
}
//--------------------
//用户战队

public class JsonRequest_Test19{
	public int id;
}
public class JsonResponse_Test19{
	public haoyouzu[] fd;
	public int friend;
	
}
//-----------------
//删除好友
public class JsonRequest_Test20{
	public int id;
	public int delid;
}
public class JsonResponse_Test20{
	public int flag;
}

//------------------
//赠送战队体力
public class JsonRequest_Test21{
	public int id;
	public int fid;
	public int chest;
}
public class JsonResponse_Test21{
	public stageInformation[] jl;
}
//------------------
//自动添加用户名

public class JsonRequest_Test22{
	
}

/// <summary>
/// The classes Test22 through Test26 declare no fields, so JsonMapper writes each of them as an
/// empty object {}.
/// </summary>
public class JsonResponse_Test22{
	
}

//-----------------



//------------------
//滚动公告

public class JsonRequest_Test23{
	
}

public class JsonResponse_Test23{
	
}

//----------------
//设置公告
public class JsonRequest_Test24{
	
}

public class JsonResponse_Test24{
	
}

public class JsonRequest_Test25{
	
}

public class JsonResponse_Test25{
	
}

//---------
public class JsonRequest_Test26{
	
}

public class JsonResponse_Test26{
	
}
