/*
 * Handles the account register and log-off buttons. zhuCeQueRen checks the register form and sends
 * it through the GetDataInterface on the Camera. ZhuXiao logs off and reloads the load scene. The
 * two static Succeed methods update the avatar, login panels and menu after a register or log-off.
 * net is only set in Start, so these calls need Start to have run first.
 */
using UnityEngine;

public class zhuJieMian : MonoBehaviour {
	GetDataInterface net;
	string zcUserName;
	string zcPassword;
	string zcPassword2;
	public zhuJieMian() {}
	// Use this for initialization
	void Start () {
		net = GameObject.Find("Camera").GetComponent<GetDataInterface>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick () {
		if (gameObject.name == "ZhuChe") 
		{
			zhuCeQueRen();
		}
		
		if (gameObject.name == "queding") 
		{

		}
	}
	
	GetDataInterface gf;
	public void zhuCeQueRen() 
	{
		
		gf = GameObject.Find("Camera").GetComponent<GetDataInterface>();

		zcUserName = GameObject.Find("zcuserName").GetComponent<UILabel>().text;
		zcPassword = GameObject.Find("zcpassword").GetComponent<UIInput>().value;
		zcPassword2 = GameObject.Find("zcpassword2").GetComponent<UIInput>().value;
		//判断两次密码是否相同
		
		GameObject err= GameObject.Find("errorZC");
		// Empty fields and mismatched passwords each report error code 45 and return before any
		// request is sent.
		if(zcUserName==string.Empty||zcPassword==string.Empty||zcPassword2==string.Empty)
		{
			gf.SetErr905 ("45","账户或者密码不能为空");
			return;	
		}
		if(zcPassword!=zcPassword2)
		{
			gf.SetErr905 ("45","前后两次输入密码不一致");
			return;
		}
		
		// Both checks have passed by this point, so the request is always sent here.
		if (zcUserName != string.Empty && zcPassword != string.Empty && zcPassword2 != string.Empty && zcPassword == zcPassword2) 
		{
			net.Registered (User.id, zcUserName, zcPassword, zcPassword2);
		}
	}
	public void ZhuXiao()
	{
		InItRankButton.isDing=false;
		// Logoff is sent with the current User.id before PlayerPrefs are wiped and the login flags
		// reset.
		net.Logoff(User.id);
		
		PlayerPrefs.DeleteAll();
		User.loginType=0;
		User.isUserLoadByNameFlay = false;
		GuoDu.SetScenes("load");
	}
	public static void ZhuCeSucced()
	{
		// The avatar shows its no-name variant when the player has no game name.
		if(User.gameName==null||User.gameName==string.Empty)
		{
			GameObject.Find("Touxiang_Use").transform.FindChild("TouXIang_NoName").gameObject.SetActive(true);
			GameObject.Find("Touxiang_Use").transform.FindChild("mingziBanckGround").gameObject.SetActive(false);
			GameObject.Find("Touxiang_Use").GetComponent<UISprite>().enabled=false;
		}else{
			GameObject.Find("Touxiang_Use").transform.FindChild("TouXIang_NoName").gameObject.SetActive(false);
			GameObject.Find("Touxiang_Use").transform.FindChild("mingziBanckGround").gameObject.SetActive(true);
			GameObject.Find("Touxiang_Use").GetComponent<UISprite>().enabled=true;
		}
		
		Transform panel = GameObject.Find("GameAdjust").transform.FindChild("DengLu").FindChild("Panel_zhuce_new");
		if(panel==null)
		{
			return;
		}
		// The register panel closes through its SetAnimation and the menu swaps its login button
		// for the log-off button; ZhuXiaoSucced reverses this swap.
		GameObject.Find("GameAdjust").transform.FindChild("DengLu").FindChild("Panel_zhuce_new").gameObject.GetComponent<SetAnimation>().Setfalse();
		GameObject.Find("GameAdjust/ZhuJieMian/Panel_Zhuejiemian_Use/caidan_button_use/c5").transform.FindChild("denglu").gameObject.SetActive(false);
		GameObject.Find("GameAdjust/ZhuJieMian/Panel_Zhuejiemian_Use/caidan_button_use/c5").transform.FindChild("zhuxiao").gameObject.SetActive(true);
	}
	public static void ZhuXiaoSucced()
	{
		GameObject panel = GameObject.Find("GameAdjust").transform.FindChild("DengLu").FindChild("Panel_zhuxiao_new").gameObject;
		if(panel==null)
		{
			return;
		}
		GameObject.Find("GameAdjust").transform.FindChild("DengLu").FindChild("Panel_zhuxiao_new").gameObject.GetComponent<SetAnimation>().Setfalse();
		GameObject.Find("GameAdjust/ZhuJieMian/Panel_Zhuejiemian_Use/caidan_button_use/c5").transform.FindChild("denglu").gameObject.SetActive(true);
		GameObject.Find("GameAdjust/ZhuJieMian/Panel_Zhuejiemian_Use/caidan_button_use/c5").transform.FindChild("zhuxiao").gameObject.SetActive(false);
	}
}
