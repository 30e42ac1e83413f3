/*
 * Drives a purchase button. Start greys out and disables the monthly-card button for users who
 * already have it, and Update keeps the parent's collider at least 1520 wide. OnClick ignores
 * repeat clicks for one second. It then sends buttons whose names start with SMS to
 * CmBillingAndroid billing, and every other button to a server prop purchase through the Shop on
 * its parent, logging stat events for recognised items.
 */
using UnityEngine;

public class GouMai : MonoBehaviour {
	private GetDataInterface net;
	private AppStore appStore;
	private BoxCollider bc;
	/// <summary>
	/// True for one second after an accepted click; clicks in that time return at once until
	/// ResetTime clears it.
	/// </summary>
	private bool isTime;

	// Use this for initialization
	void Start () {
		appStore = GameObject.Find("AppStore").GetComponent<AppStore>(); 
		net = GameObject.Find("Camera").GetComponent<GetDataInterface>();
		bc = transform.parent.gameObject.GetComponent<BoxCollider>();
		if(User.isMonthlyUser==1)
		{
			if(gameObject.name=="SMS_yueKa")
            {
				gameObject.GetComponent<BoxCollider>().enabled = false;

				
				gameObject.GetComponent<UISprite>().color = new Color(0.62f, 0.62f, 0.62f, 1.0f);
            }
		}else
		{if(gameObject.name=="SMS_yueKa")
            {
				gameObject.GetComponent<BoxCollider>().enabled = true;

				gameObject.GetComponent<UISprite>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            }
		}

	}
	
	// Update is called once per frame
	void Update () {

        // A parent collider narrower than 1520 is set to 1520 by 350 by 1; once it is that wide it
        // is left alone.
        if (bc.size.x < 1520)
        {
            transform.parent.gameObject.GetComponent<BoxCollider>().size = new Vector3(1520, 350, 1);
        }
	}
	
	void  ResetTime()
	{
				isTime = false;
	}
	void OnClick()
	{  
		if(isTime)
				return ;
		else
		{
			Invoke("ResetTime",1.0f);
			isTime = true;
		};
		
		// Names need at least three characters or Substring throws.
		string buyInfoHelp =  gameObject.name.Substring(0,3);
		if(buyInfoHelp == "SMS")
		{
			// Each button name picks a billing code by index; for example SMS_6 sends buyInfo[2],
			// "003".
			string[] buyInfo = new string[]{"001","002","003","004","005","006","007"};
			if(gameObject.name=="SMS_yueKa")
			{
				BaiDuStat.BaiDuEvent("001");
                
           // Monthly users get an error message through SetErr905 instead of a second billing.
           if(User.isMonthlyUser == 1) 
           {
                net.SetErr905("302","已经是月卡用户!");
				
		   }else{
							CmBillingAndroid.Instance.DoBilling(true,true,buyInfo[0],"CP_PARAM_PLACEHOLDER","AppStore","OnBillingResult");
				}
			}
			if(gameObject.name=="SMS_1")
			{
				BaiDuStat.BaiDuEvent("002");
				CmBillingAndroid.Instance.DoBilling(true,true,buyInfo[1],"CP_PARAM_PLACEHOLDER","AppStore","OnBillingResult");
			}
			if(gameObject.name=="SMS_6")
			{
				BaiDuStat.BaiDuEvent("003");
					CmBillingAndroid.Instance.DoBilling(true,true,buyInfo[2],"CP_PARAM_PLACEHOLDER","AppStore","OnBillingResult");
			}
			if(gameObject.name=="SMS_18")
			{BaiDuStat.BaiDuEvent("004");
					CmBillingAndroid.Instance.DoBilling(true,true,buyInfo[3],"CP_PARAM_PLACEHOLDER","AppStore","OnBillingResult");
			}
			if(gameObject.name=="SMS_30")
			{BaiDuStat.BaiDuEvent("005");
					CmBillingAndroid.Instance.DoBilling(true,true,buyInfo[4],"CP_PARAM_PLACEHOLDER","AppStore","OnBillingResult");
			}
			if(gameObject.name=="SMS_128")
			{BaiDuStat.BaiDuEvent("006");
					CmBillingAndroid.Instance.DoBilling(true,true,buyInfo[5],"CP_PARAM_PLACEHOLDER","AppStore","OnBillingResult");
			} 
			
			  
		}else
		{
			// Fetched again in case OnClick runs before Start has cached it.
			if(net ==null)
				net = GameObject.Find("Camera").GetComponent<GetDataInterface>();
			Shop daojuxinxi = transform.parent.gameObject.GetComponent<Shop>();
			// orderidID and daoJuNumber must parse as integers or int.Parse throws.
			net.BuyProps(User.id,int.Parse(daojuxinxi.orderidID),int.Parse(daojuxinxi.daoJuNumber));
			if(Application.loadedLevelName=="game")
				net.Gift(User.id, PlayManagement.gameRank,-1,2);
			BaiDuStatEnent(int.Parse(daojuxinxi.orderidID));
			
		} 
	}

	/// <summary>
	/// Maps order ids to stat event codes; for example order id 21 logs "009". Ids not listed log
	/// nothing.
	/// </summary>
	void BaiDuStatEnent(int index)
	{
		switch(index)
		{
			case 41: BaiDuStat.BaiDuEvent("007");break;
			case 42: BaiDuStat.BaiDuEvent("008");break;
			case 21: BaiDuStat.BaiDuEvent("009");break;
			case 1: BaiDuStat.BaiDuEvent("010");break;
			case 22: BaiDuStat.BaiDuEvent("011");break;
			case 23: BaiDuStat.BaiDuEvent("012");break;
			case 24: BaiDuStat.BaiDuEvent("013");break;
			case 4: BaiDuStat.BaiDuEvent("014");break;
			case 25: BaiDuStat.BaiDuEvent("015");break;
			case 5: BaiDuStat.BaiDuEvent("016");break;
			case 26: BaiDuStat.BaiDuEvent("017");break;
			case 27: BaiDuStat.BaiDuEvent("018");break;
			case 28: BaiDuStat.BaiDuEvent("019");break;
			case 9: BaiDuStat.BaiDuEvent("020");break;
			case 29: BaiDuStat.BaiDuEvent("021");break;
			case 10: BaiDuStat.BaiDuEvent("022");break;
			case 30: BaiDuStat.BaiDuEvent("023");break;
			case 31: BaiDuStat.BaiDuEvent("024");break;
		}
	}
}
