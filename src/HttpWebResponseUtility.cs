/*
 * Sends requests to a game server with the request type and DES-encrypted content packed into the
 * URL, then parses replies in the same layout and hands the decoded JSON to typed handlers. On the
 * main path, CreateGetHttpResponse(JsonRequestType, ...) chooses a key number, encrypts a marker
 * body and the content, and starts an asynchronous GET. RespCallback then splits the reply into a
 * six-digit header, a 12-character encrypted marker and the encrypted content, and
 * ModifyReceiveData deserializes it by response id and raises the matching DelegateEvent. These
 * steps share static state: keyid, the in-flight request, the last request type, and keyBodyNew,
 * which a Login reply sets and later requests embed. Synchronous variants, a WWW coroutine and
 * plain GET/POST helpers either follow the same header layout or just read text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;
/// <summary>
/// HttpWebRequest获取或上传数据帮助类
/// </summary>
public class HttpWebResponseUtility : MonoBehaviour {
	private static bool isClose = false;
	/// <summary>
	/// Holds the enum name of the last request sent, and later the numeric id of the last reply
	/// dispatched; CreateGetHttpResponse aborts the in-flight request only when this equals the
	/// literal text "null".
	/// </summary>
	public static string lastRequest;
	public static string jsss2;
	#region DES

    /// <summary>
    /// Key table of 200 rows of 8 bytes; the reply's three-digit key number minus one picks the
    /// row, so valid rows are 0 to 199.
    /// </summary>
    public static byte[,] keybytes = new byte[200, 8];
	/// <summary>
	/// String key passed to every DES.EncryptDES and DES.DecryptDES call in this class, alongside a
	/// key row where one is used.
	/// </summary>
	private static string keys = "DES_KEY_PLACEHOLDER"; //密钥
	/// <summary>
	/// Marker encrypted into every synchronous request; those paths drop a reply unless its
	/// decrypted marker equals this value exactly.
	/// </summary>
	private static string keyBody1 = "syvarel903";//第一次加密和转换 
	/// <summary>
	/// Key number shared by all send paths; it is sent as keyid + 1, padded to three digits.
	/// UnityEngine.Random.Range(0, 199) gives 0..198 and rand.Next(1, 199) gives 1..198, so the
	/// header field runs from "001" to "199".
	/// </summary>
	private static int keyid = 0;
	private static int requestid = 0;

	/// <summary>
	/// Only its length (8) is used, to set how many bytes GetBytes copies from a keybytes row.
	/// </summary>
	static byte[] keyssss = new byte[8];

	#endregion
	/// <summary>
	/// Copies row index of keybytes into a new 8-byte array, so callers never hold the shared row.
	/// A header key number of "042" reaches here as index 41; "000" gives -1, and any index outside
	/// 0..199 throws IndexOutOfRangeException.
	/// </summary>
	public static byte[] GetBytes(int index)
	{ 
		// Initialize the array to return
		byte[] ret = new byte[keyssss.Length];
		for(var i = 0; i < keyssss.Length; i++)
		{
			ret[i] = keybytes[index, i];
		}
		return ret; 
	}

	// Use this for initialization
	void Start () {
	}

    private void Update()
    {
    }
    /// <summary>
    /// Aborts whatever request the static field holds; the field is replaced by each asynchronous
    /// send, so this only reaches the latest one.
    /// </summary>
    private void Close()
    {
        if (request != null)
        {
            request.Abort();
            Debug.Log("request.Abort");
        }
    }
    /// <summary>
    /// Blocking variant: the calling thread waits for the full reply. It uses keyBody1 as the
    /// marker and two-argument decryption, and allows 4000 ms for reads and writes. Only
    /// WebException is caught, so parse errors reach the caller.
    /// </summary>
    public static void CreateGetHttpResponse2(JsonRequestType jrt, string url, string strContent, int? timeout, string userAgent, Encoding requestEncoding, CookieCollection cookies)
    {
        try
        {
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentNullException("url");
            }


            string sendData = strContent;
            // Writes the shared keyid, so a later asynchronous call with the same request type
            // reuses this value.
            keyid = UnityEngine.Random.Range(0, 199);
            string body1 = DES.EncryptDES(keyBody1, keys);
            sendData = DES.EncryptDES(sendData, keys);

            string sendHead = FilledLength(keyid + 1) + "001" + (sendData == string.Empty ? string.Empty : "?") + body1 + sendData;
            // URL layout is url + key number + request type + "?" + encrypted marker + encrypted
            // content; the '?' is left out when the encrypted content is empty. For keyid 41 and
            // type 3 the suffix starts "042003?". Types above 999 take more than three digits.
            HttpWebRequest request = WebRequest.Create(url + FilledLength(keyid + 1) + FilledLength((int)jrt) + (sendData == string.Empty ? string.Empty : "?") + body1 + sendData) as HttpWebRequest;
            request.UserAgent = DefaultUserAgent;
            request.Method = "GET";
            request.ReadWriteTimeout = 4000;
            if (!string.IsNullOrEmpty(userAgent))
            {
                request.UserAgent = userAgent;
            }
            if (timeout.HasValue)
            {
                request.Timeout = timeout.Value;
            }
            if (cookies != null)
            {
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(cookies);
            }
            // GetResponse blocks until headers arrive or Timeout expires; a failure here throws
            // WebException, which the outer catch swallows silently.
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            string encoding = "utf-8";
            using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(encoding)))
            {
                string strGetData = sr.ReadToEnd();
                // The header is everything before the first '?'. A reply with no '?' makes
                // Substring(0, -1) throw ArgumentOutOfRangeException, which is not caught here.
                int pos = strGetData.IndexOf('?');
                string head = strGetData.Substring(0, pos);
                // The header must be exactly six characters: three for the key number and three
                // for the response id.
                if (head.Length != 6)
                {
                    response.Close();
                    request.Abort(); return;
                }
                string keyDe = head.Substring(0, 3);

                string requestHead = head.Substring(3, 3);
                string validData = strGetData.Substring(pos + 1, strGetData.Length - pos - 1);
                // The encrypted marker is always the first 12 characters after the '?'; the rest
                // is the encrypted content.
                string body1En = validData.Substring(0, 12);
                string body1De = DES.DecryptDES(body1En, keys);
                if (body1De != keyBody1)
                {
                    response.Close();
                    request.Abort(); return;
                }
                string dataContentEn = validData.Substring(12, validData.Length - 12);
                string dataContentDe = DES.DecryptDES(dataContentEn, keys);
                // A decryption result identical to its input drops the reply without dispatching
                // anything.
                if (dataContentDe == dataContentEn)
                {
                    response.Close();
                    request.Abort(); return;
                }
                // The three-digit response id, such as "003", is parsed to an int and selects the
                // handler in ModifyReceiveData.
                ModifyReceiveData(body1De, int.Parse(requestHead), dataContentDe);
            }
            response.Close();
            request.Abort();
        }
        catch (WebException)
        {
        }
    }
    /// <summary>
    /// Unity coroutine: yield return www suspends until the download completes, and the parse then
    /// runs on the main thread. It decrypts with the key row named in the reply header and accepts
    /// the reply when characters 4..6 of the decrypted marker are "903". Malformed text throws out
    /// of the coroutine.
    /// </summary>
    public IEnumerator WWWLoadData(string data)
    {
        WWW www = new WWW(data);
        yield return www;
        if (www.error != null)
        {
            Debug.Log("www.erro " + www.error);
        }
        else
        {
            string strGet = www.text;
            Debug.Log("www.text " + www.text);
            string strGetData = strGet;
            int pos = strGetData.IndexOf('?');
            string head = strGetData.Substring(0, pos);
            if (head.Length == 6)
            {
                string keyDe = head.Substring(0, 3);
                // Header "042..." selects keybytes row 41.
                byte[] keyss = GetBytes(int.Parse(keyDe) - 1);
                string requestHead = head.Substring(3, 3);
                string validData = strGetData.Substring(pos + 1, strGetData.Length - pos - 1);
                string body1En = validData.Substring(0, 12);
                string body1De = DES.DecryptDES(body1En, keys, keyss);
                // For a decrypted marker "0000903", Substring(4, 3) is "903", so the reply is
                // accepted.
                string body1De1 = body1De.Substring(4, 3);
                if (body1De1 == "903")
                {
                    string dataContentEn = validData.Substring(12, validData.Length - 12);
                    string dataContentDe = DES.DecryptDES(dataContentEn, keys, keyss);
                    if (dataContentDe != dataContentEn)
                    {
                        ModifyReceiveData(body1De, int.Parse(requestHead), dataContentDe);
                    }
                }
            }
        }
    }
    /// <summary>
    /// The first four characters of the decrypted marker from the last Login reply;
    /// CreateGetHttpResponse pads it and appends "903" before encrypting it as the marker.
    /// </summary>
    public static string keyBodyNew = string.Empty;
	/// <summary>
	/// Type of the previous asynchronous request. A repeat of the same type keeps keyid unchanged.
	/// </summary>
	private static JsonRequestType jsonRequestType = JsonRequestType.JsonRequest_CheckUpdate;
	private static bool isSameRequest = false;
	/// <summary>
	/// The in-flight asynchronous request, replaced on every call to CreateGetHttpResponse and read
	/// by Close and by the abort check.
	/// </summary>
	static HttpWebRequest request = null;
	private static string sendDataWsl = string.Empty;
	/// <summary>
	/// Main asynchronous send path. It records the request type, chooses or keeps keyid, builds the
	/// marker from keyBodyNew, and starts BeginGetResponse; RespCallback finishes the work. Only
	/// WebException is caught, so a null request at the abort step throws to the caller.
	/// </summary>
	public static void CreateGetHttpResponse(JsonRequestType jrt,string url, string strContent, int? timeout, string userAgent, Encoding requestEncoding, CookieCollection cookies)
	{
		if (lastRequest == "null")
		{
			request.Abort();
		}
		lastRequest = jrt.ToString();

        // Same type as last time means isSameRequest is true and keyid is not redrawn. Because
        // jsonRequestType starts at CheckUpdate and keyid at 0, a first CheckUpdate call sends key
        // number "001".
        if (jsonRequestType != jrt)
        {
            isSameRequest = false;
            jsonRequestType = jrt;
        }
        else
        {
            isSameRequest = true;
        }
		// Set to 1 when a request starts; ModifyReceiveData sets it to 2 once a reply is parsed.
		GetDataInterface.isfa = 1;
		try
		{
			if (string.IsNullOrEmpty(url))
			{
				throw new ArgumentNullException("url");
			}

			string sendData = strContent;
			// A new System.Random is created per call, seeded from the clock.
			System.Random rand = new System.Random();
            if (!isSameRequest)
            {
                keyid = rand.Next(1, 199);
            }
			DES.SetKeyContent(keyid);
                // Pads to at least four characters and appends "903" only while shorter than
                // seven. "" becomes "0000903" and "12" becomes "0012903"; after a Login reply sets
                // four characters, the marker is those four plus "903".
                if (keyBodyNew.Length < 7)
                {
                    keyBodyNew=keyBodyNew.PadLeft(4, '0') + "903";
                }
                string body1 = DES.EncryptDES(keyBodyNew, keys);
				sendData = DES.EncryptDES(sendData, keys);

			string  requestHead = FilledLength(keyid + 1) + "001" + (sendData == string.Empty ? string.Empty : "?") + body1 + sendData;
			// Same URL layout as the blocking variants; the request is stored in the static field
			// so the next call or Close can abort it.
			request = WebRequest.Create(url + FilledLength(keyid + 1) + FilledLength((int)jrt) + (sendData == string.Empty ? string.Empty : "?") + body1 + sendData) as HttpWebRequest;
			request.KeepAlive = true;
			// A 3000 ms timeout; a timed-out or aborted request ends in RespCallback's
			// WebException catch.
			request.Timeout = 3000;
			// RequestState carries this exact request to the callback. The static field may
			// already point to a newer request by then, which is why RespCallback uses rs.Request.
			RequestState rs = new RequestState();
            rs.Request = request;
			// BeginGetResponse returns at once; RespCallback runs later on a thread-pool thread,
			// not Unity's main thread. Every handler it reaches through ModifyReceiveData runs on
			// that thread too.
			IAsyncResult result = request.BeginGetResponse(new AsyncCallback(RespCallback), rs);
		}
		catch (WebException erro)
		{
			Debug.Log("尝试连接Web服务出现异常：" + erro.Message);
		}
	}
    public static void RespCallback(IAsyncResult ar)
    {

        // The local request shadows the static field so this callback closes only the request it
        // was started for.
        RequestState rs = (RequestState)ar.AsyncState;
	    HttpWebRequest request = rs.Request;
        HttpWebResponse response;
        // A request aborted by the next one, timed out (Mono keeps Timeout on this path) or refused, ends here; the resend timer deals with it.
        try { response = (HttpWebResponse)request.EndGetResponse(ar); }
        catch (WebException) { return; }
        string encoding = "utf-8";
        // So does a reply cut off or not in the wire format (no '?', a short or bad header): nothing may escape this thread.
        try {
        using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(encoding)))
        {
            string strGetData = sr.ReadToEnd();
			
            // The header is the text before the first '?'; a missing '?' makes Substring throw,
            // which the catch below absorbs.
            int pos = strGetData.IndexOf('?');
            string head = strGetData.Substring(0, pos);
            if (head.Length != 6)
            {
                response.Close();
                request.Abort(); return;
            }
            string keyDe = head.Substring(0, 3);
            // The key number selects the decryption row: "042" uses row 41. "000" or anything
            // above "200" throws inside GetBytes and ends in the catch.
            byte[] keyss = GetBytes(int.Parse(keyDe) - 1);

            string requestHead = head.Substring(3, 3);

            string validData = strGetData.Substring(pos + 1, strGetData.Length - pos - 1);
            string body1En = validData.Substring(0, 12);
            // Decrypts with the string key plus the selected row, unlike the blocking variants,
            // which pass only the string key.
            string body1De = DES.DecryptDES(body1En, keys, keyss);
            string body1De1 = body1De.Substring(4, 3);
            // Characters 4..6 of the decrypted marker must be "903"; a marker shorter than seven
            // characters throws in Substring and lands in the catch.
            if (body1De1 != "903")
            {
                response.Close();
                request.Abort(); return;
            }
            string dataContentEn = validData.Substring(12, validData.Length - 12);
            string dataContentDe = DES.DecryptDES(dataContentEn, keys, keyss);
            if (dataContentDe == dataContentEn)
            {
                response.Close();
                request.Abort(); return;
            }
			
            // Dispatch also runs on this callback thread, so any exception from a handler is
            // swallowed by the catch below.
            ModifyReceiveData(body1De, int.Parse(requestHead), dataContentDe);
        }
        } catch (Exception) { }
        // Reached after a normal dispatch or after the catch; the early-return branches close and
        // abort for themselves.
        response.Close();
        request.Abort();
    }
    /// <summary>
    /// Blocking variant identical to CreateGetHttpResponse2 except for a 2000 ms read/write
    /// timeout.
    /// </summary>
    public static void CreateGetHttpResponse1(JsonRequestType jrt, string url, string strContent, int? timeout, string userAgent, Encoding requestEncoding, CookieCollection cookies)
	{
		try
		{
			if (string.IsNullOrEmpty(url))
			{
				throw new ArgumentNullException("url");
			}


			string sendData = strContent;
			// Redraws the shared keyid on every call, whatever type was sent before.
			keyid = UnityEngine.Random.Range(0, 199);
			string body1 = DES.EncryptDES(keyBody1, keys);
			sendData = DES.EncryptDES(sendData, keys);

			string sendHead = FilledLength(keyid + 1) + "001" + (sendData == string.Empty ? string.Empty : "?") + body1 + sendData;
			HttpWebRequest request = WebRequest.Create(url + FilledLength(keyid + 1) + FilledLength((int)jrt) + (sendData == string.Empty ? string.Empty : "?") + body1 + sendData) as HttpWebRequest;
			request.UserAgent = DefaultUserAgent;
			request.Method = "GET";
			request.ReadWriteTimeout = 2000;
			if (!string.IsNullOrEmpty(userAgent))
			{
				request.UserAgent = userAgent;
			}
			if (timeout.HasValue)
			{
				request.Timeout = timeout.Value;
			}
			if (cookies != null)
			{
				request.CookieContainer = new CookieContainer();
				request.CookieContainer.Add(cookies);
			}
			HttpWebResponse response = (HttpWebResponse)request.GetResponse();
			string encoding = "utf-8";
			using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(encoding)))
			{
				string strGetData = sr.ReadToEnd();
				int pos = strGetData.IndexOf('?');
				string head = strGetData.Substring(0, pos);
				if (head.Length != 6)
				{
					response.Close();
					request.Abort(); return;
				}
				string keyDe = head.Substring(0, 3);

				string requestHead = head.Substring(3, 3);
				string validData = strGetData.Substring(pos + 1, strGetData.Length - pos - 1);
				string body1En = validData.Substring(0, 12);
				string body1De = DES.DecryptDES(body1En, keys);
				// Requires an exact match with keyBody1, not just the "903" suffix checked by the
				// asynchronous path.
				if (body1De != keyBody1)
				{
					response.Close();
					request.Abort(); return;
				}
				string dataContentEn = validData.Substring(12, validData.Length - 12);
				string dataContentDe = DES.DecryptDES(dataContentEn, keys);
				if (dataContentDe == dataContentEn)
				{
					response.Close();
					request.Abort(); return;
				}
				ModifyReceiveData(body1De, int.Parse(requestHead), dataContentDe);
			}
			response.Close();
			request.Abort();
		}
		catch (WebException)
		{
		}
	}
	/// <summary>
	/// 解析接收到的数据，用于分配处理数据
	/// </summary>
	private static void ModifyReceiveData(string body1De, int responseId, string responseContent)
	{
		// These two flags are updated before any parsing, so even a "905" reply marks a response
		// as received.
		GetDataInterface.ReceiveIndex2 = -2;
		GetDataInterface.isfa = 2;
		// Content beginning "905" is stored whole in GetDataInterface.err905, and no handler runs
		// and lastRequest is left unchanged. Content shorter than three characters makes Substring
		// throw; RespCallback absorbs that, while the blocking variants let it reach the caller.
		if (responseContent.Substring(0, 3) == "905")
		{
			string errTime = responseContent.Substring(3, 3);
			string errInf = responseContent.Substring(6, responseContent.Length - 6);
			GetDataInterface.err905 = responseContent;
			return;
		}
		// After a dispatch, lastRequest holds a number such as "3", never the literal "null".
		lastRequest = responseId.ToString();
		// Each matched id deserializes the content with JsonHttp.MergeJson into its response type
		// and passes it to the matching DelegateEvent sender; ids with no case are ignored.
		switch (responseId)
		{
            case (int)JsonRequestType.JsonRequest_CheckUpdate:
				JsonResponse_CheckUpdate jrcu_classPerson = JsonHttp.MergeJson<JsonResponse_CheckUpdate>(responseContent);
				DelegateEvent.SendReceiveData_C1(jrcu_classPerson);
				break;
			case (int)JsonRequestType.JsonRequest_FirstLogin:
				JsonResponse_FirstLogin jfl_classPerson = JsonHttp.MergeJson<JsonResponse_FirstLogin>(responseContent);
				DelegateEvent.SendReceiveData_C2(jfl_classPerson);
				break;
			case (int)JsonRequestType.JsonRequest_Login:
				// Only Login changes keyBodyNew, taking the first four characters of the decrypted
				// marker; the next asynchronous request embeds them.
				keyBodyNew = body1De.Substring(0, 4);
				JsonResponse_Login jg_classPerson = JsonHttp.MergeJson<JsonResponse_Login>(responseContent);
				DelegateEvent.SendReceiveData_C3(jg_classPerson);
				break;
			case (int)JsonRequestType.JsonRequest_getReward:
				JsonResponse_getReward jgr_classPerson = JsonHttp.MergeJson<JsonResponse_getReward>(responseContent);
				DelegateEvent.SendReceiveData_C4(jgr_classPerson);
				break;
			case (int)JsonRequestType.JsonRequest_getCarUserReward:
				JsonResponse_getCarUserReward jgcur_classPerson = JsonHttp.MergeJson<JsonResponse_getCarUserReward>(responseContent);
				DelegateEvent.SendReceiveData_C5(jgcur_classPerson);
				break;
			case (int)JsonRequestType.JsonRequest_submitTaskInformationModification:
				JsonResponse_submitTaskInformationModification jstim_classPerson = JsonHttp.MergeJson<JsonResponse_submitTaskInformationModification>(responseContent);
				DelegateEvent.SendReceiveData_C6(jstim_classPerson);
				break;
			case (int)JsonRequestType.JsonRequest_getStrongholdInformations:
				JsonResponse_getStrongholdInformations jgsi_classPerson = JsonHttp.MergeJson<JsonResponse_getStrongholdInformations>(responseContent);
				DelegateEvent.SendReceiveData_C7(jgsi_classPerson);
				break;
			case (int)JsonRequestType.JsonRequest_getRewardSubmittedStronghold:
				JsonResponse_getRewardSubmittedStronghold jgrss_classPerson = JsonHttp.MergeJson<JsonResponse_getRewardSubmittedStronghold>(responseContent);
				DelegateEvent.SendReceiveData_C8(jgrss_classPerson);
				break;
			case (int)JsonRequestType.JsonRequest_stageInformations:
				JsonResponse_stageInformations jsi_classPerson = JsonHttp.MergeJson<JsonResponse_stageInformations>(responseContent);
				DelegateEvent.SendReceiveData_C9(jsi_classPerson);
				break;
			case (int)JsonRequestType.JsonRequest_bugStage:
				JsonResponse_bugStage jbs_classPerson = JsonHttp.MergeJson<JsonResponse_bugStage>(responseContent);
				DelegateEvent.SendReceiveData_C10(jbs_classPerson);
				break;
			case (int)JsonRequestType.JsonRequest_registerInformation:
				JsonResponse_registerInformation jri_classPerson = JsonHttp.MergeJson<JsonResponse_registerInformation>(responseContent);
				DelegateEvent.SendReceiveData_C11(jri_classPerson);
				break;
			case (int)JsonRequestType.JsonRequest_logoff:
				JsonResponse_logoff jl_classPerson = JsonHttp.MergeJson<JsonResponse_logoff>(responseContent);
				DelegateEvent.SendReceiveData_C12(jl_classPerson);
				break;
			// A bugGold reply is parsed up to here but not deserialized or dispatched.
			case (int)JsonRequestType.JsonRequest_bugGold:
				break;
			case (int)JsonRequestType.JsonRequest_readyBattle:
				JsonResponse_readyBattle jrb_classPerson = JsonHttp.MergeJson<JsonResponse_readyBattle>(responseContent);
				DelegateEvent.SendReceiveData_C14(jrb_classPerson);
				break;
			case (int)JsonRequestType.JsonRequest_releaseReward:
				JsonResponse_releaseReward jr_classPerson = JsonHttp.MergeJson<JsonResponse_releaseReward>(responseContent);
				DelegateEvent.SendReceiveData_C15(jr_classPerson);
				break;
			case (int)JsonRequestType.JsonRequest_revocateReward:
				JsonResponse_revocateReward jrr_classPerson = JsonHttp.MergeJson<JsonResponse_revocateReward>(responseContent);
				DelegateEvent.SendReceiveData_C16(jrr_classPerson);
				break;
			case (int)JsonRequestType.JsonRequest_rewardInformation:
				JsonResponse_rewardInformation jri2_classPerson = JsonHttp.MergeJson<JsonResponse_rewardInformation>(responseContent);
				DelegateEvent.SendReceiveData_C17(jri2_classPerson);
				break;
			case (int)JsonRequestType.JsonRequest_successInformation:
				JsonResponse_successInformation jsi2_classPerson = JsonHttp.MergeJson<JsonResponse_successInformation>(responseContent);
				DelegateEvent.SendReceiveData_C18(jsi2_classPerson);
				break;
			case (int)JsonRequestType.JsonRequest_rewardSettlement:
				JsonResponse_rewardSettlement jrs_classPerson = JsonHttp.MergeJson<JsonResponse_rewardSettlement>(responseContent);
				DelegateEvent.SendReceiveData_C19(jrs_classPerson);
				break;
			case (int)JsonRequestType.JsonRequest_nicheng:
				JsonResponse_nicheng jn_classPerson = JsonHttp.MergeJson<JsonResponse_nicheng>(responseContent);
				DelegateEvent.SendReceiveData_C20(jn_classPerson);
				break;
			case (int)JsonRequestType.JsonRequest_openSkillSlot:
				JsonResponse_openSkillSlot jos_classPerson = JsonHttp.MergeJson<JsonResponse_openSkillSlot>(responseContent);
				DelegateEvent.SendReceiveData_C21(jos_classPerson);
				break;
			case (int)JsonRequestType.JsonRequest_AcceptTask:
				JsonResponse_AcceptTask jat_classPerson = JsonHttp.MergeJson<JsonResponse_AcceptTask>(responseContent);
				DelegateEvent.SendReceiveData_C22(jat_classPerson);
				break;
            // The Test1..Test26 ids follow the same deserialize-and-send pattern, each with its
            // own response type and sender.
            case (int)JsonRequestType.JsonRequest_Test1:
                JsonResponse_Test1 jt1_classPerson = JsonHttp.MergeJson<JsonResponse_Test1>(responseContent);
                DelegateEvent.SendReceiveData_Test1(jt1_classPerson);
                break;
            case (int)JsonRequestType.JsonRequest_Test2:
                JsonResponse_Test2 jt2_classPerson = JsonHttp.MergeJson<JsonResponse_Test2>(responseContent);
                DelegateEvent.SendReceiveData_Test2(jt2_classPerson);
                break;
            case (int)JsonRequestType.JsonRequest_Test3:
                JsonResponse_Test3 jt3_classPerson = JsonHttp.MergeJson<JsonResponse_Test3>(responseContent);
                DelegateEvent.SendReceiveData_Test3(jt3_classPerson);
                break;
            case (int)JsonRequestType.JsonRequest_Test4:
                JsonResponse_Test4 jt4_classPerson = JsonHttp.MergeJson<JsonResponse_Test4>(responseContent);
                DelegateEvent.SendReceiveData_Test4(jt4_classPerson);
                break;
            case (int)JsonRequestType.JsonRequest_Test5:
                JsonResponse_Test5 jt5_classPerson = JsonHttp.MergeJson<JsonResponse_Test5>(responseContent);
                DelegateEvent.SendReceiveData_Test5(jt5_classPerson);
                break;
            case (int)JsonRequestType.JsonRequest_Test6:
                JsonResponse_Test6 jt6_classPerson = JsonHttp.MergeJson<JsonResponse_Test6>(responseContent);
                DelegateEvent.SendReceiveData_Test6(jt6_classPerson);
                break;
            case (int)JsonRequestType.JsonRequest_Test7:
                JsonResponse_Test7 jt7_classPerson = JsonHttp.MergeJson<JsonResponse_Test7>(responseContent);
                DelegateEvent.SendReceiveData_Test7(jt7_classPerson);
                break;
            case (int)JsonRequestType.JsonRequest_Test8:
                JsonResponse_Test8 jt8_classPerson = JsonHttp.MergeJson<JsonResponse_Test8>(responseContent);
                DelegateEvent.SendReceiveData_Test8(jt8_classPerson);
                break;
            case (int)JsonRequestType.JsonRequest_Test9:
                JsonResponse_Test9 jt9_classPerson = JsonHttp.MergeJson<JsonResponse_Test9>(responseContent);
                DelegateEvent.SendReceiveData_Test9(jt9_classPerson);
                break;
            case (int)JsonRequestType.JsonRequest_Test10:
                JsonResponse_Test10 jt10_classPerson = JsonHttp.MergeJson<JsonResponse_Test10>(responseContent);
                DelegateEvent.SendReceiveData_Test10(jt10_classPerson);
                break;
            case (int)JsonRequestType.JsonRequest_Test11:
                JsonResponse_Test11 jt11_classPerson = JsonHttp.MergeJson<JsonResponse_Test11>(responseContent);
                DelegateEvent.SendReceiveData_Test11(jt11_classPerson);
                break;
            case (int)JsonRequestType.JsonRequest_Test12:
                JsonResponse_Test12 jt12_classPerson = JsonHttp.MergeJson<JsonResponse_Test12>(responseContent);
                DelegateEvent.SendReceiveData_Test12(jt12_classPerson);
                break;
            case (int)JsonRequestType.JsonRequest_Test13:
                JsonResponse_Test13 jt13_classPerson = JsonHttp.MergeJson<JsonResponse_Test13>(responseContent);
                DelegateEvent.SendReceiveData_Test13(jt13_classPerson);
                break;
            case (int)JsonRequestType.JsonRequest_Test14:
                JsonResponse_Test14 jt14_classPerson = JsonHttp.MergeJson<JsonResponse_Test14>(responseContent);
                DelegateEvent.SendReceiveData_Test14(jt14_classPerson);
                break;
            case (int)JsonRequestType.JsonRequest_Test15:
                JsonResponse_Test15 jt15_classPerson = JsonHttp.MergeJson<JsonResponse_Test15>(responseContent);
                DelegateEvent.SendReceiveData_Test15(jt15_classPerson);
                break;
            case (int)JsonRequestType.JsonRequest_Test16:
                JsonResponse_Test16 jt16_classPerson = JsonHttp.MergeJson<JsonResponse_Test16>(responseContent);
                DelegateEvent.SendReceiveData_Test16(jt16_classPerson);
                break;
            case (int)JsonRequestType.JsonRequest_Test17:
                JsonResponse_Test17 jt17_classPerson = JsonHttp.MergeJson<JsonResponse_Test17>(responseContent);
                DelegateEvent.SendReceiveData_Test17(jt17_classPerson);
                break;
            case (int)JsonRequestType.JsonRequest_Test18:
                JsonResponse_Test18 jt18_classPerson = JsonHttp.MergeJson<JsonResponse_Test18>(responseContent);
                DelegateEvent.SendReceiveData_Test18(jt18_classPerson);
                break;
            case (int)JsonRequestType.JsonRequest_Test19:
                JsonResponse_Test19 jt19_classPerson = JsonHttp.MergeJson<JsonResponse_Test19>(responseContent);
                DelegateEvent.SendReceiveData_Test19(jt19_classPerson);
                break;
            case (int)JsonRequestType.JsonRequest_Test20:
                JsonResponse_Test20 jt20_classPerson = JsonHttp.MergeJson<JsonResponse_Test20>(responseContent);
                DelegateEvent.SendReceiveData_Test20(jt20_classPerson);
                break;
            case (int)JsonRequestType.JsonRequest_Test21:
                JsonResponse_Test21 jt21_classPerson = JsonHttp.MergeJson<JsonResponse_Test21>(responseContent);
                DelegateEvent.SendReceiveData_Test21(jt21_classPerson);
                break;
            case (int)JsonRequestType.JsonRequest_Test22:
                JsonResponse_Test22 jt22_classPerson = JsonHttp.MergeJson<JsonResponse_Test22>(responseContent);
                DelegateEvent.SendReceiveData_Test22(jt22_classPerson);
                break;
            case (int)JsonRequestType.JsonRequest_Test23:
                JsonResponse_Test23 jt23_classPerson = JsonHttp.MergeJson<JsonResponse_Test23>(responseContent);
                DelegateEvent.SendReceiveData_Test23(jt23_classPerson);
                break;
            case (int)JsonRequestType.JsonRequest_Test24:
                JsonResponse_Test24 jt24_classPerson = JsonHttp.MergeJson<JsonResponse_Test24>(responseContent);
                DelegateEvent.SendReceiveData_Test24(jt24_classPerson);
                break;
            case (int)JsonRequestType.JsonRequest_Test25:
                JsonResponse_Test25 jt25_classPerson = JsonHttp.MergeJson<JsonResponse_Test25>(responseContent);
                DelegateEvent.SendReceiveData_Test25(jt25_classPerson);
                break;
            case (int)JsonRequestType.JsonRequest_Test26:
                JsonResponse_Test26 jt26_classPerson = JsonHttp.MergeJson<JsonResponse_Test26>(responseContent);
                DelegateEvent.SendReceiveData_Test26(jt26_classPerson);
                break;

			// Response id 905 does nothing; this differs from content starting with "905", which
			// is handled above the switch.
			case 905:

				break;
		}

	}

	/// <summary>
	/// Blocking send with empty content and a fixed type field "002". It checks the reply header
	/// and marker like the other variants but passes nothing to ModifyReceiveData.
	/// </summary>
	public static void CreateGetHttpResponse(string url, Person2 p, int? timeout, string userAgent, Encoding requestEncoding, CookieCollection cookies)
	{
		try
		{
			if (string.IsNullOrEmpty(url))
			{
				throw new ArgumentNullException("url");
			}


			string sendData = string.Empty;
			keyid = UnityEngine.Random.Range(0, 199);
			string body1 = DES.EncryptDES(keyBody1, keys);
			sendData = DES.EncryptDES(sendData, keys);

			string sendHead = FilledLength(keyid + 1) + "002" + (sendData == string.Empty ? string.Empty : "?") + body1 + sendData;
			// The type field is the literal "002", not a padded JsonRequestType value.
			HttpWebRequest request = WebRequest.Create(url + FilledLength(keyid + 1) + "002" + (sendData == string.Empty ? string.Empty : "?") + body1 + sendData) as HttpWebRequest;
			request.UserAgent = DefaultUserAgent;
			request.Method = "GET";
			request.ReadWriteTimeout = 2000;
			if (!string.IsNullOrEmpty(userAgent))
			{
				request.UserAgent = userAgent;
			}
			if (timeout.HasValue)
			{
				request.Timeout = timeout.Value;
			}
			if (cookies != null)
			{
				request.CookieContainer = new CookieContainer();
				request.CookieContainer.Add(cookies);
			}
			HttpWebResponse response = (HttpWebResponse)request.GetResponse();
			string encoding = "utf-8";
			using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(encoding)))
			{
				string strGetData = sr.ReadToEnd();
				int pos = strGetData.IndexOf('?');
				string head = strGetData.Substring(0, pos);
				if (head.Length != 6)
				{
					response.Close();
					request.Abort(); return;
				}
				string keyDe = head.Substring(0, 3);
				string requestHead = head.Substring(3, 3);
				string validData = strGetData.Substring(pos + 1, strGetData.Length - pos - 1);
				string body1En = validData.Substring(0, 12);
				string body1De = DES.DecryptDES(body1En, keys);
				if (body1De != keyBody1)
				{
					response.Close();
					request.Abort(); return;
				}
				string dataContentEn = validData.Substring(12, validData.Length - 12);
				string dataContentDe = DES.DecryptDES(dataContentEn, keys);
			}
			response.Close();
			request.Abort();
		}
		catch (WebException)
		{
		}
	}

	/// <summary>
	/// Blocking send of a key=value query string, encrypted like other content; {a:1, b:2} becomes
	/// "a=1&amp;b=2" before encryption. Keys and values are not URL-encoded. The reply is checked
	/// but not dispatched.
	/// </summary>
	public static void CreateGetHttpResponse(string url, IDictionary<string, string> parameters, int? timeout, string userAgent, Encoding requestEncoding, CookieCollection cookies)
	{
		try
		{
			if (string.IsNullOrEmpty(url))
			{
				throw new ArgumentNullException("url");
			}
			StringBuilder buffer = new StringBuilder();
			if (parameters != null && parameters.Count > 0)
			{
				int i = 0;
				foreach (string key in parameters.Keys)
				{
					if (i > 0)
					{
						buffer.AppendFormat("&{0}={1}", key, parameters[key]);
					}
					else
					{
						buffer.AppendFormat("{0}={1}", key, parameters[key]);
					}
					i++;
				}
			}
			string sendData = buffer.ToString();
			keyid = UnityEngine.Random.Range(0, 199);
			string body1 = DES.EncryptDES(keyBody1, keys);
			sendData = DES.EncryptDES(sendData, keys);

			string sendHead = FilledLength(keyid + 1) + "002" + (sendData == string.Empty ? string.Empty : "?") + body1 + sendData;
			// The URL carries "102" as its type field.
			HttpWebRequest request = WebRequest.Create(url + FilledLength(keyid + 1) + "102" + (sendData == string.Empty ? string.Empty : "?") + body1 + sendData) as HttpWebRequest;
			request.UserAgent = DefaultUserAgent;
			request.Method = "GET";
			request.ReadWriteTimeout = 2000;
			if (!string.IsNullOrEmpty(userAgent))
			{
				request.UserAgent = userAgent;
			}
			if (timeout.HasValue)
			{
				request.Timeout = timeout.Value;
			}
			if (cookies != null)
			{
				request.CookieContainer = new CookieContainer();
				request.CookieContainer.Add(cookies);
			}
			HttpWebResponse response = (HttpWebResponse)request.GetResponse();
			string encoding = "utf-8";
			using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(encoding)))
			{
				string strGetData = sr.ReadToEnd();
				int pos = strGetData.IndexOf('?');
				string head = strGetData.Substring(0, pos);
				if (head.Length != 6)
				{
					response.Close();
					request.Abort(); return;
				}
				string keyDe = head.Substring(0, 3);

				string requestHead = head.Substring(3, 3);
				string validData = strGetData.Substring(pos + 1, strGetData.Length - pos - 1);
				string body1En = validData.Substring(0, 12);
				string body1De = DES.DecryptDES(body1En, keys);
				if (body1De != keyBody1)
				{
					response.Close();
					request.Abort(); return;
				}
				string dataContentEn = validData.Substring(12, validData.Length - 12);
				string dataContentDe = DES.DecryptDES(dataContentEn, keys);
			}
			response.Close();
			request.Abort();
		}
		catch (WebException)
		{
		}
	}

	#region MyRegion
	/// <summary>
	/// Left-pads with zeros to at least three characters: 7 gives "007" and 42 gives "042", while
	/// 1234 stays "1234". Values already three or more characters are returned as is.
	/// </summary>
	private static string FilledLength(int index)
	{
		string str = index.ToString();
		while (str.Length < 3) { str = "0" + str; }
		return str;
	}
	/// <summary>
	/// Form POST whose response text is only logged. Errors, including a null requestEncoding or an
	/// empty url, throw to the caller, because nothing here is caught.
	/// </summary>
	public static void CreatePostHttpResponse(string url, IDictionary<string, string> parameters, int? timeout, string userAgent, Encoding requestEncoding, CookieCollection cookies)
	{
		if (string.IsNullOrEmpty(url))
		{
			throw new ArgumentException("url");
		}
		if (requestEncoding == null)
		{
			throw new ArgumentNullException("ruequestEncoding");
		}
		HttpWebRequest request = null;
		if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
		{
			// ServerCertificateValidationCallback is a process-wide static, so after any https
			// call it applies to every later request in the process.
			ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
			request = WebRequest.Create(url) as HttpWebRequest;
			// HTTPS requests here are forced to HTTP/1.0.
			request.ProtocolVersion = HttpVersion.Version10;
		}
		else
		{
			request = (HttpWebRequest)WebRequest.Create(url);
		}
		request.ReadWriteTimeout = 2000;
		request.Method = "POST";
		request.ContentType = "application/x-www-form-urlencoded";
		if (!string.IsNullOrEmpty(userAgent))
		{
			request.UserAgent = userAgent;
		}
		else
		{
			request.UserAgent = DefaultUserAgent;
		}
		if (timeout.HasValue)
		{
			request.Timeout = timeout.Value;
		}
		if (cookies != null)
		{
			request.CookieContainer = new CookieContainer();
			request.CookieContainer.Add(cookies);
		}
		//如果需要POST数据
		if (parameters != null && parameters.Count > 0)
		{
			// Builds "k1=v1&k2=v2" in dictionary enumeration order, without URL-encoding, and
			// writes it in requestEncoding.
			StringBuilder buffer = new StringBuilder();
			int i = 0;
			foreach (string key in parameters.Keys)
			{
				if (i > 0)
				{
					buffer.AppendFormat("&{0}={1}", key, parameters[key]);
				}
				else
				{
					buffer.AppendFormat("{0}={1}", key, parameters[key]);
				}
				i++;
			}
			byte[] data = requestEncoding.GetBytes(buffer.ToString());
			using (Stream stream = request.GetRequestStream())
			{
				stream.Write(data, 0, data.Length);
			}
		}
		// The response is decoded as UTF-8 regardless of requestEncoding.
		HttpWebResponse response = (HttpWebResponse)request.GetResponse();

		string encoding = "utf-8";

		using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(encoding)))
		{
			Debug.Log(sr.ReadToEnd());
		}
	}
	/// <summary>
	/// Accepts a server certificate only when no SSL policy error is reported.
	/// </summary>
	private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
	{
		return errors == SslPolicyErrors.None;
	}
	#endregion

	/// <summary>
	/// 请求指定地址并返回响应文本
	/// </summary>
	/// <param name="Url"></param>
	/// <param name="type"></param>
	/// <returns></returns>
	public static string GetUrltoHtml(string Url, string type)
	{
		// Any failure, including an unknown encoding name in type such as a misspelled "utf-8",
		// returns an empty string instead of throwing.
		try
		{
			System.Net.WebRequest wReq = System.Net.WebRequest.Create(Url);
			System.Net.WebResponse wResp = wReq.GetResponse();
			System.IO.Stream s = wResp.GetResponseStream();
			using (System.IO.StreamReader sr = new System.IO.StreamReader(s, System.Text.Encoding.GetEncoding(type)))
			{
				return sr.ReadToEnd();
			}
		}
		catch (System.Exception)
		{

		}
		return string.Empty;
	}
	/// <summary>
	/// The POST body is always UTF-8; strEncoding only decodes the reply. Exceptions propagate to
	/// the caller.
	/// </summary>
	public static string OpenReadWithHttp(string URL, string strPostdata, string strEncoding)
	{
		System.Text.Encoding encoding = System.Text.Encoding.UTF8;

		HttpWebRequest request = WebRequest.Create(URL) as HttpWebRequest;

		request.Method = "POST";
		request.Accept = "text/html, application/xhtml+xml, */*";
		request.ContentType = "application/x-www-form-urlencoded";

		byte[] bytes = encoding.GetBytes(strPostdata);
		request.ContentLength = bytes.Length;
		using (Stream rs = request.GetRequestStream()) rs.Write(bytes, 0, bytes.Length);
		HttpWebResponse response = (HttpWebResponse)request.GetResponse();
		using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(strEncoding)))
		{
			return sr.ReadToEnd();
		}
	}

	private static int BUFFER_SIZE = 1024;
	/// <summary>
	/// Sent by the blocking GET variants and by CreatePostHttpResponse unless the caller supplies a
	/// non-empty userAgent.
	/// </summary>
	private static readonly string DefaultUserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1;SV1)";
}
