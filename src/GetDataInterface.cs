/*
 * Connects the game client to its server and turns each reply into game state and screen changes.
 * Most request methods build a JSON request object, register it in a resend list, serialize it and
 * send it to the server URL. The matching ReceiveData_ handler is subscribed in Start to a static
 * DelegateEvent event; it copies the reply into the static User data and queues a numbered step in
 * ReceiveIndex. Update handles the step at the head of that queue once per frame to refresh
 * labels, buttons and panels, and then writes the pairs queued in savaData and savaPassword to
 * PlayerPrefs. A 3-second timer, driven by delayFlag and DelayResendAction, watches for requests
 * that get no reply and opens a network error dialog through SetErr905.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Most fields are static, so other scripts can set err905, ReceiveIndex or ReceiveIndex2 without a
/// reference to this component. The resend list, the counters and the timer are kept per instance.
/// </summary>
public class GetDataInterface : MonoBehaviour {
 
    /// <summary>
    /// TaskGift sets this to true when the settled task id is found in User.tasks.
    /// ReceiveData_rewardSettlement then sets User.serverTask back to -1.
    /// </summary>
    public static bool isServerWard = false;//用来判断领取奖杯数量的判断
	/// <summary>
	/// Starts at 1. ReceiveData_CheckUpdate sets it to 0 and queues it for PlayerPrefs.
	/// </summary>
	public static int channel = 1;
    /// <summary>
    /// Holds the requests waiting for a reply, oldest first. netConnectOperation adds entries. Any
    /// handler that calls DeleteSendDataFromResendList empties the whole list, as do ClearSendList
    /// and SetErr905 for every id except 400.
    /// </summary>
    List<ResendDataStruct> sendDataList = new List<ResendDataStruct>();
	/// <summary>
	/// Loaded from Resources in Start. SetErr905 instantiates it once for each error dialog.
	/// </summary>
	public  UnityEngine.Object err;
	/// <summary>
	/// Both update addresses are set only in ReceiveData_CheckUpdate, from the rdz and bdz fields
	/// of its reply.
	/// </summary>
	private   string updateUrl1;//rdz
	private   string updateUrl2;//bdz
	/// <summary>
	/// releaseTask sets this to 1 after sending.
	/// </summary>
	private   int taskId;
	/// <summary>
	/// Counts requests registered since the last reply reset it to 0. When the timer fires with a
	/// value above 0, DelayResendAction treats the request as timed out.
	/// </summary>
	public int sendCount;
	/// <summary>
	/// This is the default endpoint for every request in this class. Start replaces it with the
	/// GAME_SERVER_URL environment variable when that variable is set.
	/// </summary>
	private	string loginUrl= "http://203.0.113.10:8000/";
	/// <summary>
	/// Holds the version number from the check-update reply. It is also queued for PlayerPrefs
	/// under the key "version".
	/// </summary>
	public  static int version;
	private Encoding encoding = Encoding.GetEncoding("utf-8");
	/// <summary>
	/// SetSavaData writes these key/value pairs to PlayerPrefs at the end of each Update and then
	/// clears the table. Hashtable.Add throws if the key is already waiting, so a second write of
	/// the same key before the flush must use the indexer, as ReceiveData_releaseReward does.
	/// </summary>
	public static Hashtable savaData = new Hashtable();//存储数据
	/// <summary>
	/// Flushed after savaData. Every value is stored as a string, so numeric text is never
	/// converted to an int.
	/// </summary>
	public static Hashtable savaPassword = new Hashtable();//存储数据
	/// <summary>
	/// Other code can set a raw error string here. On the next frame Update passes it to
	/// ReceiveData_905 and empties it, so if it is set twice in one frame only the later value is
	/// shown.
	/// </summary>
	public static string err905 =string.Empty;
	/// <summary>
	/// Values: 0 when idle, 1 while DeleteSendDataFromResendList runs, and 2 when DelayResendAction
	/// or SetErr905 finds it at 1. DeleteSendDataFromResendList always leaves it at 0 when it
	/// finishes.
	/// </summary>
	int clearResendDataFlag;
	/// <summary>
	/// Raised every time a request is registered. Update then restarts the resend timer, so the 3
	/// seconds are counted from the newest request.
	/// </summary>
	bool delayFlag = false;
	// Replies are kept in order, so that two arriving in one frame both get their step; -1 ends the current step.
	public static int ReceiveIndex { get { lock (receiveSteps) return receiveSteps.Count > 0 ? receiveSteps.Peek() : -1; } set { lock (receiveSteps) { if (value != -1) receiveSteps.Enqueue(value); else if (receiveSteps.Count > 0) receiveSteps.Dequeue(); } } }
	/// <summary>
	/// This is the queue behind ReceiveIndex, and every access locks on it. Update reads only the
	/// head. A step value with no case in Update's switch is never removed, so it stays at the head
	/// and every step behind it waits.
	/// </summary>
	static readonly Queue<int> receiveSteps = new Queue<int>();
	/// <summary>
	/// When another script sets this to -2, Update cancels the resend timer, empties the resend
	/// list and sets the field back to -1.
	/// </summary>
	public static int ReceiveIndex2 = -1;
	/// <summary>
	/// Overwritten with a status text when the check-update reply arrives.
	/// </summary>
	public static  string set2 = "test set1";
	public static  byte isfa = 0;
	/// <summary>
	/// Keeps the most recent login reply object.
	/// </summary>
	private JsonResponse_Login jcTwo;
	private int txIndex;
	/// <summary>
	/// Sum of the item-31 amounts in the last stronghold reward reply. Step 8 shows it in a dialog
	/// when it is not 0.
	/// </summary>
	int strongholdDiamonds;
	/// <summary>
	/// Settlement counter. It is taken from the trys field of the ready-battle reply, raised by
	/// Gift or TaskGift before each scored settlement, and sent back in the trys field.
	/// </summary>
	public static int jieSuanIndex = 0;
	/// <summary>
	/// Holds the content of the first entry in the Test7 reply. Step 29 appends it to the label
	/// named tops.
	/// </summary>
	private string tops ;
	/// <summary>
	/// End time from the Test17 reply. Step 39 passes it to the sign-in panel as text.
	/// </summary>
	long endTime;

	/// <summary>
	/// Slots 0, 1 and 2 hold flag, signday and countday from the Test17 reply, for use by step 39.
	/// </summary>
	int[] signInReply = new int[3];
	/// <summary>
	/// Flag from the Test19 reply. When it is above 0, step 41 sets the recruit button state and
	/// then resets it to 0.
	/// </summary>
	int friend = 0;

	/// <summary>
	/// Friends from the last Test19 reply. Step 41 turns them into list entries.
	/// </summary>
	List<haoyouzu> friendList = new List<haoyouzu>();

	static Dictionary<string, int> cu;

	/// <summary>
	/// Runs once for each scene instance. It picks the server URL, resets the pending save data and
	/// the resend state, and subscribes every handler to its static DelegateEvent event. OnDestroy
	/// removes the same subscriptions.
	/// </summary>
	void Start () {
		loginUrl = Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? loginUrl;
		// savaData is static, so pairs queued in the previous scene would otherwise still be
		// flushed by this instance.
		savaData.Clear();//清除存储数据
		err = Resources.Load("err905");
		clearResendDataFlag=0;
		sendCount=0;
		// A new instance starts with no pending requests and a zero counter, so its first timer
		// tick cannot report an old timeout.
		sendDataList.Clear();
//----大厅--------			
		DelegateEvent.Data_CheckUpdate+=new DelegateEvent.ReceiveData_CheckUpdate (ReceiveData_CheckUpdate);
		DelegateEvent.Data_FirstLogin+=new DelegateEvent.ReceiveData_FirstLogin(ReceiveData_FirstLogin);
		DelegateEvent.Data_Login+=new DelegateEvent.ReceiveData_Login (ReceiveData_Login);
		DelegateEvent.Data_getReward+=new DelegateEvent.ReceiveData_getReward (ReceiveData_getReward);
		DelegateEvent.Data_getCarUserReward+=new DelegateEvent.ReceiveData_getCarUserReward (ReceiveData_getCarUserReward);
		DelegateEvent.Data_submitTaskInformationModification+=new DelegateEvent.ReceiveData_submitTaskInformationModification (ReceiveData_submitTaskInformationModification);
		DelegateEvent.Data_getStrongholdInformations+=new DelegateEvent.ReceiveData_getStrongholdInformations (ReceiveData_getStrongholdInformations);
		DelegateEvent.Data_getRewardSubmittedStronghold+=new DelegateEvent.ReceiveData_getRewardSubmittedStronghold (ReceiveData_getRewardSubmittedStronghold);
		DelegateEvent.Data_stageInformations+=new DelegateEvent.ReceiveData_stageInformations (ReceiveData_stageInformations);
		DelegateEvent.Data_bugStage+=new DelegateEvent.ReceiveData_bugStage (ReceiveData_bugStage);
		DelegateEvent.Data_registerInformation+=new DelegateEvent.ReceiveData_registerInformation (ReceiveData_registerInformation);
		DelegateEvent.Data_logoff+=new DelegateEvent.ReceiveData_logoff (ReceiveData_logoff);
//---游戏战斗界面------
		DelegateEvent.Data_readyBattle+=new DelegateEvent.ReceiveData_readyBattle (ReceiveData_readyBattle);
		DelegateEvent.Data_releaseReward+=new DelegateEvent.ReceiveData_releaseReward (ReceiveData_releaseReward);
		DelegateEvent.Data_revocateReward+=new DelegateEvent.ReceiveData_revocateReward (ReceiveData_revocateReward);
		DelegateEvent.Data_rewardInformation+=new DelegateEvent.ReceiveData_rewardInformation (ReceiveData_rewardInformation);
		DelegateEvent.Data_successInformation+=new DelegateEvent.ReceiveData_successInformation (ReceiveData_successInformation);
		DelegateEvent.Data_rewardSettlement+=new DelegateEvent.ReceiveData_rewardSettlement (ReceiveData_rewardSettlement);
		DelegateEvent.Data_nicheng+=new DelegateEvent.ReceiveData_nicheng (ReceiveData_nicheng);
		DelegateEvent.Data_openSkillSlot+=new DelegateEvent.ReceiveData_openSkillSlot (ReceiveData_openSkillSlot);
		DelegateEvent.Data_AcceptTask+=new DelegateEvent.ReceiveData_AcceptTask (ReceiveData_AcceptTask);
		DelegateEvent.Data_Test1 += new DelegateEvent.ReceiveData_Test1(ReceiveData_Test1);
		DelegateEvent.Data_Test2 += new DelegateEvent.ReceiveData_Test2(ReceiveData_Test2);
		DelegateEvent.Data_Test3 += new DelegateEvent.ReceiveData_Test3(ReceiveData_Test3);
		DelegateEvent.Data_Test4 += new DelegateEvent.ReceiveData_Test4(ReceiveData_Test4);
		DelegateEvent.Data_Test5 += new DelegateEvent.ReceiveData_Test5(ReceiveData_Test5);
		DelegateEvent.Data_Test6 += new DelegateEvent.ReceiveData_Test6(ReceiveData_Test6);
		DelegateEvent.Data_Test7 += new DelegateEvent.ReceiveData_Test7(ReceiveData_Test7);
		DelegateEvent.Data_Test8 += new DelegateEvent.ReceiveData_Test8(ReceiveData_Test8);
		DelegateEvent.Data_Test9 += new DelegateEvent.ReceiveData_Test9(ReceiveData_Test9);
		DelegateEvent.Data_Test10 += new DelegateEvent.ReceiveData_Test10(ReceiveData_Test10);
		DelegateEvent.Data_Test11 += new DelegateEvent.ReceiveData_Test11(ReceiveData_Test11);
		DelegateEvent.Data_Test12 += new DelegateEvent.ReceiveData_Test12(ReceiveData_Test12);
		DelegateEvent.Data_Test13 += new DelegateEvent.ReceiveData_Test13(ReceiveData_Test13);
		DelegateEvent.Data_Test14 += new DelegateEvent.ReceiveData_Test14(ReceiveData_Test14);
		DelegateEvent.Data_Test15 += new DelegateEvent.ReceiveData_Test15(ReceiveData_Test15);
		DelegateEvent.Data_Test16 += new DelegateEvent.ReceiveData_Test16(ReceiveData_Test16);
		DelegateEvent.Data_Test17 += new DelegateEvent.ReceiveData_Test17(ReceiveData_Test17);
		DelegateEvent.Data_Test18 += new DelegateEvent.ReceiveData_Test18(ReceiveData_Test18);
		DelegateEvent.Data_Test19 += new DelegateEvent.ReceiveData_Test19(ReceiveData_Test19);
		DelegateEvent.Data_Test20 += new DelegateEvent.ReceiveData_Test20(ReceiveData_Test20);
		DelegateEvent.Data_Test21 += new DelegateEvent.ReceiveData_Test21(ReceiveData_Test21);
		DelegateEvent.Data_Test22 += new DelegateEvent.ReceiveData_Test22(ReceiveData_Test22);
		DelegateEvent.Data_Test23 += new DelegateEvent.ReceiveData_Test23(ReceiveData_Test23);
		DelegateEvent.Data_Test24 += new DelegateEvent.ReceiveData_Test24(ReceiveData_Test24);
		DelegateEvent.Data_Test25 += new DelegateEvent.ReceiveData_Test25(ReceiveData_Test25);
		DelegateEvent.Data_Test26 += new DelegateEvent.ReceiveData_Test26(ReceiveData_Test26);

     
		// In the lobby, a user who already has an id other than 0 gets an immediate item and
		// currency request. Its reply refreshes User.propss and queues step 9.
		if(Application.loadedLevelName == "UI_ZhuJieMian") {//大厅
			if(User.id != 0){
				GetPropss(User.id);
			}
		}
		// Plays sound effect 20 in every scene except game and load.
		if (Application.loadedLevelName != "game"&&Application.loadedLevelName != "load") {
						PlaySoundEffect.PlaySoundAction(20, true, 0.66f);
				}
	    SetSceneSound();
	}
	
				

	/// <summary>
	/// Records one request for the resend timer. It marks the entry as sent and not yet received,
	/// raises delayFlag so that Update restarts the 3-second timer, and adds one to sendCount.
	/// Duplicates are kept, so two calls with the same type give two entries.
	/// </summary>
	void AddSendDataToResendList(int type,object obj)//加入重发队列
	{
		// Recreates the list if something set it to null, so that Add cannot fail on it.
		if (sendDataList == null) {
			sendDataList = new List<ResendDataStruct>();
			}
		ResendDataStruct resendStruct ;
		resendStruct = new ResendDataStruct () ;
		resendStruct.type = type;
		resendStruct.obj = obj;
		resendStruct.isSend = true;
		resendStruct.isReceive = false;
		sendDataList.Add (resendStruct);
		delayFlag = true;
		sendCount++;
	}

	/// <summary>
	/// Called by reply handlers with their own request type. Setting sendCount to 0 first means the
	/// next timer tick will not report a timeout. The backward search removes the newest entry of
	/// that type, but the Clear that follows empties the list anyway, so any reply discards every
	/// pending request of every type.
	/// </summary>
	void DeleteSendDataFromResendList(int type) {
		sendCount = 0;
		clearResendDataFlag=1;//清除标志位
		if (sendDataList == null) {
			return;
		}
		int count = sendDataList.Count;
		if (count < 1) {
			return;
		}
		// Going from the end keeps the remaining indexes valid after RemoveAt, and the break stops
		// at the first match.
		for(int i=count-1 ; i>=0 ; i-- )//按正常思路写for循环，i是递减变化的!!!!
		{
			if(i>=0&&clearResendDataFlag==1){//防止清除操作造成与 delayResend函数的冲压
				if (sendDataList[i].type == type) {
					sendDataList.RemoveAt(i);
					break;
				}
			}
		}
		sendDataList.Clear ();
		// Resetting the flag to 0 here also discards a 2 written by DelayResendAction or SetErr905
		// during the search.
		clearResendDataFlag=0;//清除标志位
	
	}
	
	/// <summary>
	/// Every request method uses this public entry point to register its request object under its
	/// JsonRequestType value. It does not send anything itself.
	/// </summary>
	public void netConnectOperation(int type,object obj)
	{
		AddSendDataToResendList (type, obj);
	}

	
	/// <summary>
	/// Drops every pending request and sets the counter to 0 without touching the timer. Update
	/// calls CancelInvoke first when it handles ReceiveIndex2 == -2.
	/// </summary>
	public void ClearSendList() {
		sendCount = 0;
		sendDataList.Clear ();
	}

	/// <summary>
	/// Timer callback. Update first schedules it 3 seconds after a request, and it reschedules
	/// itself 3.5 seconds ahead while it resends. If sendCount is above 0, no reply arrived since
	/// the last registration, so it shows error 400 and stops. Otherwise it resends the oldest
	/// entry.
	/// </summary>
	public void DelayResendAction()
	{

		// Timeout path. Example: a request registers (sendCount 1), no reply comes, and after 3
		// seconds the timer fires; this branch then shows the network error and sets the counter
		// back to 0.
		if(sendCount>0)
		{
			// When no delete is running, the pending timer is cancelled. During a delete, only the
			// flag is set to 2.
			if(clearResendDataFlag!=1){
				if(sendDataList!=null){
					clearResendDataFlag=0;
				}
				CancelInvoke("DelayResendAction");
			}
			else{
				clearResendDataFlag=2;
			}
			sendCount=0;
		
			// SetErr905 does not clear sendDataList for id 400, so the entries stay for a later
			// resend. In the game scene the dialog buttons are relabelled retry and give up.
			SetErr905("400","网络异常,请检查网络");
			HttpWebResponseUtility.lastRequest="null";
		}
		else
		{	
			// Both branches reset the lastRequest marker before anything is sent again.
			HttpWebResponseUtility.lastRequest="null";
			// Counts this pass as a send. If the next tick arrives without a reply in between, it
			// takes the timeout branch.
			sendCount++;
		
			int n = sendDataList.Count;
			// With an empty list nothing is sent and the timer is not rescheduled. Example: a
			// reply arrived before the tick and cleared the list, so this tick only raises
			// sendCount to 1.
			if(n>0)
			{
				// Each tick resends only the entry at index 0, the oldest one.
				int sendDatatype = sendDataList[0].type;
			Debug.Log("sendDatatype   "+ sendDatatype);
				// Only success and reward-settlement requests reach the switch and are resent from
				// their stored object. For any other type at the head, a fresh props request for
				// User.id is sent instead. That request registers itself, so delayFlag restarts
				// the timer.
				if(sendDatatype!=(int)JsonRequestType.JsonRequest_successInformation&&sendDatatype!=(int)JsonRequestType.JsonRequest_rewardSettlement){
					GetPropss(User.id);
					return;
				}

				// Each case casts the stored object back to its request type and sends it again
				// with the same type tag, server URL and UTF-8 encoding as the first attempt. If
				// the stored object is of another type, the as-cast gives null.
				switch(sendDatatype)
				{
					case (int)JsonRequestType.JsonRequest_CheckUpdate:
					JsonRequest_CheckUpdate jsonSend_CheckUpdate = sendDataList[0].obj as JsonRequest_CheckUpdate;
					string resolveJson1 = JsonHttp.ResolveJson<JsonRequest_CheckUpdate>(jsonSend_CheckUpdate);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_CheckUpdate,loginUrl,resolveJson1,null,null,encoding,null);
					break;
					
					
					case (int)JsonRequestType.JsonRequest_FirstLogin:
					JsonRequest_FirstLogin jsonSend_FirstLogin = sendDataList[0].obj as JsonRequest_FirstLogin;
					string resolveJson2 = JsonHttp.ResolveJson<JsonRequest_FirstLogin>(jsonSend_FirstLogin);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_FirstLogin,loginUrl,resolveJson2,null,null,encoding,null);
					break;
					
					
					case (int)JsonRequestType.JsonRequest_Login:
					JsonRequest_Login jsonSend_Login = sendDataList[0].obj as JsonRequest_Login;
					string resolveJson3 = JsonHttp.ResolveJson<JsonRequest_Login>(jsonSend_Login);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Login,loginUrl,resolveJson3,null,null,encoding,null);
					break;

					
					case (int)JsonRequestType.JsonRequest_getReward:
					JsonRequest_getReward jsonSend_getReward = sendDataList[0].obj as JsonRequest_getReward;
					string resolveJson4 = JsonHttp.ResolveJson<JsonRequest_getReward>(jsonSend_getReward);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_getReward,loginUrl,resolveJson4,null,null,encoding,null);
					break;
					
					
					case (int)JsonRequestType.JsonRequest_getCarUserReward:
					JsonRequest_getCarUserReward jsonSend_getCarUserReward = sendDataList[0].obj as JsonRequest_getCarUserReward;
					string resolveJson5 = JsonHttp.ResolveJson<JsonRequest_getCarUserReward>(jsonSend_getCarUserReward);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_getCarUserReward,loginUrl,resolveJson5,null,null,encoding,null);
					break;
					
					
					case (int)JsonRequestType.JsonRequest_submitTaskInformationModification:
					JsonRequest_submitTaskInformationModification jsonSend_submitTaskInformationModification = sendDataList[0].obj as JsonRequest_submitTaskInformationModification;
					string resolveJson6 = JsonHttp.ResolveJson<JsonRequest_submitTaskInformationModification>(jsonSend_submitTaskInformationModification);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_submitTaskInformationModification,loginUrl,resolveJson6,null,null,encoding,null);
					break;
					
					
					case (int)JsonRequestType.JsonRequest_getStrongholdInformations:
					JsonRequest_strongholdInformation jsonSend_strongholdInformation = sendDataList[0].obj as JsonRequest_strongholdInformation;
					string resolveJson7 = JsonHttp.ResolveJson<JsonRequest_strongholdInformation>(jsonSend_strongholdInformation);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_getStrongholdInformations,loginUrl,resolveJson7,null,null,encoding,null);
					break;
					
					
					case (int)JsonRequestType.JsonRequest_getRewardSubmittedStronghold:
					JsonRequest_getRewardSubmittedStronghold jsonSend_getRewardSubmittedStronghold = sendDataList[0].obj as JsonRequest_getRewardSubmittedStronghold;
					string resolveJson8 = JsonHttp.ResolveJson<JsonRequest_getRewardSubmittedStronghold>(jsonSend_getRewardSubmittedStronghold);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_getRewardSubmittedStronghold,loginUrl,resolveJson8,null,null,encoding,null);
					break;
					
					
					case (int)JsonRequestType.JsonRequest_stageInformations:
					JsonRequest_stageInformation jsonSend_stageInformation = sendDataList[0].obj as JsonRequest_stageInformation;
					string resolveJson9 = JsonHttp.ResolveJson<JsonRequest_stageInformation>(jsonSend_stageInformation);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_stageInformations,loginUrl,resolveJson9,null,null,encoding,null);
					break;
					
					
					case (int)JsonRequestType.JsonRequest_bugStage:
					JsonRequest_bugStage jsonSend_bugStage = sendDataList[0].obj as JsonRequest_bugStage;
					string resolveJson10 = JsonHttp.ResolveJson<JsonRequest_bugStage>(jsonSend_bugStage);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_bugStage,loginUrl,resolveJson10,null,null,encoding,null);
					break;
					
					
					case (int)JsonRequestType.JsonRequest_registerInformation:
					JsonRequest_registerInformation jsonSend_registerInformation = sendDataList[0].obj as JsonRequest_registerInformation;
					string resolveJson11 = JsonHttp.ResolveJson<JsonRequest_registerInformation>(jsonSend_registerInformation);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_registerInformation,loginUrl,resolveJson11,null,null,encoding,null);
					break;
					
					
					
					case (int)JsonRequestType.JsonRequest_logoff:
					JsonRequest_logoff jsonSend_logoff = sendDataList[0].obj as JsonRequest_logoff;
					string resolveJson12 = JsonHttp.ResolveJson<JsonRequest_logoff>(jsonSend_logoff);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_logoff,loginUrl,resolveJson12,null,null,encoding,null);
					break;
					
					
					case (int)JsonRequestType.JsonRequest_quit:
					JsonRequest_quit jsonSend_quit = sendDataList[0].obj as JsonRequest_quit;
					string resolveJson13 = JsonHttp.ResolveJson<JsonRequest_quit>(jsonSend_quit);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_quit,loginUrl ,resolveJson13,null,null,encoding,null);
					break;
					
					
					case (int)JsonRequestType.JsonRequest_readyBattle:
					JsonRequest_readyBattle jsonSend_readyBattle = sendDataList[0].obj as JsonRequest_readyBattle;
					string resolveJson14 = JsonHttp.ResolveJson<JsonRequest_readyBattle>(jsonSend_readyBattle);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_readyBattle,loginUrl,resolveJson14,null,null,encoding,null);
					break;
					
					
					case (int)JsonRequestType.JsonRequest_releaseReward:
					JsonRequest_releaseReward jsonSend_releaseReward = sendDataList[0].obj as JsonRequest_releaseReward;
					string resolveJson15 = JsonHttp.ResolveJson<JsonRequest_releaseReward>(jsonSend_releaseReward);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_releaseReward,loginUrl,resolveJson15,null,null,encoding,null);
					break;
					
					
					case (int)JsonRequestType.JsonRequest_revocateReward:
					JsonRequest_revocateReward jsonSend_revocateReward = sendDataList[0].obj as JsonRequest_revocateReward;
					string resolveJson16 = JsonHttp.ResolveJson<JsonRequest_revocateReward>(jsonSend_revocateReward);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_revocateReward,loginUrl ,resolveJson16,null,null,encoding,null);
					break;
					
					
					case (int)JsonRequestType.JsonRequest_rewardInformation:
					JsonRequest_rewardInformation jsonSend_rewardInformation = sendDataList[0].obj as JsonRequest_rewardInformation;
					string resolveJson17 = JsonHttp.ResolveJson<JsonRequest_rewardInformation>(jsonSend_rewardInformation);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_rewardInformation,loginUrl,resolveJson17,null,null,encoding,null);
					break;
					
					
					case (int)JsonRequestType.JsonRequest_successInformation:
					JsonRequest_successInformation jsonSend_successInformation = sendDataList[0].obj as JsonRequest_successInformation;
					string resolveJson18 = JsonHttp.ResolveJson<JsonRequest_successInformation>(jsonSend_successInformation);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_successInformation,loginUrl,resolveJson18,null,null,encoding,null);
					break;
					
					
					case (int)JsonRequestType.JsonRequest_rewardSettlement:
					JsonRequest_rewardSettlement jsonSend_rewardSettlement = sendDataList[0].obj as JsonRequest_rewardSettlement;
					string resolveJson19 = JsonHttp.ResolveJson<JsonRequest_rewardSettlement>(jsonSend_rewardSettlement);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_rewardSettlement,loginUrl ,resolveJson19,null,null,encoding,null);
					break;
					
					
					case (int)JsonRequestType.JsonRequest_nicheng:
					JsonRequest_nicheng jsonSend_nicheng = sendDataList[0].obj as JsonRequest_nicheng;
					string resolveJson20 = JsonHttp.ResolveJson<JsonRequest_nicheng>(jsonSend_nicheng);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_nicheng,loginUrl ,resolveJson20,null,null,encoding,null);
					break;
					
					
					case (int)JsonRequestType.JsonRequest_openSkillSlot:
					JsonRequest_openSkillSlot jsonSend_openSkillSlot = sendDataList[0].obj as JsonRequest_openSkillSlot;
					string resolveJson21 = JsonHttp.ResolveJson<JsonRequest_openSkillSlot>(jsonSend_openSkillSlot);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_openSkillSlot,loginUrl,resolveJson21,null,null,encoding,null);
					break;


				case (int)JsonRequestType.JsonRequest_AcceptTask:
					// AcceptTask registers its request as a JsonResponse_AcceptTask object, so it
					// is cast back to that type here.
					JsonResponse_AcceptTask jsonSend_AcceptTask = sendDataList[0].obj as JsonResponse_AcceptTask;
					string resolveJson22 = JsonHttp.ResolveJson<JsonResponse_AcceptTask>(jsonSend_AcceptTask);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_AcceptTask,loginUrl,resolveJson22,null,null,encoding,null);
					break;

				case (int)JsonRequestType.JsonRequest_Test1:
					JsonRequest_Test1 jsonSend_t1 = sendDataList[0].obj as JsonRequest_Test1;
					string t1Json = JsonHttp.ResolveJson<JsonRequest_Test1>(jsonSend_t1);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test1,loginUrl,t1Json,null,null,encoding,null);
					break;
				case (int)JsonRequestType.JsonRequest_Test2:
					JsonRequest_Test2 jsonSend_t2 = sendDataList[0].obj as JsonRequest_Test2;
					string t2Json = JsonHttp.ResolveJson<JsonRequest_Test2>(jsonSend_t2);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test2,loginUrl,t2Json,null,null,encoding,null);
					break;
				case (int)JsonRequestType.JsonRequest_Test3:
					JsonRequest_Test3 jsonSend_t3 = sendDataList[0].obj as JsonRequest_Test3;
					string t3Json = JsonHttp.ResolveJson<JsonRequest_Test3>(jsonSend_t3);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test3,loginUrl,t3Json,null,null,encoding,null);
					break;
				case (int)JsonRequestType.JsonRequest_Test4:
					JsonRequest_Test4 jsonSend_t4 = sendDataList[0].obj as JsonRequest_Test4;
					string t4Json = JsonHttp.ResolveJson<JsonRequest_Test4>(jsonSend_t4);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test4,loginUrl,t4Json,null,null,encoding,null);
					break;
				case (int)JsonRequestType.JsonRequest_Test5:
					JsonRequest_Test5 jsonSend_t5 = sendDataList[0].obj as JsonRequest_Test5;
					string t5Json = JsonHttp.ResolveJson<JsonRequest_Test5>(jsonSend_t5);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test5,loginUrl,t5Json,null,null,encoding,null);
					break;
				case (int)JsonRequestType.JsonRequest_Test6:
					JsonRequest_Test6 jsonSend_t6 = sendDataList[0].obj as JsonRequest_Test6;
					string t6Json = JsonHttp.ResolveJson<JsonRequest_Test6>(jsonSend_t6);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test6,loginUrl,t6Json,null,null,encoding,null);
					break;
				case (int)JsonRequestType.JsonRequest_Test7:
					JsonRequest_Test7 jsonSend_t7 = sendDataList[0].obj as JsonRequest_Test7;
					string t7Json = JsonHttp.ResolveJson<JsonRequest_Test7>(jsonSend_t7);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test7,loginUrl,t7Json,null,null,encoding,null);
					break;
				case (int)JsonRequestType.JsonRequest_Test8:
					JsonRequest_Test8 jsonSend_t8 = sendDataList[0].obj as JsonRequest_Test8;
					string t8Json = JsonHttp.ResolveJson<JsonRequest_Test8>(jsonSend_t8);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test8,loginUrl,t8Json,null,null,encoding,null);
					break;
				case (int)JsonRequestType.JsonRequest_Test9:
					JsonRequest_Test9 jsonSend_t9 = sendDataList[0].obj as JsonRequest_Test9;
					string t9Json = JsonHttp.ResolveJson<JsonRequest_Test9>(jsonSend_t9);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test9,loginUrl,t9Json,null,null,encoding,null);
					break;
				case (int)JsonRequestType.JsonRequest_Test10:
					JsonRequest_Test10 jsonSend_t10 = sendDataList[0].obj as JsonRequest_Test10;
					string t10Json = JsonHttp.ResolveJson<JsonRequest_Test10>(jsonSend_t10);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test10,loginUrl,t10Json,null,null,encoding,null);
					break;
				case (int)JsonRequestType.JsonRequest_Test11:
					JsonRequest_Test11 jsonSend_t11 = sendDataList[0].obj as JsonRequest_Test11;
					string t11Json = JsonHttp.ResolveJson<JsonRequest_Test11>(jsonSend_t11);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test11,loginUrl,t11Json,null,null,encoding,null);
					break;
				case (int)JsonRequestType.JsonRequest_Test12:
					JsonRequest_Test12 jsonSend_t12 = sendDataList[0].obj as JsonRequest_Test12;
					string t12Json = JsonHttp.ResolveJson<JsonRequest_Test12>(jsonSend_t12);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test12,loginUrl,t12Json,null,null,encoding,null);
					break;
				case (int)JsonRequestType.JsonRequest_Test13:
					JsonRequest_Test13 jsonSend_t13 = sendDataList[0].obj as JsonRequest_Test13;
					string t13Json = JsonHttp.ResolveJson<JsonRequest_Test13>(jsonSend_t13);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test13,loginUrl,t13Json,null,null,encoding,null);
					break;
				case (int)JsonRequestType.JsonRequest_Test14:
					JsonRequest_Test14 jsonSend_t14 = sendDataList[0].obj as JsonRequest_Test14;
					string t14Json = JsonHttp.ResolveJson<JsonRequest_Test14>(jsonSend_t14);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test14,loginUrl,t14Json,null,null,encoding,null);
					break;
				case (int)JsonRequestType.JsonRequest_Test15:
					JsonRequest_Test15 jsonSend_t15 = sendDataList[0].obj as JsonRequest_Test15;
					string t15Json = JsonHttp.ResolveJson<JsonRequest_Test15>(jsonSend_t15);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test15,loginUrl,t15Json,null,null,encoding,null);
					break;
				case (int)JsonRequestType.JsonRequest_Test16:
					JsonRequest_Test16 jsonSend_t16 = sendDataList[0].obj as JsonRequest_Test16;
					string t16Json = JsonHttp.ResolveJson<JsonRequest_Test16>(jsonSend_t16);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test16,loginUrl,t16Json,null,null,encoding,null);
					break;
				case (int)JsonRequestType.JsonRequest_Test17:
					JsonRequest_Test17 jsonSend_t17 = sendDataList[0].obj as JsonRequest_Test17;
					string t17Json = JsonHttp.ResolveJson<JsonRequest_Test17>(jsonSend_t17);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test17,loginUrl,t17Json,null,null,encoding,null);
					break;
				case (int)JsonRequestType.JsonRequest_Test18:
					JsonRequest_Test18 jsonSend_t18 = sendDataList[0].obj as JsonRequest_Test18;
					string t18Json = JsonHttp.ResolveJson<JsonRequest_Test18>(jsonSend_t18);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test18,loginUrl,t18Json,null,null,encoding,null);
					break;
				case (int)JsonRequestType.JsonRequest_Test19:
					JsonRequest_Test19 jsonSend_t19 = sendDataList[0].obj as JsonRequest_Test19;
					string t19Json = JsonHttp.ResolveJson<JsonRequest_Test19>(jsonSend_t19);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test19,loginUrl,t19Json,null,null,encoding,null);
					break;
				case (int)JsonRequestType.JsonRequest_Test20:
					JsonRequest_Test20 jsonSend_t20 = sendDataList[0].obj as JsonRequest_Test20;
					string t20Json = JsonHttp.ResolveJson<JsonRequest_Test20>(jsonSend_t20);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test20,loginUrl,t20Json,null,null,encoding,null);
					break;
				case (int)JsonRequestType.JsonRequest_Test21:
					JsonRequest_Test21 jsonSend_t21 = sendDataList[0].obj as JsonRequest_Test21;
					string t21Json = JsonHttp.ResolveJson<JsonRequest_Test21>(jsonSend_t21);
					HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test21,loginUrl,t21Json,null,null,encoding,null);
					break;
				}
				// Schedules the next check 3.5 seconds later. On that tick sendCount is still 1
				// from this pass unless a reply reset it, so an unanswered resend ends in the
				// timeout branch.
				Invoke("DelayResendAction",3.5f);
			}
		}
		
	}
	public void SetSceneSound() {
	}
	/// <summary>
	/// Unloads assets that nothing references any longer and then forces a garbage collection. Both
	/// calls run on the calling thread.
	/// </summary>
	public static void ClearUnusedResource() {
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	/// <summary>
	/// Runs every frame in this order: shows a pending raw error, restarts the resend timer after
	/// new requests, handles a cancel signal from ReceiveIndex2, runs the step at the head of
	/// ReceiveIndex, and flushes queued PlayerPrefs data. Cases that return early skip the flush
	/// until the next frame.
	/// </summary>
	void Update()
	{
		if(err905!=string.Empty){
			ReceiveData_905(err905);
			err905 = string.Empty;
		}
		// Cancelling before Invoke keeps only one timer pending. Several requests registered in
		// one frame still lead to a single check 3 seconds later.
		if (delayFlag == true) {//重新将delay重置
			delayFlag = false;
			CancelInvoke("DelayResendAction");
			Invoke("DelayResendAction",3);	
		}
		if(ReceiveIndex2==-2){
			ReceiveIndex2=-1;
			CancelInvoke("DelayResendAction");
			ClearSendList();
		}
		// Reading ReceiveIndex looks at the head of the queue without removing it. Each case
		// removes its step by assigning -1.
		switch(ReceiveIndex)
		{
		// After the first login, saves the id and password received by ReceiveData_FirstLogin to
		// PlayerPrefs.
		case 2:
			ReceiveIndex = -1;
			PlayerPrefs.SetInt("User.id",User.id);
			PlayerPrefs.SetString("User.password", User.password);
			
			break;
		// Only a manual login (YongHuDengLu.shoudong) does any work here. DeleteAll erases every
		// stored preference, the four login values are saved again, the flag is cleared and the
		// load scene starts. For an automatic login, ReceiveData_Login already ran initUserData.
		case 3:
			ReceiveIndex = -1;

			if(YongHuDengLu.shoudong)
			{
				PlayerPrefs.DeleteAll();
				PlayerPrefs.SetString("User.password",User.password);
				PlayerPrefs.SetInt("User.id",User.id);
				PlayerPrefs.SetString("User.username", User.username);
				PlayerPrefs.SetInt("User.loginType", User.loginType);
				YongHuDengLu.shoudong = false;
				Application.LoadLevel("load");
			}
			
			break;
		// Login reward: relies on a ButtonEvent_All existing in the scene to show the reward, then
		// refreshes the money and diamond labels.
		case 4:
			ReceiveIndex = -1;
			ButtonEvent_All buttonEvent_All = FindObjectOfType(typeof(ButtonEvent_All)) as ButtonEvent_All;
			buttonEvent_All.ReceiveDengluJiangli();
			RMoneyOrZuanShi();
			break;
		// Monthly-card reward: in the lobby only the labels are refreshed. On the character info
		// scene the card button is also set to false first.
		case 5:
			ReceiveIndex=-1;
			if(Application.loadedLevelName == "UI_ZhuJieMian")
			{				
				ButtonEvent_All btea = FindObjectOfType(typeof(ButtonEvent_All)) as ButtonEvent_All;
				RMoneyOrZuanShi();
			}
			if(Application.loadedLevelName == "UI_RenWuXInXi")
			{

				YueKaTanChuang btea = FindObjectOfType(typeof(YueKaTanChuang)) as YueKaTanChuang;
				btea.setYueKaButton(false);		
				RMoneyOrZuanShi();
			}
			break;

			
		// Shows the portrait number saved by ReceiveData_submitTaskInformationModification.
		case 6:
			ReceiveIndex=-1;
			SetV.SetTouXiang(User.PortraitNumber.ToString());
			break;
						
		// Writes the pending stronghold diamond total into the reward details panel under
		// RenWuXinXI. If that object is missing, Update returns here and the save flush waits one
		// frame.
		case 7:
			ReceiveIndex=-1;
			GameObject obe = GameObject.Find ("RenWuXinXI"); 
			if (obe == null) {
				return;	
			}
			obe.transform.FindChild ("Panel_jianglixiangqing_new").FindChild ("jianglixiangqing").GetComponent<jianglixiangqing>().SetKelingqujiangli ("", AccumulationPoint.diamondWard.ToString());
			break;
		// The pending total is set to 0 before it is displayed, so the panel shows 0 after a
		// claim. The claimed amount appears in a separate dialog when strongholdDiamonds is not 0.
		case 8:
			ReceiveIndex=-1;
			AccumulationPoint.diamondWard = 0;
			GameObject objss = GameObject.Find ("RenWuXinXI"); 
			if (objss == null) {
				return;	
			}
			if(strongholdDiamonds!=0)
			{
				SetErr905("500","领取奖励获得钻石："+strongholdDiamonds);
			}
			objss.transform.FindChild ("Panel_jianglixiangqing_new").FindChild ("jianglixiangqing").GetComponent<jianglixiangqing>().SetKelingqujiangli ("", AccumulationPoint.diamondWard.ToString());
			break;
		// Item refresh. The labels are updated first. The skill-slot UI is rebuilt only while a
		// purchase guide clone is open and no error dialog clone exists, and the purchase notice
		// appears only if RankData.buShu or RankData.shiJian is above 0.
		case 9:
			ReceiveIndex=-1;
			RMoneyOrZuanShi();
			GameObject jncObj = GameObject.Find("JiNengChao");
			if(jncObj !=null)
			{
				UnityEngine.GameObject goumai = UnityEngine.GameObject.Find("GouMaiYinDao(Clone)");
				if(goumai != null)//只刷新一次
				{
					UnityEngine.GameObject tishi = UnityEngine.GameObject.Find("err905(Clone)");
					if(tishi == null)
					{
						jncObj.GetComponent<JiNengCao>().InItJNC();
						if(RankData.buShu>0||RankData.shiJian>0)
						{
							SetErr905("301","道具已购买成功");
						}
						//道具购买成功提醒
					}

				}
			}
			// In the shop, a monthly user's card button is disabled: its collider is turned off
			// and its sprite is tinted grey at 0.62 on each colour channel.
			if(Application.loadedLevelName == "UI_ShangCheng"){
				if(User.isMonthlyUser==1){
					GameObject xiaoshi = GameObject.Find("SMS_yueKa");
					if(xiaoshi != null){
						BoxCollider bc = xiaoshi.GetComponent<BoxCollider>();
						bc.enabled = false;
						UISprite uisprite = xiaoshi.GetComponent<UISprite>();
						uisprite.color = new Color(0.62f,0.62f,0.62f,1f);
					}
				}
			}
			
			break;
		// Item bought: message id 301 when the skill-slot UI was found and rebuilt, 302 when it is
		// absent.
		case 10:
			ReceiveIndex=-1;
			RMoneyOrZuanShi();
			GameObject jncaObj = GameObject.Find("JiNengChao");
			if(jncaObj!=null)
			{
				jncaObj.GetComponent<JiNengCao>().InItJNC();
				SetErr905("301","道具已购买成功");
			}
			else
			{
				SetErr905("302","道具已购买成功");
			}
			//道具购买成功提醒，此时获得道具直接补用
			break;
		// A logoff needs no screen change, so the step is only removed.
		case 12:
			ReceiveIndex=-1;
			break;
		// Task published: on the pre-battle panel the publish button is hidden, the cancel button
		// is shown and items are requested again. On the result screen JIESU, the publish panel
		// gives way to the failure panel, where the same button swap is made.
		case 15:
			ReceiveIndex=-1;
			GameObject xuanshangfabu = GameObject.Find("fabuxuanshang_button_Use");
			if(xuanshangfabu!=null){
				
				GameObject fabuxuanshang = xuanshangfabu.transform.FindChild("fabuxuanshang").gameObject;
				fabuxuanshang.gameObject.SetActive(false);
				GameObject cexiao = fabuxuanshang.transform.parent.transform.FindChild("cexiaoxuanshang").gameObject;
				cexiao.gameObject.SetActive(true);
				GetPropss ( User.id );
			}
			
			GameObject jiesuanxuanshangfabu = GameObject.Find("JIESU");
			if(jiesuanxuanshangfabu!=null)
			{
				GameObject xuanshangfabushengli = jiesuanxuanshangfabu.transform.FindChild("Panel_fabuxuanshang_new").gameObject;
				xuanshangfabushengli.SetActive(false);
				GameObject xuanshangfabushibai =  jiesuanxuanshangfabu.transform.FindChild("Panel_ShiBai_New").gameObject;
				xuanshangfabushibai.SetActive(true);
				GameObject xuanshangfabushibaiChild = xuanshangfabushibai.transform.FindChild("shibai").FindChild("fabuxuanshang_button_Use").FindChild("fabuxuanshang").gameObject;
				GameObject xuanshangfabushibaiChild2 = xuanshangfabushibai.transform.FindChild("shibai").FindChild("fabuxuanshang_button_Use").FindChild("cexiaoxuanshang").gameObject;
				
				xuanshangfabushibaiChild.SetActive(false);
				xuanshangfabushibaiChild2.SetActive(true);
			}
			break;

		// Task cancelled: the reverse swap. The path lookup sits in an empty catch, so a missing
		// panel in another scene is skipped silently.
		case 16:
			ReceiveIndex = -1;

			YouXIJieSuan yxjs = FindObjectOfType(typeof(YouXIJieSuan)) as YouXIJieSuan;
			if(yxjs!=null)
			{
				yxjs.ChangeFabuOrChexiao(true);
			}
			try{
			GameObject xuanshang = GameObject.Find("UI Root/GameAdjust/YouXI/Panel_Zhanqianzhunbei/zhanqianzhunbei/fabuxuanshang_button_Use").transform.FindChild("cexiaoxuanshang").gameObject;
		   xuanshang.gameObject.SetActive(false);
		   GameObject xuanshang2 = xuanshang.transform.parent.transform.FindChild("fabuxuanshang").gameObject;
		   xuanshang2.SetActive(true);
		  
			}catch{}
			break;
		// Task list loaded. If its panel exists, Xuanshangfabu is flagged to refresh.
		// User.helpMapID is queued for saving. The level button whose rankIndex equals
		// User.serverTask gets a marker, and every other button loses its marker.
		case 17:
			ReceiveIndex = -1;
			GameObject se = GameObject.Find("GameAdjust");
		     if(se != null && se.transform.FindChild("YouXI")!= null){
				GameObject ses = se.transform.FindChild("YouXI").gameObject;
				if(ses != null){
			    Xuanshangfabu z = ses.transform.FindChild("Panel_xuanshangfabu_new").FindChild("xuanshangfabu").GetComponent<Xuanshangfabu>();
					if(z!=null){
						Xuanshangfabu.ChangeXuanshang2Bool = true;
					}
				}
				
			}
			savaData.Add("User.helpMapID",User.helpMapID);
			button[] buttons = FindObjectsOfType(typeof(button)) as button[];
			foreach(button bty in buttons)
			{
				if(bty.rankIndex == User.serverTask)
				{
					GameObject task = GameObject.Find("renwu(Clone)");
					// If a marker clone already exists anywhere, Update returns at once. Buttons
					// not yet visited keep their markers, and the save flush waits until the next
					// frame.
					if(task!=null)return;
					GameObject marker = Instantiate((FindObjectOfType(typeof(InItRankButton)) as InItRankButton).rankBJRenwu) as GameObject;
					marker.transform.parent = bty.gameObject.transform;
					marker.transform.localScale = Vector3.one;
					// The marker is placed at a fixed local offset of 13 by 40 on its button, at
					// unit scale.
					marker.transform.localPosition = new Vector3(13f,40f,0);
				}
				else{
					Transform renwu = bty.transform.FindChild("renwu(Clone)");
					if(renwu != null)
				  	  Destroy(renwu.gameObject);
				}
			}
			
			break;
		// Normal settlement reward: refreshes the labels and plays sound 23.
		// ReceiveData_successInformation queues this step twice, so it runs on two frames in a
		// row.
		case 18:
			ReceiveIndex=-1;
			RMoneyOrZuanShi();
			PlaySoundEffect.PlaySoundAction(23,false,0.66f);
			break;
		// Bounty settlement: switches the result screen to its win state when that screen is
		// present.
		case 19:
			PlaySoundEffect.PlaySoundAction(23,false,0.66f);
			ReceiveIndex=-1;
			YouXIJieSuan yxjss = FindObjectOfType(typeof(YouXIJieSuan)) as YouXIJieSuan;
			if(yxjss!=null){
				yxjss.setWIn();
			}
			break;
		 // Nickname accepted. When MingZi.numState is 1 the dialog is left open and Update
		 // returns. Otherwise the dialog closes and shows the new name.
		 case 20://昵称
			ReceiveIndex = -1;

			if(MingZi.numState==1)
			{
				return;
			}
			MingZi.SetDuiHuaKuang(false, User.gameName);
			break;
		
		// Skill slot opened. The first groove whose isOpen is 2 becomes 1, and the matching slot,
		// numbered from 1, opens on the pre-battle panel. Example: grooves in states [1,2,2] open
		// slot 2 only.
		case 21:
			ReceiveIndex=-1;
			MingZi.SetActive(true);
			for(int i=0;i<User.propsGrooves.Count;i++) {
				PropsGroove propsGroove = User.propsGrooves[i];
				if(propsGroove.isOpen==2){
					propsGroove.isOpen=1;
					GameObject GameStart = GameObject.Find("zhanqianzhunbei");
					if(GameStart!=null)
					{
						GameStart.GetComponent<XieDaiJiNeng>().OpenJN(i+1);
					}
					break;//谜之防御，防止出现两个钥匙开两个道具
				}
			}
			break;
		  
		  // Registration succeeded: saves the account's id, username, password and login type,
		  // then tells the main screen.
		  case 11:
			PlayerPrefs.SetInt("User.id",User.id);
			PlayerPrefs.SetString("User.username", User.username);
			PlayerPrefs.SetString("User.password",User.password);
			PlayerPrefs.SetInt("User.loginType", User.loginType);
			ReceiveIndex = -1;
			
			zhuJieMian.ZhuCeSucced();
			break;
		  // Task accepted: moves to the game scene through GuoDu.
		  case 22:
			ReceiveIndex=-1;
			GuoDu.SetScenes("game");
      break;
		// Item refresh from Test4: only the currency labels change.
		case 26:
			ReceiveIndex=-1;
			RMoneyOrZuanShi();
			break;
		// Unlocks a level. Entry rank-1 of userMapData is set to 2, and the RankMapButton child
		// with that name is redrawn; for example, rank 4 writes index 3 and redraws child "3". The
		// KaiQIChangJing on jieSuoDaGuanKa.Yun opens the scene in both branches, and a leftover
		// jieSuoDaGuanKa.obj is destroyed before unused assets are unloaded.
		case 27://解锁下一关

			User.userMapData[jieSuoDaGuanKa.rank-1 ]=2;
			ZhuJieMian.openNextRank = jieSuoDaGuanKa.rank;
			UnityEngine.GameObject.Find("RankMapButton").transform.FindChild((jieSuoDaGuanKa.rank-1).ToString()).GetComponent<button>().InItXX(jieSuoDaGuanKa.rank-1);
			if(jieSuoDaGuanKa.obj==null)
			{
				jieSuoDaGuanKa.Yun.GetComponent<KaiQIChangJing>().OpenScene();
			}
			else
			{
				jieSuoDaGuanKa.Yun.GetComponent<KaiQIChangJing>().OpenScene();
				UnityEngine.Object.Destroy(jieSuoDaGuanKa.obj);
				UnityEngine.Resources.UnloadUnusedAssets();

			}
			
			ReceiveIndex =  -1;
			RMoneyOrZuanShi();
			break;
		// Boss data was rebuilt by ReceiveData_Test6, so every level button redraws its boss.
		case 28:
			ReceiveIndex = -1;
			button[] objs = FindObjectsOfType(typeof(button)) as button[];
			foreach(button bty in objs)
			{

				bty.UpdateBoss();
			}
			break;
		// The text is appended, not replaced, so each reply adds its content to the label again.
		case 29:
			ReceiveIndex = -1;
			GameObject.Find("tops").GetComponent<UILabel>().text +=tops;
			break;
		// Payment confirmed: clears the purchase component's loading view and local data, then
		// requests items again.
		case 30:
			ReceiveIndex = -1;
			ClearPurchaseData();
			GetPropss ( User.id );
			break;
		// Share reward: refreshes the labels and updates the share button through button1 with
		// fixed arguments.
		case 31:
			ReceiveIndex = -1;
			RMoneyOrZuanShi();
			ButtonAll.me.button1.SetFenXiang(288,10,3);
			break;
		// Lottery label: shows the free-first-draw text while HuoDongIndex.chouJiangIndex is 0 or
		// less, and the 20-diamond cost text once it is above 0.
		case 32:
			ReceiveIndex = -1;
			GameObject.Find("zpshuoming").GetComponent<UILabel>().text = "首次免费";
			if(HuoDongIndex.chouJiangIndex>0)
			{
				GameObject.Find("zpshuoming").GetComponent<UILabel>().text = "消耗20钻";
			}
			break;
		// After a draw, the label always shows the paid text.
		case 33:
			ReceiveIndex = -1;
			RMoneyOrZuanShi();
			GameObject.Find("zpshuoming").GetComponent<UILabel>().text = "消耗20钻";
			break;
		// Draws the status lists from Test12 through the GameData on the Camera object, using its
		// HD_hyd data.
		case 34:
			ReceiveIndex = -1;
			GameObject.Find("Camera").GetComponent<GameData>().GetRankData(GameData.HD_hyd, GameData.HD_hyd_row);
			break;
		// Box claimed: shows a success dialog and refreshes the labels. The box opens through
		// button7 when HuoDongIndex.clickBX is set and through button3 otherwise, and both
		// selections are cleared afterwards.
		case 35:
			ReceiveIndex = -1;
			SetErr905("500","恭喜！领取成功。");
			RMoneyOrZuanShi();
		if(HuoDongIndex.clickBX != null)
			{
				ButtonAll.me.button7.OpenBX(HuoDongIndex.clickBX);
			}
			else
			{
				ButtonAll.me.button3.OPenBaoXiang_1(ButtonAll.me.button3.clickBox);
			}
			HuoDongIndex.clickBX = null;
			ButtonAll.me.button3.clickBox = null;
			break;
		case 36:
			ReceiveIndex = -1;
			RMoneyOrZuanShi();
			break;

		// Recruit code accepted: shows a success dialog with the coin amount and hides the ID
		// input if it exists.
		case 38:
			ReceiveIndex = -1;
			RMoneyOrZuanShi();

			SetErr905("500","应召成功，获得元素币*1288");
			GameObject shuRuID = GameObject.Find("ShuRuID");
			if(shuRuID != null)
			{
				shuRuID.SetActive(false);
			}
			break;
		// Sign-in panel state: flag 1 maps to 2, flag 7 maps to 3, and any other flag maps to 1;
		// flag 1 also lowers countday by one. Example: flag 1, signday 3, countday 5 gives
		// SetQinDao(2, 3, 4, endTime).
		case 39:
			ReceiveIndex = -1;
			if(signInReply[0] == 1)
			{
				signInReply[2]--;
			}
			ButtonAll.me.button5.SetQinDao(signInReply[0] == 1 ? 2 : (signInReply[0] == 7 ? 3 : 1), signInReply[1], signInReply[2], endTime.ToString());

			break;
		// Sign-in reward claimed: the panel marks it and the labels refresh.
		case 40:
			ReceiveIndex = -1;
			ButtonAll.me.button5.LingQuQianDao();
			RMoneyOrZuanShi();
			break;
		// Friend list. Each haoyouzu becomes an entry with the fixed item list {21,22,23,31}, its
		// three box states followed by 0, and its diamond value; button7 then rebuilds the list.
		case 41:
			ReceiveIndex = -1;
			List<HD_HaoYouHaoZhao_Friend> addSource = new List<HD_HaoYouHaoZhao_Friend>();
			int[] haohuaJJ2 = new int[]{21,22,23,31};
			if(friend>0)
			{
				friend = 0;
				ButtonAll.me.button7.SetYzButtonState(1);
			}
			for(int i = 0; i < friendList.Count; i ++)
			{
				haoyouzu yy = friendList[i];
				HD_HaoYouHaoZhao_Friend f = new HD_HaoYouHaoZhao_Friend(yy.id.ToString(), yy.icon.ToString(), yy.nickname, haohuaJJ2,new int[]{yy.box1,yy.box2,yy.box3,0},yy.dimond); 
				addSource.Add(f);
			}
			ButtonAll.me.button7.CreateFriends(addSource);
			break;
		// Friend removed: deletes the entry that HuoDongIndex.clickBX points to and clears that
		// selection.
		case 42:
			ReceiveIndex = -1;
			ButtonAll.me.button7.DeleteFriend(HuoDongIndex.clickBX);
			HuoDongIndex.clickBX = null;
			break;
		// Rebate claimed: claims for the selected entry, clears the selection and refreshes the
		// labels.
		case 43:
			ReceiveIndex = -1;
			ButtonAll.me.button7.LqFanLi(HuoDongIndex.clickBX);
			HuoDongIndex.clickBX = null;
			RMoneyOrZuanShi();
			break;
		}
		// Runs after every step that did not return early, so pairs queued by a handler reach
		// PlayerPrefs in the same frame or the next.
		SetSavaData();
	}

	/// <summary>
	/// Finds the purchase component in the scene. If it exists, its loading view is removed and its
	/// local purchase data cleared; if not, nothing happens.
	/// </summary>
	void ClearPurchaseData()
	{
		AppStore purchase = FindObjectOfType(typeof(AppStore)) as AppStore;
		if(purchase!=null)
		{
			purchase.DeleteJiazai();
			purchase.ClearLocalData();
		}
	}
	
	/// <summary>
	/// Splits the raw error text. Characters 3 to 5 are the three-character id and everything from
	/// index 6 on is the message. Example: a nine-character string "abcXYZmsg" gives id "XYZ" and
	/// message "msg". A string shorter than 6 characters makes Substring throw.
	/// </summary>
	public void ReceiveData_905(string jc)
	{
		
		string id = jc.Substring(3,3);
		string contain = jc.Substring(6,jc.Length-6);
		// The dialog is opened by the GetDataInterface on the object named Camera, which need not
		// be this instance.
		GameObject.Find("Camera").GetComponent<GetDataInterface>().SetErr905(id,contain);
		// Ids 135, 136 and 137 also remove the purchase loading view. SetErr905 returns for 137
		// without showing a dialog.
		if(id=="135"||id=="136"||id=="137")
		{
			AppStore purchase = FindObjectOfType(typeof(AppStore)) as AppStore;
			if(purchase!=null)
			{
				purchase.DeleteJiazai();
			}
		}
	}

	/// <summary>
	/// Flushes savaData. A value whose text parses as an int is stored with SetInt; anything else
	/// falls into the catch and is stored as a string. Example: 3 goes to SetInt, "abc" goes to
	/// SetString. Each table is cleared after its loop, so every pair is written once.
	/// </summary>
	public void SetSavaData()
	{

		if( savaData.Count > 0 )
		{
			foreach (DictionaryEntry de in savaData)
			{
				string en = de.Key.ToString();
				string v = de.Value.ToString();
				try{
					SetData(en,int.Parse(v));
				}catch(Exception){	
					SetData(en,v);
				}
			}
			savaData.Clear();
		}
		
		if( savaPassword.Count >0 )
		{
			foreach (DictionaryEntry de in savaPassword)
			{
				string en = de.Key.ToString();
				string v = de.Value.ToString();
				SetData(en,v);
			}
			savaPassword.Clear();
		}
	}
	
	
	/// <summary>
	/// Stores the two update addresses and the version, sets channel to 0 and queues channel and
	/// version for PlayerPrefs. No screen step is queued.
	/// </summary>
	public void ReceiveData_CheckUpdate(JsonResponse_CheckUpdate jc)
	{
		set2 = "返回检查更新结果";
		Load.isLoad = true;
		DeleteSendDataFromResendList((int)JsonRequestType.JsonRequest_CheckUpdate);
		updateUrl1 = jc.rdz;
		updateUrl2 = jc.bdz;

		channel =0;
		version= jc.bb;
		savaData.Add("channel",channel);
		savaData.Add("version",version);
	}
	
	
	/// <summary>
	/// Takes the server-assigned id and key as User.id and User.password and queues step 2 to save
	/// them.
	/// </summary>
	public void ReceiveData_FirstLogin(JsonResponse_FirstLogin jc)
	{
		DeleteSendDataFromResendList((int)JsonRequestType.JsonRequest_FirstLogin);
		Load.isLoad = true;
		User.id = jc.id;
		User.password = jc.key;
		ReceiveIndex = 2;
	}

	
	/// <summary>
	/// Queues step 3 and adds 0.5 to the loading progress. For an automatic login, initUserData
	/// copies the whole profile here. For a manual login, only the id and login type are taken, and
	/// step 3 saves the credentials and reloads through the load scene.
	/// </summary>
	public void ReceiveData_Login(JsonResponse_Login jc)
	{
		Load.isLoad = true;
		DeleteSendDataFromResendList((int)JsonRequestType.JsonRequest_Login);
		Load.index2+=0.5f;
		User.loginType = jc.lt;
		ReceiveIndex = 3;
	    jcTwo = jc;
		User.id = jc.id;
		
		if(!YongHuDengLu.shoudong)
		{
			initUserData(jc);
		}
	}
	private void InItLog()
	{
	}
	/// <summary>
	/// Each reward becomes a gift entry. Item 32 adds to User.money and item 31 adds to
	/// User.diamond; other items are only listed. Example: rewards (32,100) and (5,1) add 100 money
	/// and list two gifts. Queues step 4.
	/// </summary>
	public void ReceiveData_getReward(JsonResponse_getReward jc)
	{
		DeleteSendDataFromResendList((int)JsonRequestType.JsonRequest_getReward);
		Load.isLoad = true;
		for(int i=0,n=jc.jl.Length; i<n; i++)
		{
			Gift gift = new Gift(jc.jl[i].item.ToString(),jc.jl[i].number.ToString(),"登录奖励");
			User.gifts.Add(gift);
			switch(jc.jl[i].item)
			{
				case 32:
				User.money+=jc.jl[i].number;
				break;
				case 31:
				User.diamond+=jc.jl[i].number;
				break;
			}
		}
		ReceiveIndex = 4;
	}
	
	/// <summary>
	/// Queues step 9 before the work and step 5 after it, so Update runs the label refresh of step
	/// 9 first and the card step 5 next. The reward flag becomes 0, and a new items request is sent
	/// whose reply queues step 9 again.
	/// </summary>
	public void ReceiveData_getCarUserReward(JsonResponse_getCarUserReward jc)
	{
		ReceiveIndex = 9;
		User.isTakeRewardMU = 0;
		DeleteSendDataFromResendList((int)JsonRequestType.JsonRequest_getCarUserReward);
		
		for(int i=0,n=jc.jl.Length; i<n; i++)
		{
			Gift gift = new Gift(jc.jl[i].item.ToString(),jc.jl[i].number.ToString(),"月卡奖励");
			User.gifts.Add(gift);
			switch(jc.jl[i].item)
			{
				case 32:
				User.money+=jc.jl[i].number;
				break;
				case 31:
				User.diamond+=jc.jl[i].number;
				break;
			}
		}
		GetPropss (User.id);
		ReceiveIndex = 5;
	}
	
	
	/// <summary>
	/// Saves the accepted portrait number and queues step 6 to show it.
	/// </summary>
	public void ReceiveData_submitTaskInformationModification(JsonResponse_submitTaskInformationModification jc)
	{
		DeleteSendDataFromResendList((int)JsonRequestType.JsonRequest_submitTaskInformationModification);
		ReceiveIndex = 6;
		User.PortraitNumber = jc.tx;
	}
	
	
	/// <summary>
	/// Rebuilds User.accumulations from the reply, parsing the text fields zsj and ssj as ints, and
	/// sets the pending diamond total that step 7 shows. If a field does not parse, int.Parse
	/// throws part way through and the list stays partly rebuilt.
	/// </summary>
	public void ReceiveData_getStrongholdInformations(JsonResponse_getStrongholdInformations jc)
	{
		ReceiveIndex = 7;
		DeleteSendDataFromResendList((int)JsonRequestType.JsonRequest_getStrongholdInformations);
		Load.isLoad = true;
		User.accumulations.Clear();
		AccumulationPoint.diamondWard = jc.zzs;
		for(int i=0; i<jc.jd.Length; i++)
		{
			User.accumulations.Add(new AccumulationPoint(jc.jd[i].gk,jc.jd[i].szs,int.Parse(jc.jd[i].zsj),int.Parse(jc.jd[i].ssj),jc.jd[i].zzt));
		}
	}
	
	
	/// <summary>
	/// Adds up the item-31 rewards, lists every reward as a gift, asks set26 for the new item
	/// counts and queues step 8. The Test4 reply later queues step 26 for the labels.
	/// </summary>
	public void ReceiveData_getRewardSubmittedStronghold(JsonResponse_getRewardSubmittedStronghold jc)
	{

		DeleteSendDataFromResendList((int)JsonRequestType.JsonRequest_getRewardSubmittedStronghold);
		Load.isLoad = true;
		strongholdDiamonds = 0;
		for(int a=jc.jl.Length,i=0;i<a;i++)
		{
			if(jc.jl[i].item == 31)
			{
				strongholdDiamonds +=jc.jl[i].number;
			}
			Gift gift = new Gift(jc.jl[i].item.ToString(),jc.jl[i].number.ToString(),"据点奖励");
			User.gifts.Add(gift);
		}
		Load.isLoad = true;
		set26(User.id);
		ReceiveIndex = 8;
	}
	
	
	/// <summary>
	/// Overwrites the type and count of each listed item in User.propss, which relies on every lx
	/// already being a key there from initUserData. Money and diamonds are then read back from keys
	/// 32 and 31, so the totals match the item table. Queues step 9.
	/// </summary>
	public void ReceiveData_stageInformations(JsonResponse_stageInformations dj)
	{
		DeleteSendDataFromResendList((int)JsonRequestType.JsonRequest_stageInformations);
		Load.isLoad = true;
		foreach(stageInformation item in dj.dj)
		{
			Props props = User.propss[item.lx.ToString()] as Props;
			props.type = item.lx;
			props.number = item.sl;
		}
		User.money = (User.propss["32"] as Props).number;
		User.diamond = (User.propss["31"] as Props).number;
		User.isMonthlyUser = dj.yk;

		ReceiveIndex = 9;
	}
	
	
	/// <summary>
	/// The reply carries the balances after the purchase, so money and diamonds are assigned, not
	/// added. The bought item's count is set to sl.
	/// </summary>
	public void ReceiveData_bugStage(JsonResponse_bugStage jc)
	{
		ReceiveIndex = 10;
		User.money = jc.jbxh;
		User.diamond = jc.zsxh;
		
		Props props = User.propss[jc.djlx.ToString()] as Props;
		props.number = jc.sl;
		DeleteSendDataFromResendList ((int)JsonRequestType.JsonRequest_bugStage); 
	}

	/// <summary>
	/// Writes User.money and User.diamond into the labels of the current scene, chosen by its build
	/// index. Indices 2, 3 and 5 each have their own label names. Index 1 updates only the diamond
	/// count of an open purchase guide, and any other index changes nothing.
	/// </summary>
	public static void RMoneyOrZuanShi()
	{
		switch(Application.loadedLevel)
		{
		case 2://游戏战斗界面
			GameObject.Find("0jinbidi_lable_Use").transform.FindChild("jinbi").GetComponent<UILabel>().text = User.money.ToString();
			GameObject.Find("zhuanshi_lable_Use").transform.Find("zhuanshi").GetComponent<UILabel>().text = User.diamond.ToString();
			break;
		case 3://大厅准备界面
			GameObject.Find("money").GetComponent<UILabel>().text = User.money.ToString();
			GameObject.Find("zuanshi").GetComponent<UILabel>().text = User.diamond.ToString();
			break;
		case 5://关闭购买月卡页面
			GameObject.Find("jinbiNumber").GetComponent<UILabel>().text = User.money.ToString();
			GameObject.Find("zhuanshiNumber").GetComponent<UILabel>().text = User.diamond.ToString();
			break;
			
		case 1:
			//新手指引购买赋值
			if(GameObject.Find("GouMaiYinDao(Clone)")!=null)
			{
				GameObject.Find("GouMaiYinDao(Clone)").transform.FindChild("myInfo/Label").GetComponent<UILabel>().text= User.diamond.ToString();
			}
			break;
		}
	}
	
	/// <summary>
	/// Takes the registered username and password, sets the login type to 1 and queues step 11 to
	/// store them.
	/// </summary>
	public void ReceiveData_registerInformation(JsonResponse_registerInformation jc)
	{
		DeleteSendDataFromResendList ((int)JsonRequestType.JsonRequest_registerInformation);
		Load.isLoad = true;
		User.username = jc.zh;
		User.password = jc.mm;
		ReceiveIndex = 11;
		User.loginType = 1;
	}
	
	
	public void ReceiveData_logoff(JsonResponse_logoff jc)
	{
		DeleteSendDataFromResendList ((int)JsonRequestType.JsonRequest_logoff);
		ReceiveIndex = 12;
	}
	
	
	/// <summary>
	/// Rebuilds User.propsGrooves from the skill slots in the reply, passing 1f as the fourth
	/// constructor argument, and takes trys as the settlement counter. The quit type is passed to
	/// DeleteSendDataFromResendList, which still empties the whole resend list. No step is queued.
	/// </summary>
	public  void ReceiveData_readyBattle(JsonResponse_readyBattle jc)
	{
		DeleteSendDataFromResendList ((int)JsonRequestType.JsonRequest_quit);
		User.propsGrooves.Clear();
		Load.isLoad = true;
		jieSuanIndex= jc.trys;
		for(int i=0;i<jc.jnc.Length;i++)
		{
			skillSlot ss = jc.jnc[i];
			User.propsGrooves.Add(new PropsGroove(ss.bh,ss.zt,ss.jg,1f,ss.hblx));
		}
	}
	
	
	/// <summary>
	/// Stores the new bounty number and queues it for saving with the indexer, which replaces any
	/// value already pending. Step 15 then swaps the buttons.
	/// </summary>
	public void ReceiveData_releaseReward(JsonResponse_releaseReward jc)
	{
		DeleteSendDataFromResendList((int)JsonRequestType.JsonRequest_releaseReward);
		User.helpMapID = jc.xsbh;
		savaData["User.helpMapID"] = User.helpMapID;
		ReceiveIndex = 15;
	}
	/// <summary>
	/// Sets money from the reply and queues helpMapID 0 for saving. If that Add throws because a
	/// value is already pending, the catch skips the first step assignment. If it succeeds, step 16
	/// is queued twice and runs on two frames.
	/// </summary>
	public void ReceiveData_revocateReward(JsonResponse_revocateReward jc)
	{
		DeleteSendDataFromResendList((int)JsonRequestType.JsonRequest_revocateReward);
		User.money = jc.gb;
		try{
			savaData.Add("User.helpMapID",0);
			ReceiveIndex =16 ;
		} catch(Exception){}
		ReceiveIndex =16 ;
	}

	
	/// <summary>
	/// Replaces the local task list with the tasks in this reply. With exactly one task,
	/// User.helpMapID becomes its number when the publisher is this player's game name, and 0
	/// otherwise.
	/// </summary>
	public void ReceiveData_rewardInformation(JsonResponse_rewardInformation jc)
	{
		DeleteSendDataFromResendList((int)JsonRequestType.JsonRequest_rewardInformation);
		User.tasks.Clear();
		if(jc.xs.Length == 1)
		{
			if(jc.xs[0].fbr == User.gameName)
			{
				User.helpMapID = jc.xs[0].xsbh;
			}
			else 
			{
				User.helpMapID = 0;
			}
		}
		for(int i=0;i<jc.xs.Length;i++)
		{
			// A task of type 1 marks its level as User.serverTask. If several such tasks arrive,
			// the last one wins.
			if(jc.xs[i].lx == 1)
			{
				User.serverTask = jc.xs[i].gkh;
			}
			// Here a counts the entries checked before a match. Example: tasks with ids [5,7] and
			// an incoming id 7 stop at j=1, so a is 1, not 2, and the task is skipped; an incoming
			// id 9 gives a=2 and is added.
			int a = 0;
			for(int j=0;j<User.tasks.Count;j++)
			{
				Task task1 = User.tasks[j];
				if(task1.id == jc.xs[i].xsbh)
				{
					break;
				}
				a ++;
			}
			if(a == User.tasks.Count)
				User.tasks.Add(new Task(jc.xs[i].xsbh, jc.xs[i].lx, jc.xs[i].fbr, jc.xs[i].je, jc.xs[i].gkh, long.Parse(jc.xs[i].fbs),long.Parse(jc.xs[i].yxsj)) );
		}
		ReceiveIndex = 17;
	}

	
	/// <summary>
	/// Clears the items collected in battle first. A first reward of item 1 with number 0 ends the
	/// handler here with no step queued. Otherwise the win screen draws the reward, items are
	/// requested again, and item 32 or 31 adds to money or diamonds. Step 18 is queued at both the
	/// start and the end, so Update runs it twice.
	/// </summary>
	public void ReceiveData_successInformation(JsonResponse_successInformation jc)
	{
		User.propss2.Clear();
		DeleteSendDataFromResendList((int)JsonRequestType.JsonRequest_successInformation);
		if(jc.jl[0].item==1&&jc.jl[0].number==0){
			return;
		}
		ReceiveIndex=18;
		YouXIJieSuan.DrawWinOrLose(jc.jl[0].item,jc.jl[0].number);
		GetPropss ( User.id );
		YouXIJieSuan.jiangliLX = jc.jl[0].item.ToString();
		YouXIJieSuan.jiangliNum = jc.jl[0].number.ToString();
				
		switch(jc.jl[0].item)
		{
			case 32:
			User.money+=jc.jl[0].number;
			break;
			case 31:
			User.diamond+=jc.jl[0].number;
			break;
		}
		ReceiveIndex = 18;
	}
	private void testTime()
	{
		GetPropss ( User.id );
	}
	
	/// <summary>
	/// Uses the same empty-reward test as ReceiveData_successInformation. Otherwise it queues step
	/// 19, sets User.serverTask to -1 when TaskGift found the task in User.tasks, and stores the
	/// reward for the result screen without changing money or diamonds.
	/// </summary>
	public void ReceiveData_rewardSettlement(JsonResponse_rewardSettlement jc)
	{
		User.propss2.Clear();
		DeleteSendDataFromResendList((int)JsonRequestType.JsonRequest_rewardSettlement);
		if(jc.jl[0].item==1&&jc.jl[0].number==0){
			return;
		}
		ReceiveIndex=19;
		if(isServerWard){
			User.serverTask = -1;
		}
		YouXIJieSuan.jiangliLX = jc.jl[0].item.ToString();
		YouXIJieSuan.jiangliNum = jc.jl[0].number.ToString();

		YouXIJieSuan.isXuanShang = true;
	}

	
	/// <summary>
	/// Saves the accepted nickname and queues it for PlayerPrefs with Add. It also sets
	/// MingZi.requestName and queues step 20.
	/// </summary>
	public void ReceiveData_nicheng(JsonResponse_nicheng jc)
	{
		DeleteSendDataFromResendList((int)JsonRequestType.JsonRequest_nicheng);
		Load.isLoad = true;
		User.gameName = jc.nc;
		savaData.Add("User.gameName",User.gameName);
		MingZi.requestName = true;
		ReceiveIndex = 20;
	}
	
	/// <summary>
	/// The reply carries the balances after the purchase, and they are assigned. Step 21 then opens
	/// the slot whose state is 2.
	/// </summary>
	public void ReceiveData_openSkillSlot(JsonResponse_openSkillSlot jc)
	{
		DeleteSendDataFromResendList((int)JsonRequestType.JsonRequest_openSkillSlot);
		User.money = jc.jbs;
		User.diamond = jc.zss;
		ReceiveIndex = 21;
	}
	/// <summary>
	/// Queues step 22, which moves to the game scene.
	/// </summary>
	public void ReceiveData_AcceptTask(JsonResponse_AcceptTask jat)
	{
		DeleteSendDataFromResendList((int)JsonRequestType.JsonRequest_AcceptTask);
		
				ReceiveIndex = 22;
		
	}


	/// <summary>
	/// The Test1 and Test2 replies have no content that is used; they only clear the resend list
	/// and counter.
	/// </summary>
	public void ReceiveData_Test1(JsonResponse_Test1 j1)
	{
		DeleteSendDataFromResendList((int)JsonRequestType.JsonRequest_Test1);
	}
	public void ReceiveData_Test2(JsonResponse_Test2 j2)
	{
		DeleteSendDataFromResendList((int)JsonRequestType.JsonRequest_Test2);
	}
	/// <summary>
	/// Adds each item-31 count to AccumulationPoint.diamondWard and skips other items. Example:
	/// entries (31,5) and (31,3) add 8.
	/// </summary>
	public void ReceiveData_Test3(JsonResponse_Test3 j3)
	{
		Load.isLoad = true;
		DeleteSendDataFromResendList((int)JsonRequestType.JsonRequest_Test3);
		
		for(int i=0; i<j3.jl.Length; i++)
		{
			Int32 item = j3.jl[i].item;
			Int32 no = j3.jl[i].no;
			if(item==31)
			{
				AccumulationPoint.diamondWard+=no;
			}
		}
	}
	/// <summary>
	/// Same item-table refresh as ReceiveData_stageInformations, requested after a stronghold
	/// claim. Queues step 26 for the labels.
	/// </summary>
	public void ReceiveData_Test4(JsonResponse_Test4 j4)
	{
		ReceiveIndex = 26;
		DeleteSendDataFromResendList((int)JsonRequestType.JsonRequest_Test4);
		foreach(stageInformation item in j4.dj)
		{
			Props props = User.propss[item.lx.ToString()] as Props;
			props.type = item.lx;
			props.number = item.sl;
		}
		User.money = (User.propss["32"] as Props).number;
		User.diamond = (User.propss["31"] as Props).number;
	}
	/// <summary>
	/// Assigns the balances, sets the next level to PlayManagement.gameRank+1 and queues step 27,
	/// which unlocks that level.
	/// </summary>
	public void ReceiveData_Test5(JsonResponse_Test5 j5)
	{
		User.money = j5.gold;
		User.diamond = j5.diam;
		ZhuJieMian.openNextRank = PlayManagement.gameRank+1;
		ReceiveIndex = 27;
		DeleteSendDataFromResendList((int)JsonRequestType.JsonRequest_Test5);
	}

	/// <summary>
	/// Rebuilds User.bossAll with one entry per level number as text. Add rejects a level that
	/// appears twice.
	/// </summary>
	public void ReceiveData_Test6(JsonResponse_Test6 j6)
	{
		DeleteSendDataFromResendList((int)JsonRequestType.JsonRequest_Test6);
		User.bossAll.Clear();
		for(int i=0; i<j6.winner.Length; i++)
		{
			JuDianXinXi bossInformation = j6.winner[i];
			
			BossGK bossGK = new BossGK();
			bossGK.SetBossGK1(bossInformation.gk,bossInformation.id,bossInformation.name,bossInformation.logo,bossInformation.jb,bossInformation.zs,bossInformation.score);
			User.bossAll.Add(bossInformation.gk.ToString(),bossGK);
		}
		
		ReceiveIndex  = 28;
	}
	/// <summary>
	/// Keeps only the content of the first entry, which must exist, and queues step 29. This
	/// handler does not touch the resend list.
	/// </summary>
	public void ReceiveData_Test7(JsonResponse_Test7 j7)
	{
		ReceiveIndex = 29;
		
		tops = j7.tp[0].content;

		Load.isLoad = true;
		
	}
	/// <summary>
	/// Purchase confirmation: passes the reply id to the purchase class's static message field,
	/// refreshes the item table and queues step 30.
	/// </summary>
	public void ReceiveData_Test8(JsonResponse_Test8 j8)
	{
		AppStore.receiveServerMessage = j8.id;
		foreach(stageInformation item in j8.jl)
		{
			Props props = User.propss[item.lx.ToString()] as Props;
			props.type = item.lx;
			props.number = item.sl;
		}
		User.money = (User.propss["32"] as Props).number;
		User.diamond = (User.propss["31"] as Props).number;
		ReceiveIndex = 30;
		
	}
	/// <summary>
	/// Item-table refresh after a share. Queues step 31.
	/// </summary>
	public void ReceiveData_Test9(JsonResponse_Test9 j9)
	{
		ReceiveIndex = 31;
		foreach(stageInformation item in j9.jl)
		{
			   Props props = User.propss[item.lx.ToString()] as Props;
			   props.type = item.lx;
				props.number = item.sl;
		}
		User.money = (User.propss["32"] as Props).number;
		User.diamond = (User.propss["31"] as Props).number;
	}
	/// <summary>
	/// Stores the draw, share and sign indices in HuoDongIndex. Step 32 sets the lottery label from
	/// the draw index.
	/// </summary>
	public void ReceiveData_Test10(JsonResponse_Test10 j10)
	{
		ReceiveIndex = 32;
		HuoDongIndex.SetchouJiangIndex(j10.draw);
			HuoDongIndex.fenXiangIndex = j10.share;
			HuoDongIndex.qianDaoIndex = j10.sign;
	}
	/// <summary>
	/// Stores the prize number, refreshes the item table and queues step 33.
	/// </summary>
	public void ReceiveData_Test11(JsonResponse_Test11 j11)
	{
		ReceiveIndex = 33;
		HuoDongIndex.SetjpIndex(j11.no);
		foreach(stageInformation item in j11.jl)
		{
			Props props = User.propss[item.lx.ToString()] as Props;
			props.type = item.lx;
			props.number = item.sl;
		}
		User.money = (User.propss["32"] as Props).number;
		User.diamond = (User.propss["31"] as Props).number;
	}
	/// <summary>
	/// Splits the status and box text on '#'. Example: "1#0#2" gives three entries, and an empty
	/// string gives one empty entry.
	/// </summary>
	public void ReceiveData_Test12(JsonResponse_Test12 j12)
	{
		ReceiveIndex = 34;
		User.HD_HYECS = new List<string>(j12.status.Split('#'));
		User.HD_bxkq = new List<string>(j12.box.Split('#'));

	}
	
	/// <summary>
	/// Item-table refresh after a box claim. Step 35 then opens the chosen box.
	/// </summary>
	public void ReceiveData_Test13(JsonResponse_Test13 j13)
	{
		ReceiveIndex = 35;
		foreach(stageInformation item in j13.jl)
		{
			Props props = User.propss[item.lx.ToString()] as Props;
			props.type = item.lx;
			props.number = item.sl;
		}
		User.money = (User.propss["32"] as Props).number;
		User.diamond = (User.propss["31"] as Props).number;
	}
	/// <summary>
	/// Item-table refresh after a code claim. Step 36 refreshes the labels.
	/// </summary>
	public void ReceiveData_Test14(JsonResponse_Test14 j14)
	{
		ReceiveIndex = 36;
		foreach(stageInformation item in j14.jl)
		{
			Props props = User.propss[item.lx.ToString()] as Props;
			props.type = item.lx;
			props.number = item.sl;
		}
		User.money = (User.propss["32"] as Props).number;
		User.diamond = (User.propss["31"] as Props).number;
	}
	/// <summary>
	/// Stores the public id. No step is queued.
	/// </summary>
	public void ReceiveData_Test15(JsonResponse_Test15 j15)
	{
		Load.isLoad = true;
		User.publicId = j15.fid;
	}

		
	/// <summary>
	/// Queues step 38 only when flag is 1. Any other flag leaves the screen unchanged.
	/// </summary>
	public void ReceiveData_Test16(JsonResponse_Test16 j16)
	{
		if(j16.flag == 1)
		ReceiveIndex = 38;
		
	}

	/// <summary>
	/// Copies the sign-in reply into signInReply and endTime for step 39.
	/// </summary>
	public void ReceiveData_Test17(JsonResponse_Test17 j17)
	{
		ReceiveIndex = 39;
		signInReply[0] = j17.flag;
		signInReply[1] = j17.signday;
		signInReply[2] = j17.countday;
		endTime = j17.endtime;
	}
	/// <summary>
	/// Item-table refresh after a sign-in claim. Queues step 40.
	/// </summary>
	public void ReceiveData_Test18(JsonResponse_Test18 j18)
	{
		ReceiveIndex = 40;
		foreach(stageInformation item in j18.jl)
		{
			Props props = User.propss[item.lx.ToString()] as Props;
			props.type = item.lx;
			props.number = item.sl;
		}
		User.money = (User.propss["32"] as Props).number;
		User.diamond = (User.propss["31"] as Props).number;
	}
	
	/// <summary>
	/// Copies the friend array into a new list, so each reply replaces the previous list instead of
	/// adding to it.
	/// </summary>
	public void ReceiveData_Test19(JsonResponse_Test19 j19)
	{
		friendList = new List<haoyouzu>(j19.fd);
		ReceiveIndex = 41;
		friend = j19.friend;
	}
	/// <summary>
	/// Only queues step 42. The entry to delete comes from HuoDongIndex.clickBX, not from the
	/// reply.
	/// </summary>
	public void ReceiveData_Test20(JsonResponse_Test20 j20)
	{
		ReceiveIndex = 42;
	}
	/// <summary>
	/// Item-table refresh after a rebate claim. Queues step 43.
	/// </summary>
	public void ReceiveData_Test21(JsonResponse_Test21 j21)
	{
		ReceiveIndex = 43;
		foreach(stageInformation item in j21.jl)
		{
			Props props = User.propss[item.lx.ToString()] as Props;
			props.type = item.lx;
			props.number = item.sl;
		}
		User.money = (User.propss["32"] as Props).number;
		User.diamond = (User.propss["31"] as Props).number;
	}
	/// <summary>
	/// The handlers from Test22 to Test26 are subscribed but have empty bodies.
	/// </summary>
	public void ReceiveData_Test22(JsonResponse_Test22 j22)
	{
		
	}
	public void ReceiveData_Test23(JsonResponse_Test23 j23)
	{
		
	}
	public void ReceiveData_Test24(JsonResponse_Test24 j24)
	{
		
	}
	public void ReceiveData_Test25(JsonResponse_Test25 j25)
	{
		
	}
	public void ReceiveData_Test26(JsonResponse_Test26 j26)
	{
		
	}


	/// <summary>
	/// One resend entry: the request object as it was sent, its JsonRequestType value, and two
	/// flags set to sent and not received when it is registered. Because this is a struct, list
	/// elements are copies, so changing a field needs the element written back.
	/// </summary>
	public struct ResendDataStruct{
		public object obj;
		public int type;
		public bool isSend;
		public bool isReceive;
	};

    /// <summary>
    /// The events are static, so without these removals they would keep calling this destroyed
    /// component. Removing with a new delegate instance works because delegates compare equal by
    /// target and method.
    /// </summary>
    void OnDestroy() {
		DelegateEvent.Data_CheckUpdate-=new DelegateEvent.ReceiveData_CheckUpdate (ReceiveData_CheckUpdate);
		DelegateEvent.Data_FirstLogin-=new DelegateEvent.ReceiveData_FirstLogin(ReceiveData_FirstLogin);
       
		DelegateEvent.Data_Login-=new DelegateEvent.ReceiveData_Login (ReceiveData_Login);
		DelegateEvent.Data_getReward-=new DelegateEvent.ReceiveData_getReward (ReceiveData_getReward);
		DelegateEvent.Data_getCarUserReward-=new DelegateEvent.ReceiveData_getCarUserReward (ReceiveData_getCarUserReward);
		DelegateEvent.Data_submitTaskInformationModification-=new DelegateEvent.ReceiveData_submitTaskInformationModification (ReceiveData_submitTaskInformationModification);
		DelegateEvent.Data_getStrongholdInformations-=new DelegateEvent.ReceiveData_getStrongholdInformations (ReceiveData_getStrongholdInformations);
		DelegateEvent.Data_getRewardSubmittedStronghold-=new DelegateEvent.ReceiveData_getRewardSubmittedStronghold (ReceiveData_getRewardSubmittedStronghold);
		DelegateEvent.Data_stageInformations-=new DelegateEvent.ReceiveData_stageInformations (ReceiveData_stageInformations);
		DelegateEvent.Data_bugStage-=new DelegateEvent.ReceiveData_bugStage (ReceiveData_bugStage);
		DelegateEvent.Data_registerInformation-=new DelegateEvent.ReceiveData_registerInformation (ReceiveData_registerInformation);
		DelegateEvent.Data_logoff-=new DelegateEvent.ReceiveData_logoff (ReceiveData_logoff);
		//游戏战斗界面
		DelegateEvent.Data_readyBattle-=new DelegateEvent.ReceiveData_readyBattle (ReceiveData_readyBattle);
		DelegateEvent.Data_releaseReward-=new DelegateEvent.ReceiveData_releaseReward (ReceiveData_releaseReward);
		DelegateEvent.Data_revocateReward-=new DelegateEvent.ReceiveData_revocateReward (ReceiveData_revocateReward);
		DelegateEvent.Data_rewardInformation-=new DelegateEvent.ReceiveData_rewardInformation (ReceiveData_rewardInformation);
		DelegateEvent.Data_successInformation-=new DelegateEvent.ReceiveData_successInformation (ReceiveData_successInformation);
		DelegateEvent.Data_rewardSettlement-=new DelegateEvent.ReceiveData_rewardSettlement (ReceiveData_rewardSettlement);

		DelegateEvent.Data_nicheng-=new DelegateEvent.ReceiveData_nicheng (ReceiveData_nicheng);
		DelegateEvent.Data_openSkillSlot-=new DelegateEvent.ReceiveData_openSkillSlot (ReceiveData_openSkillSlot);

		DelegateEvent.Data_AcceptTask-=new DelegateEvent.ReceiveData_AcceptTask (ReceiveData_AcceptTask);

		DelegateEvent.Data_Test1 -= new DelegateEvent.ReceiveData_Test1(ReceiveData_Test1);
		DelegateEvent.Data_Test2 -= new DelegateEvent.ReceiveData_Test2(ReceiveData_Test2);
		DelegateEvent.Data_Test3 -= new DelegateEvent.ReceiveData_Test3(ReceiveData_Test3);
		DelegateEvent.Data_Test4 -= new DelegateEvent.ReceiveData_Test4(ReceiveData_Test4);
		DelegateEvent.Data_Test5 -= new DelegateEvent.ReceiveData_Test5(ReceiveData_Test5);
		DelegateEvent.Data_Test6 -= new DelegateEvent.ReceiveData_Test6(ReceiveData_Test6);
		DelegateEvent.Data_Test7 -= new DelegateEvent.ReceiveData_Test7(ReceiveData_Test7);
		DelegateEvent.Data_Test8 -= new DelegateEvent.ReceiveData_Test8(ReceiveData_Test8);
		DelegateEvent.Data_Test9 -= new DelegateEvent.ReceiveData_Test9(ReceiveData_Test9);
		DelegateEvent.Data_Test10 -= new DelegateEvent.ReceiveData_Test10(ReceiveData_Test10);
		DelegateEvent.Data_Test11 -= new DelegateEvent.ReceiveData_Test11(ReceiveData_Test11);
		DelegateEvent.Data_Test12 -= new DelegateEvent.ReceiveData_Test12(ReceiveData_Test12);
		DelegateEvent.Data_Test13 -= new DelegateEvent.ReceiveData_Test13(ReceiveData_Test13);
		DelegateEvent.Data_Test14 -= new DelegateEvent.ReceiveData_Test14(ReceiveData_Test14);
		DelegateEvent.Data_Test15 -= new DelegateEvent.ReceiveData_Test15(ReceiveData_Test15);
		DelegateEvent.Data_Test16 -= new DelegateEvent.ReceiveData_Test16(ReceiveData_Test16);
		DelegateEvent.Data_Test17 -= new DelegateEvent.ReceiveData_Test17(ReceiveData_Test17);
		DelegateEvent.Data_Test18 -= new DelegateEvent.ReceiveData_Test18(ReceiveData_Test18);
		DelegateEvent.Data_Test19 -= new DelegateEvent.ReceiveData_Test19(ReceiveData_Test19);
		DelegateEvent.Data_Test20 -= new DelegateEvent.ReceiveData_Test20(ReceiveData_Test20);
		DelegateEvent.Data_Test21 -= new DelegateEvent.ReceiveData_Test21(ReceiveData_Test21);
		DelegateEvent.Data_Test22 -= new DelegateEvent.ReceiveData_Test22(ReceiveData_Test22);
		DelegateEvent.Data_Test23 -= new DelegateEvent.ReceiveData_Test23(ReceiveData_Test23);
		DelegateEvent.Data_Test24 -= new DelegateEvent.ReceiveData_Test24(ReceiveData_Test24);
		DelegateEvent.Data_Test25 -= new DelegateEvent.ReceiveData_Test25(ReceiveData_Test25);
		DelegateEvent.Data_Test26 -= new DelegateEvent.ReceiveData_Test26(ReceiveData_Test26);
	}
	

	//检查游戏内容更新
	public void CheckUpdate(int version,int channel){
		// The parameters hide the static version and channel fields. Only the arguments go into
		// the request, with the channel sent as text.
		JsonRequest_CheckUpdate jsonSend_CheckUpdate = new JsonRequest_CheckUpdate();
		jsonSend_CheckUpdate.bb=version;
		jsonSend_CheckUpdate.qd=channel.ToString();
		netConnectOperation((int)JsonRequestType.JsonRequest_CheckUpdate,jsonSend_CheckUpdate);
		
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_CheckUpdate>(jsonSend_CheckUpdate);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_CheckUpdate,loginUrl,resolveJson,null,null,encoding,null);
	}
	
	//第一次登陆账号
	public  void  GetID()
	{
		// Sends an empty first-login request. The reply supplies the new id and key.
		JsonRequest_FirstLogin jsonSend_FirstLogin = new JsonRequest_FirstLogin ();
		
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_FirstLogin>(jsonSend_FirstLogin);
		netConnectOperation((int)JsonRequestType.JsonRequest_FirstLogin,jsonSend_FirstLogin);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_FirstLogin,loginUrl,resolveJson,null,null,encoding,null);
	}

	//登陆账号
	public void 	log(int id,string password,string username,int loginType,int deleteId )
	{

		// Clears the bounty level before logging in. ReceiveData_rewardInformation sets it again
		// when tasks arrive.
		User.serverTask = -1;
		JsonRequest_Login jsonSend_Login = new JsonRequest_Login ();
		jsonSend_Login.id = id;
		jsonSend_Login.key=password;
		jsonSend_Login.zh = username;
		jsonSend_Login.lx = loginType;
		jsonSend_Login.delid = deleteId;
		
		netConnectOperation((int)JsonRequestType.JsonRequest_Login,jsonSend_Login);
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_Login>(jsonSend_Login);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Login,loginUrl,resolveJson,null,null,encoding,null);
	}

	//游戏签到领奖
	public void SignIn( int  id )
	{
		// Each request method from here on has the same shape: build the request, register it,
		// serialize it and send it. The matching ReceiveData_ handler clears the resend list when
		// the reply arrives.
		JsonRequest_getReward jsonSend_getReward = new JsonRequest_getReward ();
		jsonSend_getReward.id = id;
		netConnectOperation((int)JsonRequestType.JsonRequest_getReward,jsonSend_getReward);
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_getReward>(jsonSend_getReward);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_getReward,loginUrl,resolveJson,null,null,encoding,null);
	}

	//包月用户领奖

	public void MonthlyUser(int id)
	{
		JsonRequest_getCarUserReward jsonSend_getCarUserReward = new JsonRequest_getCarUserReward ();
		jsonSend_getCarUserReward.id = id;
		netConnectOperation((int)JsonRequestType.JsonRequest_getCarUserReward,jsonSend_getCarUserReward);
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_getCarUserReward>(jsonSend_getCarUserReward);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_getCarUserReward,loginUrl,resolveJson,null,null,encoding,null);
	}

	//修改头像
	public void SetPortraitNumber(int id, int PortraitNumber)
	{
		JsonRequest_submitTaskInformationModification jsonSend_submitTaskInformationModification = new JsonRequest_submitTaskInformationModification ();

		jsonSend_submitTaskInformationModification.id = id;

		jsonSend_submitTaskInformationModification.tx = PortraitNumber;
		
		netConnectOperation((int)JsonRequestType.JsonRequest_submitTaskInformationModification,jsonSend_submitTaskInformationModification);
		
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_submitTaskInformationModification>(jsonSend_submitTaskInformationModification);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_submitTaskInformationModification,loginUrl,resolveJson,null,null,encoding,null);
	}

	//获取据点信息
	public void GetAccumulation(int id)
	{
		JsonRequest_strongholdInformation jsonSend_strongholdInformation = new JsonRequest_strongholdInformation ();
		
		jsonSend_strongholdInformation.id = id;
		
		netConnectOperation((int)JsonRequestType.JsonRequest_getStrongholdInformations,jsonSend_strongholdInformation);
		
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_strongholdInformation>(jsonSend_strongholdInformation);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_getStrongholdInformations,loginUrl,resolveJson,null,null,encoding,null);
	}

	//据点积分兑换奖励

	public void AccumulationWard(int id)
	{
		
		JsonRequest_getRewardSubmittedStronghold jsonSend_getRewardSubmittedStronghold = new JsonRequest_getRewardSubmittedStronghold ();
		
		jsonSend_getRewardSubmittedStronghold.id = id;
		
		netConnectOperation((int)JsonRequestType.JsonRequest_getRewardSubmittedStronghold,jsonSend_getRewardSubmittedStronghold);
		
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_getRewardSubmittedStronghold>(jsonSend_getRewardSubmittedStronghold);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_getRewardSubmittedStronghold,loginUrl,resolveJson,null,null,encoding,null);
	}

	//获取道具信息

	public void GetPropss(int id)
	{
		// Used as a general refresh by Start, DelayResendAction, several steps and some handlers.
		// Each call registers a new resend entry and so restarts the timer.
		JsonRequest_stageInformation jsonSend_stageInformation = new JsonRequest_stageInformation ();
		
		jsonSend_stageInformation.id = id;
		
		netConnectOperation((int)JsonRequestType.JsonRequest_stageInformations,jsonSend_stageInformation);
		
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_stageInformation>(jsonSend_stageInformation);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_stageInformations,loginUrl,resolveJson,null,null,encoding,null);
	}

	//购买道具
	public void BuyProps(int id,int type, int number)
	{
		// djlx is the item type and sl the amount. The reply sets the resulting counts and
		// balances.
		JsonRequest_bugStage jsonSend_bugStage = new JsonRequest_bugStage ();
		jsonSend_bugStage.id = id;
		jsonSend_bugStage.djlx = type;
		jsonSend_bugStage.sl = number;
		
		netConnectOperation((int)JsonRequestType.JsonRequest_bugStage,jsonSend_bugStage);
		
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_bugStage>(jsonSend_bugStage);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_bugStage,loginUrl,resolveJson,null,null,encoding,null);
	}
	//用户注册

	public void Registered(int id, string username, string password,string repeatPassword)
	{
		// Sends the password and its repeat exactly as given; nothing is compared here.
		JsonRequest_registerInformation jsonSend_registerInformation = new JsonRequest_registerInformation ();
		
		jsonSend_registerInformation.id = id;
		
		jsonSend_registerInformation.zh = username;
		
		jsonSend_registerInformation.mm = password;
		
		jsonSend_registerInformation.qrmm = repeatPassword;
		
		netConnectOperation((int)JsonRequestType.JsonRequest_registerInformation,jsonSend_registerInformation);
		
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_registerInformation>(jsonSend_registerInformation);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_registerInformation,loginUrl,resolveJson,null,null,encoding,null);
	}
	//注销
	public void Logoff(int id)
	{
		JsonRequest_logoff jsonSend_logoff = new JsonRequest_logoff ();
		
		jsonSend_logoff.id = id;
		
		netConnectOperation((int)JsonRequestType.JsonRequest_logoff,jsonSend_logoff);
		
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_logoff>(jsonSend_logoff);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_logoff,loginUrl,resolveJson,null,null,encoding,null);
	}
	//退出游戏
	public  void Exit(int id)
	{
		// Registers under the quit type, which is the same type ReceiveData_readyBattle passes
		// when it clears the list.
		JsonRequest_quit jsonSend_quit = new JsonRequest_quit ();
		
		jsonSend_quit.id = id;
		
		netConnectOperation((int)JsonRequestType.JsonRequest_quit,jsonSend_quit);
		
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_quit>(jsonSend_quit);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_quit,loginUrl ,resolveJson,null,null,encoding,null);
	}

	//跳转到准备界面

	public void Groove(int id)
	{
		JsonRequest_readyBattle jsonSend_readyBattle = new JsonRequest_readyBattle ();
		
		jsonSend_readyBattle.id = id;
		
		netConnectOperation((int)JsonRequestType.JsonRequest_readyBattle,jsonSend_readyBattle);
		
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_readyBattle>(jsonSend_readyBattle);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_readyBattle,loginUrl,resolveJson,null,null,encoding,null);
	}

	//开启游戏中的技能槽

	public void OpenGroove(int id, int grooveid,int typeMoney,int price)
	{
		// Slot number, currency type and price go to the server. The reply returns the new
		// balances and queues step 21.
		JsonRequest_openSkillSlot jsonSend_openSkillSlot = new JsonRequest_openSkillSlot ();
		jsonSend_openSkillSlot.id = id;
		jsonSend_openSkillSlot.jncbh = grooveid;
		jsonSend_openSkillSlot.hblx =typeMoney;
		jsonSend_openSkillSlot.jg = price;
		
		netConnectOperation((int)JsonRequestType.JsonRequest_openSkillSlot,jsonSend_openSkillSlot);
		
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_openSkillSlot>(jsonSend_openSkillSlot);

		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_openSkillSlot,loginUrl,resolveJson,null,null,encoding,null);
	}

	//添加任务

	public void releaseTask(int id, int mapNumber, int money)
	{
		// gkh is the level number and jbs the coin amount. The reply stores the new bounty number
		// and queues step 15.
		JsonRequest_releaseReward jsonSend_releaseReward = new JsonRequest_releaseReward ();
		
		jsonSend_releaseReward.id = id;
		
		jsonSend_releaseReward.gkh = mapNumber;
		
		jsonSend_releaseReward.jbs = money;
		
		netConnectOperation((int)JsonRequestType.JsonRequest_releaseReward,jsonSend_releaseReward);
		
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_releaseReward>(jsonSend_releaseReward);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_releaseReward,loginUrl,resolveJson,null,null,encoding,null);
	
		taskId=1;
	}
	
	//删除任务

	public void deleteTask(int id,int taskId)
	{
		JsonRequest_revocateReward jsonSend_revocateReward = new JsonRequest_revocateReward ();
		jsonSend_revocateReward.id = id;
		jsonSend_revocateReward.xsbh = taskId;
		netConnectOperation((int)JsonRequestType.JsonRequest_revocateReward,jsonSend_revocateReward);
		
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_revocateReward>(jsonSend_revocateReward);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_revocateReward,loginUrl ,resolveJson,null,null,encoding,null);
		// taskId here is the parameter, which hides the field, so this assignment leaves the field
		// unchanged.
		taskId=1;
	}

	//获取任务清单
	public  void Task (int id, int page,int mapNumber)
	{
		// The reply handler clears User.tasks each time, so only the latest page is kept.
		// SetErr905 asks for pages -2 and 0 after error 085.
		JsonRequest_rewardInformation jsonSend_rewardInformation = new JsonRequest_rewardInformation ();
		
		jsonSend_rewardInformation.id = id;
		
		jsonSend_rewardInformation.ys = page;
		
		jsonSend_rewardInformation.gkh = mapNumber;
		
		netConnectOperation((int)JsonRequestType.JsonRequest_rewardInformation,jsonSend_rewardInformation);
		
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_rewardInformation>(jsonSend_rewardInformation);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_rewardInformation,loginUrl,resolveJson,null,null,encoding,null);
	}

	//接受悬赏任务

	public void AcceptTask(int id, int taskId)
	{
		// The request body is built as a JsonResponse_AcceptTask with id and xsbh, and
		// DelayResendAction casts it back to that type.
		JsonResponse_AcceptTask jsonSend_AcceptTask = new JsonResponse_AcceptTask();
		jsonSend_AcceptTask.id = id;
		jsonSend_AcceptTask.xsbh = taskId;
		netConnectOperation((int)JsonRequestType.JsonRequest_AcceptTask,jsonSend_AcceptTask);
		
		string resolveJson = JsonHttp.ResolveJson<JsonResponse_AcceptTask>(jsonSend_AcceptTask);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_AcceptTask,loginUrl,resolveJson,null,null,encoding,null);
	}
	
	//获取奖励
	public void Gift(int id,int mapNumber,int score,int star)
	{
		// With no collected items and star -1, nothing is sent. A score other than -1 raises
		// jieSuanIndex and registers the request for resending; with score -1 the request goes out
		// with the current counter and is not registered. Example: counter 4 and score 120 give
		// trys 5 and a registered request.
		if(User.propss2.Count == 0&& star == -1)
		{
			return;
		}		
		if(score != -1)
		{
			jieSuanIndex++;
			Debug.Log("set 18  jieSuanIndex  : "+jieSuanIndex);
		}
		JsonRequest_successInformation jsonSend_successInformation = new JsonRequest_successInformation();
		jsonSend_successInformation.trys = jieSuanIndex;
		jsonSend_successInformation.id = id;
		jsonSend_successInformation.gkbh = mapNumber;
		jsonSend_successInformation.df = score;
		jsonSend_successInformation.dfxs = star;
		int index=0;
		// The gl array has one slot per collected item in User.propss2, filled in enumeration
		// order.
		jsonSend_successInformation.gl =  new taskSuccessReward[User.propss2.Count];
		IDictionaryEnumerator enumerator = User.propss2.GetEnumerator();
		while (enumerator.MoveNext())
		{
			Props prop = enumerator.Value as Props;
			jsonSend_successInformation.gl[index].item = prop.type;
			jsonSend_successInformation.gl[index].number = prop.number;
			index++;
		}
		if(score != -1){
			netConnectOperation((int)JsonRequestType.JsonRequest_successInformation,jsonSend_successInformation);
		}
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_successInformation>(jsonSend_successInformation);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_successInformation,loginUrl,resolveJson,null,null,encoding,null);
	}
	
	//悬赏奖励获取
	public void TaskGift(int id,int taskId,int score,int star)
	{
		// Uses the same empty test as Gift, but the counter rises when star is not -1, and the
		// request is always registered.
		if(User.propss2.Count == 0&& star == -1)
		{
			return;
		}
		if(star != -1)
		{
			jieSuanIndex++;
			Debug.Log("set 19  jieSuanIndex  : "+jieSuanIndex);
		}
		isServerWard = false;
		// Marks isServerWard when the task id is among User.tasks, so the reply can clear
		// User.serverTask.
		for(int a=User.tasks.Count, i = 0;i<a;i++)
		{
			Task task = User.tasks[i];
			if(task.id == taskId)
			{
				isServerWard = true;
				break;
			}
		}
		JsonRequest_rewardSettlement jsonSend_rewardSettlement = new JsonRequest_rewardSettlement();
		jsonSend_rewardSettlement.trys = jieSuanIndex;
		jsonSend_rewardSettlement.id = id;
		jsonSend_rewardSettlement.xsbh = taskId;
		jsonSend_rewardSettlement.df = score;
		jsonSend_rewardSettlement.dfxs = star;
		jsonSend_rewardSettlement.gl =  new taskSuccessReward[User.propss2.Count];
		int index=0;
		IDictionaryEnumerator enumerator = User.propss2.GetEnumerator();
		while (enumerator.MoveNext())
		{
			Props prop = enumerator.Value as Props;
			jsonSend_rewardSettlement.gl[index].item = prop.type;
			jsonSend_rewardSettlement.gl[index].number = prop.number;
			index++;
		}
		netConnectOperation((int)JsonRequestType.JsonRequest_rewardSettlement,jsonSend_rewardSettlement);
		
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_rewardSettlement>(jsonSend_rewardSettlement);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_rewardSettlement,loginUrl ,resolveJson,null,null,encoding,null);
	}
	
	//设置昵称
	public void setGameName(int id,string gameName)
	{
		JsonRequest_nicheng jsonSend_nicheng = new JsonRequest_nicheng();
		jsonSend_nicheng.id = id;
		jsonSend_nicheng.nc = gameName;
		
		netConnectOperation((int)JsonRequestType.JsonRequest_nicheng,jsonSend_nicheng);
		
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_nicheng>(jsonSend_nicheng);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_nicheng,loginUrl ,resolveJson,null,null,encoding,null);
	}
	/// <summary>
	/// set23 to set28 register before sending. From set29 on, the request is sent first and
	/// registered after; both happen in the same call, so the resend entry is the same.
	/// </summary>
	public  void set23(int id)
	{
		JsonRequest_Test1 jsonSend_t1 = new JsonRequest_Test1();
		jsonSend_t1.id = id;
		netConnectOperation((int)JsonRequestType.JsonRequest_Test1,jsonSend_t1);
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_Test1>(jsonSend_t1);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test1,loginUrl ,resolveJson,null,null,encoding,null);
	}
	public void set24(int id, int tpid)
	{
		JsonRequest_Test2 jsonSend_t2 = new JsonRequest_Test2();
		jsonSend_t2.id = id;
		jsonSend_t2.tpid = tpid;
		netConnectOperation((int)JsonRequestType.JsonRequest_Test2,jsonSend_t2);
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_Test2>(jsonSend_t2);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test2,loginUrl ,resolveJson,null,null,encoding,null);
	}
	public void set25(int id)
	{
		JsonRequest_Test3 jsonSend_t3 = new JsonRequest_Test3();
		jsonSend_t3.id = id;
		netConnectOperation((int)JsonRequestType.JsonRequest_Test3,jsonSend_t3);
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_Test3>(jsonSend_t3);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test3,loginUrl ,resolveJson,null,null,encoding,null);
	}
	/// <summary>
	/// Also called by ReceiveData_getRewardSubmittedStronghold to refresh the item table after a
	/// claim.
	/// </summary>
	public void set26(int id)
	{
		JsonRequest_Test4 jsonSend_t4 = new JsonRequest_Test4();
		jsonSend_t4.id = id;
		netConnectOperation((int)JsonRequestType.JsonRequest_Test4,jsonSend_t4);
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_Test4>(jsonSend_t4);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test4,loginUrl ,resolveJson,null,null,encoding,null);
	}
	public void set27(int id, int rank, int type)
	{
		JsonRequest_Test5 jsonSend_t5 = new JsonRequest_Test5();
		jsonSend_t5.id = id;
		jsonSend_t5.bh = rank;
		jsonSend_t5.type = type;
		netConnectOperation((int)JsonRequestType.JsonRequest_Test5,jsonSend_t5);
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_Test5>(jsonSend_t5);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test5,loginUrl ,resolveJson,null,null,encoding,null);
	}
	public void set28(int id)
	{
		JsonRequest_Test6 jsonSend_t6 = new JsonRequest_Test6();
		jsonSend_t6.id = id;
		netConnectOperation((int)JsonRequestType.JsonRequest_Test6,jsonSend_t6);
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_Test6>(jsonSend_t6);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test6,loginUrl ,resolveJson,null,null,encoding,null);
	}

	public void set29(int id, int type)
	{
		
		JsonRequest_Test7 jsonSend_t7 = new JsonRequest_Test7();
		jsonSend_t7.id = id;
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_Test7>(jsonSend_t7);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test7,loginUrl ,resolveJson,null,null,encoding,null);
		netConnectOperation((int)JsonRequestType.JsonRequest_Test7,jsonSend_t7);
	}
	/// <summary>
	/// Purchase verification: platform, payment platform, ids, channel, token and product code go
	/// into the request. The reply lands in ReceiveData_Test8.
	/// </summary>
	public void set30(string pt, string zfpt, int id, int userId, int channel, string token, string productCode)
	{
		
		JsonRequest_Test8 jsonSend_t8 = new JsonRequest_Test8();
		jsonSend_t8.pt = pt.ToString();
		jsonSend_t8.zfpt = zfpt.ToString();
		jsonSend_t8.id = id;
		jsonSend_t8.userId = userId;
		jsonSend_t8.channel = channel;
		jsonSend_t8.token = token;
		jsonSend_t8.productCode = productCode;
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_Test8>(jsonSend_t8);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test8,loginUrl ,resolveJson,null,null,encoding,null);
		netConnectOperation((int)JsonRequestType.JsonRequest_Test8,jsonSend_t8);
	}
	public void set31(int id, int to)
	{
		JsonRequest_Test9 jsonSend_t9 = new JsonRequest_Test9();
		jsonSend_t9.id = id;
		jsonSend_t9.to = to;
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_Test9>(jsonSend_t9);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test9,loginUrl ,resolveJson,null,null,encoding,null);
		netConnectOperation((int)JsonRequestType.JsonRequest_Test9,jsonSend_t9);
	}
	public void set32(int id)
	{
		
		JsonRequest_Test10 jsonSend_t10 = new JsonRequest_Test10();
		jsonSend_t10.id = id;
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_Test10>(jsonSend_t10);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test10,loginUrl ,resolveJson,null,null,encoding,null);
		
		netConnectOperation((int)JsonRequestType.JsonRequest_Test10,jsonSend_t10);
	}
	public void set33(int id)
	{
		JsonRequest_Test11 jsonSend_t11 = new JsonRequest_Test11();
		jsonSend_t11.id = id;
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_Test11>(jsonSend_t11);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test11,loginUrl ,resolveJson,null,null,encoding,null);
		netConnectOperation((int)JsonRequestType.JsonRequest_Test11,jsonSend_t11);
	}
	public void set34(int id)
	{
		JsonRequest_Test12 jsonSend_t12 = new JsonRequest_Test12();
		jsonSend_t12.id = id;
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_Test12>(jsonSend_t12);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test12,loginUrl ,resolveJson,null,null,encoding,null);
		netConnectOperation((int)JsonRequestType.JsonRequest_Test12,jsonSend_t12);
	}
	public void set35(int id, int no, int fid)
	{
		JsonRequest_Test13 jsonSend_t13 = new JsonRequest_Test13();
		jsonSend_t13.id = id;
		jsonSend_t13.fid = fid;
		jsonSend_t13.no = no;
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_Test13>(jsonSend_t13);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test13,loginUrl ,resolveJson,null,null,encoding,null);
		netConnectOperation((int)JsonRequestType.JsonRequest_Test13,jsonSend_t13);
	}
	public void set36(int id, string code)
	{
		JsonRequest_Test14 jsonSend_t14 = new JsonRequest_Test14();
		jsonSend_t14.id = id;
		jsonSend_t14.code = code;
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_Test14>(jsonSend_t14);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test14,loginUrl ,resolveJson,null,null,encoding,null);
		netConnectOperation((int)JsonRequestType.JsonRequest_Test14,jsonSend_t14);
	}
	
	
	public void set37(int id)
	{
		JsonRequest_Test15 jsonSend_t15 = new JsonRequest_Test15();
		jsonSend_t15.id = id;
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_Test15>(jsonSend_t15);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test15,loginUrl ,resolveJson,null,null,encoding,null);
		netConnectOperation((int)JsonRequestType.JsonRequest_Test15,jsonSend_t15);
	}

	public void set38(int id, int fid)
	{
		JsonRequest_Test16 jsonSend_t16 = new JsonRequest_Test16();
		jsonSend_t16.id = id;
		jsonSend_t16.fid = fid;
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_Test16>(jsonSend_t16);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test16,loginUrl ,resolveJson,null,null,encoding,null);
		netConnectOperation((int)JsonRequestType.JsonRequest_Test16,jsonSend_t16);
	}
	public void set39(int id)
	{
		JsonRequest_Test17 jsonSend_t17 = new JsonRequest_Test17();
		jsonSend_t17.id = id;
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_Test17>(jsonSend_t17);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test17,loginUrl ,resolveJson,null,null,encoding,null);
		netConnectOperation((int)JsonRequestType.JsonRequest_Test17,jsonSend_t17);
	}
	public void set40(int id, int type)
	{
		JsonRequest_Test18 jsonSend_t18 = new JsonRequest_Test18();
		jsonSend_t18.id = id;
		jsonSend_t18.type = type;
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_Test18>(jsonSend_t18);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test18,loginUrl ,resolveJson,null,null,encoding,null);
		netConnectOperation((int)JsonRequestType.JsonRequest_Test18,jsonSend_t18);
	}
	
	public void set41(int id)
	{
		JsonRequest_Test19 jsonSend_t19 = new JsonRequest_Test19();
		jsonSend_t19.id = id;
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_Test19>(jsonSend_t19);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test19,loginUrl ,resolveJson,null,null,encoding,null);
		netConnectOperation((int)JsonRequestType.JsonRequest_Test19,jsonSend_t19);
	}

	public void set42(int id, int fid)
	{
		JsonRequest_Test20 jsonSend_t20 = new JsonRequest_Test20();
		jsonSend_t20.id = id;
		jsonSend_t20.delid = fid;
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_Test20>(jsonSend_t20);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test20,loginUrl ,resolveJson,null,null,encoding,null);
		netConnectOperation((int)JsonRequestType.JsonRequest_Test20,jsonSend_t20);
	}

	public void set43(int id, int fid)
	{
		JsonRequest_Test21 jsonSend_t21 = new JsonRequest_Test21();
		jsonSend_t21.id = id;
		jsonSend_t21.fid = fid;
		string resolveJson = JsonHttp.ResolveJson<JsonRequest_Test21>(jsonSend_t21);
		HttpWebResponseUtility.CreateGetHttpResponse(JsonRequestType.JsonRequest_Test21,loginUrl ,resolveJson,null,null,encoding,null);
		netConnectOperation((int)JsonRequestType.JsonRequest_Test21,jsonSend_t21);
	}



	/// <summary>
	/// Copies the login reply into User. The xs text holds one digit per level; each character is
	/// parsed on its own, and a non-digit becomes 1. Example: "2201" gives [2,2,0,1]. An empty xs
	/// returns before the gifts and the item table are set, so User.propss keeps its old contents.
	/// </summary>
	void initUserData(JsonResponse_Login jc)
	{
		User.id = jc.id;						//玩家编号
		User.money = jc.jb;						//金币
		User.diamond = jc.zs;					//钻石
		User.PortraitNumber = jc.tx;			//头像编号
		User.gameName = jc.nc;					//玩家昵称
		User.isMonthlyUser = jc.yk;				//月卡
		User.isTakeRewardMU = jc.yqd;			//月卡是否领取
		User.monthlyNumber = jc.yts;			//月卡领取次数
		User.isSignIn = jc.rqd;					//每日签到
		User.signInNumber = jc.ts;				//连续签到次数
		User.helpMap = jc.xsgk;					//悬赏关卡
		// gkzt arrives as text and must parse as an int, or the method throws before the level
		// data is set.
		User.helpMapType = int.Parse(jc.gkzt);	//是否发布悬赏任务
		User.loginType = jc.lt;
		int levelCount = jc.xs.Length;					//地图记录
		
		if(levelCount == 0){return;}
		User.userMapData = new int[levelCount];
		for(int i = 0; i < levelCount; i++)
		{
			try{
			User.userMapData[i] = int.Parse(jc.xs.Substring(i,1));
			}catch(Exception){User.userMapData[i] = 1;}
		}
		for(int i=0;i<jc.jl.Length;i++)
		{
			User.gifts.Add(new Gift(jc.jl[i].item.ToString(),jc.jl[i].number.ToString(),"恭喜签到获得"));
		}
		// Rebuilds the item table from djz, then adds money and diamonds under keys 32 and 31 so
		// that later handlers can read the totals back from it.
		User.propss.Clear();
		foreach(serverTaskReward reward in jc.djz)
		{
			User.propss.Add(reward.item.ToString(),new Props(reward.item.ToString(),reward.number.ToString()));//解析道具信息，并加入字典,
		}
		User.propss.Add("32",new Props("32", jc.jb.ToString()));
		User.propss.Add("31",new Props("31",jc.zs.ToString()));
		
	}
	/// <summary>
	/// Shows an error dialog for a three-character id after remapping it. Ids 137, 057, 062 and 071
	/// return at once, with no dialog and no change to the resend state.
	/// </summary>
	public  void SetErr905(string id,string neiRong)
	{
		if(id =="137"|| id =="057" || id == "062" || id == "071" )
		{
			return;
		}else 
		{
			switch(id)
			{
			// Error 085 clears the local task list and asks again for pages -2 and 0 of the
			// current level, each sent as a new registered request.
			case "085"://任务重置
				User.tasks.Clear();
				Task(User.id,-2,PlayManagement.gameRank);
				Task(User.id,0,PlayManagement.gameRank);
				break;
			case "038":
			case "063":
				id = "316";
				break;
			// These ids all become 306, and 038 and 063 become 316, so the dialog component sees
			// fewer distinct ids. Entries such as 45 and 68 have two digits and match only ids
			// passed in that form.
			case "047":
			case "134":
				//npc/人物npc等id等方面的问题
			case "046":
			case "049":
			case "050":
			case "054":
			case "072":
			case "086":
			case "087":
			case "108":
			case "45":
				id = "306";
				break;
			case "052":
				id="306";
				break;
			case "68":
				id="68";
				break;
			case "064":
				id="307";
				break;
			case "303":
				id = "302";
				break;
			};
		}
		// A particular offline message text replaces the id with 304, whatever the id was.
		if(neiRong == "玩家已离线")
		{
			id = "304";//网络连接断开
		}
		// When no delete is running, any id except 400 empties the resend list and the counter is
		// reset. During a delete, only the flag changes to 2.
		if(clearResendDataFlag != 1)
		{
			if(id !="400")
			{
				sendDataList.Clear();
			}
			clearResendDataFlag = 0;
			sendCount=0;
		}
		else
		{
			clearResendDataFlag=2;
		}

		//------------错误提示
		//适应教学代码
		JiaoXue.GetUserJiaoXueStep();

		// The dialog is placed under Main in the shop scene and under GameAdjust elsewhere, at
		// unit scale and z -1000. It gets the message text and the remapped id.
		GameObject obj = Instantiate(err) as GameObject;
		if(Application.loadedLevelName == "UI_ShangCheng")
	    obj.transform.parent = UnityEngine.GameObject.Find("Main").transform;
		else
	    obj.transform.parent = UnityEngine.GameObject.Find("GameAdjust").transform;
		 obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = new Vector3(0f,0f,-1000);
		obj.transform.FindChild("errLabel").GetComponent<UILabel>().text = neiRong;
		obj.GetComponent<Err905>().errID = id;
		obj.SetActive(true);
		if(id == "400"&&Application.loadedLevelName == "game")
		{
			UILabel yes= obj.transform.FindChild("Yes").FindChild ("Label").GetComponent<UILabel>();
			UILabel no= obj.transform.FindChild("No").FindChild ("Label").GetComponent<UILabel>();
			yes.text = "重试";
			no.text = "放弃";
		}
		// Ids 076 and 077 also queue step 21, so a skill slot in state 2 is opened even on these
		// ids.
		if(id == "077"||id=="076")
		{
			ReceiveIndex = 21;
		}
	}

	 
	/// <summary>
	/// 所有重写的setdata方法
	/// </summary>
	/// <param name="name">Name.</param>
	/// <param name="va">Value.</param>
	public static void SetData(string name, int va)
	{
		// SetSavaData uses the int and string overloads, choosing between them by whether the text
		// parses as an int.
		PlayerPrefs.SetInt (name, va);
	}
	
	public static void SetData(string name, string va)
	{
		PlayerPrefs.SetString (name, va);
	}
	
	public static void SetData(string name, float va)
	{
		PlayerPrefs.SetFloat (name, va);
	}
	
}
