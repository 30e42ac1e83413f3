/*
 * Links in-app purchases to a server: native iOS purchase functions come in through DllImport, and
 * string-argument handlers receive purchase results. For an iOS purchase, BuySuccess sends the
 * product and receipt through GetDataInterface.set30 and stores the receipt in PlayerPrefs under
 * the product id. InitResult sends stored receipts again and then asks for a restore.
 * ClearLocalData blanks the stored receipt of the last recorded product. The loading panel is
 * shown by CreateJiazai with a 70-second auto-hide and hidden by DeleteJiazai or the result
 * handlers.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System.Collections.Generic;

public class AppStore : MonoBehaviour {

	public GameObject buysuccess;
	public string receipt;

	public const string sms_1 = "zs1800";
	public const string sms_2 = "zs200";
	public const string sms_3 = "zs350";
	public const string sms_4 = "zs60";
	public const string sms_5 = "yk300";
	/// <summary>
	/// OnBillingResult indexes this with the product number minus one, so "3" selects "zs60".
	/// </summary>
	private string[] Android_SMS = new string[]{"yk300" ,"zs10" ,"zs60" ,"zs200" ,"zs350" ,"zs1800"}; //android商品
	private GameObject jiazai = null;
	public static string receiveServerMessage;
	private string getSms1Str;
	private string sendSmsRecord;

    void Start()
    {
        // The loading panel starts hidden.
        jiazai = GameObject.Find("Shangcheng").transform.FindChild("Panel").gameObject;

        if (jiazai != null)
        {
            jiazai.SetActive(false);
            CancelInvoke("delayHideJiazai");
        }
    }

	[DllImport("__Internal")] public static extern void initIOSPurchaseData();
	[DllImport("__Internal")] public static extern bool  canPurchase();
	[DllImport("__Internal")] public static extern bool checkIsProductPurchased(string PID );
	[DllImport("__Internal")] public static extern void buyProduct(string PID);
	[DllImport("__Internal")] public static extern void restoreProduct();

	/// <summary>
	/// Returns -1 when substr is absent, which is why callers test for greater than -1.
	/// </summary>
	private int GetPurchaseInResult(string str ,string substr)
	{
		return  str.IndexOf(substr);
	}
	private static Dictionary<string ,int> ct;  //商品名称  商品分类    
	
	private void InitResult(string initResult)   //检查是否剩有未发送的短信数据
	{
		// Stored receipts are sent again only when all five product ids appear in initResult, and
		// only those longer than 10 characters, so cleared entries are skipped; restoreProduct
		// runs either way.
		if(GetPurchaseInResult(initResult, AppStore.sms_1) > -1 && GetPurchaseInResult(initResult, AppStore.sms_2) > -1 && GetPurchaseInResult(initResult, AppStore.sms_3) > -1 && GetPurchaseInResult(initResult, AppStore.sms_4) > -1 && GetPurchaseInResult(initResult, AppStore.sms_5) > -1)
		{
			string str = PlayerPrefs.GetString(sms_1);
			if(str.Length > 10 )
			{
				SendLocalDataToServer(sms_1 ,str);
			}
			string str1 = PlayerPrefs.GetString(sms_2);
			if(str1.Length > 10 )
			{
				SendLocalDataToServer(sms_2 ,str1);
			}
			string str2 = PlayerPrefs.GetString(sms_3);
			if(str2.Length > 10 )
			{
				SendLocalDataToServer(sms_3 ,str2);
			}
			string str3 = PlayerPrefs.GetString(sms_4);
			if(str3.Length > 10 )
			{
				SendLocalDataToServer(sms_4 ,str3);
			}
			string str4 = PlayerPrefs.GetString(sms_5);
			if(str4.Length > 10 )
			{
				SendLocalDataToServer(sms_5 ,str4);
			}
		}
		restoreProduct();
	}

	private void SendLocalDataToServer(string sms ,string receiptstr)
	{
		GameObject.Find("Camera").GetComponent<GetDataInterface>().set30("ios" , "xxsy" ,User.id , 1 ,1 ,sms, receiptstr);
	}

	public void BuyPurchaseProduct(string product)
	{
	}

	void delayHideJiazai(){
		if(jiazai != null){
			jiazai.SetActive(false);
		}
	}

	public void CreateJiazai()
	{
		if(jiazai != null){
			jiazai.SetActive(true);
			CancelInvoke("delayHideJiazai");
			// Cancelling first makes a repeated call restart the 70-second timer instead of adding
			// a second hide.
			Invoke("delayHideJiazai", 70f);
		}
	}

	public void DeleteJiazai()
	{
		if(jiazai != null){
			jiazai.SetActive(false);
		}
		CancelInvoke("delayHideJiazai");
	}

	public bool GetJiazaiState(){
		if(jiazai != null){
			return jiazai.activeSelf;
		}
		return false;
	}
	
	public void BuySuccess(string result)
	{
		// Expects "product;receipt": for "zs60;ABC", i is 4, subStr is "zs60" and receipt is
		// "ABC".
		int i = result.IndexOf(";");
		string subStr = result.Substring(0,i);
		sendSmsRecord = subStr;
		receipt = result.Substring(i+1,result.Length - i -1);

		GameObject.Find("Camera").GetComponent<GetDataInterface>().set30("ios" , "xxsy" , User.id ,1 ,1 ,subStr, receipt);
		// Only the five known ids keep their receipt in PlayerPrefs, where InitResult can find it
		// until ClearLocalData blanks it.
		if(subStr == sms_1)
		{
			getSms1Str = receipt;
			PlayerPrefs.SetString(subStr, receipt);
		}
		else if(subStr == sms_2)
		{
			PlayerPrefs.SetString(subStr, receipt);
		}
		else if(subStr == sms_3)
		{
			PlayerPrefs.SetString(subStr, receipt);
		}
		else if(subStr == sms_4)
		{
			PlayerPrefs.SetString(subStr, receipt);
		}
		else if(subStr == sms_5)
		{
			PlayerPrefs.SetString(subStr, receipt);
		}
	}

	private void OnBillingResult(string result) //android验证成功后返回
	{
		// Expects "number|status", and only status "1" sends anything: "2|1" gives Android_SMS[1],
		// "zs10", passed as the last argument with the text "null" before it.
		string[] res = result.Split('|');
		switch(res[1])
		{
		case "3":
			break;
		case "1":
			sendSmsRecord = Android_SMS[int.Parse(res[0]) - 1];
			GameObject.Find("Camera").GetComponent<GetDataInterface>().set30("android" ,"ydsw" , User.id ,1 ,1 ,"null" ,Android_SMS[int.Parse(res[0]) - 1]);
			break;
		case "0":
			break;
		case "2":	
			break;
		}
	}

	public void ShowServerMessage()
	{
	}


	public void ClearLocalData()
	{
		// An emptied receipt fails InitResult's length test, so it is not sent again.
		if(sendSmsRecord != string.Empty)
		{
			PlayerPrefs.SetString(sendSmsRecord, string.Empty);
		}
		// After the month-card product is recorded, its button stops taking clicks and is greyed.
		if(sendSmsRecord == sms_5)
		{
			GameObject sms_5go = GameObject.Find("SMS_yueKa");
			if(sms_5go != null)
			{
				sms_5go.transform.GetComponent<BoxCollider>().enabled = false;
				sms_5go.transform.GetComponent<UISprite>().color = new Color(0.62f ,0.62f ,0.62f ,1);
			}
		}

		ShowServerMessage();
		// Resetting means a later call does not touch the same key again.
		sendSmsRecord = string.Empty;
		DeleteJiazai();
	}

	private void BuyFaile(string result)
	{
		DeleteJiazai();
	}
	
	private void GoOnRestore(string result)
	{
		if(GetPurchaseInResult(result, AppStore.sms_1) > -1)
		{
		}
		
		if(GetPurchaseInResult(result, AppStore.sms_2) > -1)
		{

		}
		if(GetPurchaseInResult(result, AppStore.sms_3) > -1)
		{

		}
		if(GetPurchaseInResult(result, AppStore.sms_4) > -1)
		{

		}
		if(GetPurchaseInResult(result, AppStore.sms_5) > -1)
		{

		}
		
		// Whatever ids match, the loading panel is hidden.
		DeleteJiazai();
	}
	private void CheckNet()
	{
	}
}
