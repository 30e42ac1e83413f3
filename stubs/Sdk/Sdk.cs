// Stand-in for the phone SDKs: CmBillingAndroid (China Mobile game billing: nothing is ever paid unless
// the host sets a result), BaiDuStat (Baidu analytics: events are logged and kept) and the UMeng namespace
// (UMeng analytics and sharing: shares are logged and kept).
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The billing SDK's bridge. DoBilling reports its result at once, as the SDK's callback does, by
/// SendMessage(callbackMethod, "billingIndex|code") to the named object; the code is `result`
/// ("1" paid, "2" failed, "3" cancelled), "2" unless the host changed it.
/// </summary>
public class CmBillingAndroid
{
	static CmBillingAndroid instance;
	public static CmBillingAndroid Instance { get { return instance ?? (instance = new CmBillingAndroid()); } }

	/// <summary>Host's part: the result code the next purchases get.</summary>
	public static string result = "2";
	/// <summary>Host's part: whether the phone's music setting is on.</summary>
	public static bool musicEnabled = true;

	public void InitializeApp() { Debug.Log("[billing] InitializeApp"); }
	public bool IsMusicEnabled() { return musicEnabled; }
	public void ShowMoreGames() { Debug.Log("[billing] ShowMoreGames"); }
	/// <summary>The SDK's exit dialog; the stand-in's player confirms it, so the application quits.</summary>
	public void ExitWithUI() { Debug.Log("[billing] ExitWithUI"); Application.Quit(); }

	public void DoBilling(bool useSms, bool isRepeated, string billingIndex, string cpParam, string gameObjectName, string callbackMethod)
	{
		string answer = billingIndex + "|" + result;
		Debug.Log("[billing] DoBilling " + billingIndex + " -> " + answer);
		GameObject go = GameObject.Find(gameObjectName);
		if (go != null) go.SendMessage(callbackMethod, answer, SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>Baidu mobile statistics: events are written to the log and kept in order.</summary>
public static class BaiDuStat
{
	/// <summary>Host's part: the events sent so far.</summary>
	public static readonly List<string> events = new List<string>();
	public static void BaiDuEvent(string eventId) { Debug.Log("[baidu] event " + eventId); events.Add(eventId); }
}

namespace UMeng
{
	/// <summary>UMeng game analytics: the game only names the namespace.</summary>
	public static class GA
	{
	}

	/// <summary>UMeng sharing: the share sheet of a kind (1 the game, 2 an invitation); a share is
	/// written to the log and kept in order.</summary>
	public static class Social
	{
		/// <summary>Host's part: the kinds shared so far.</summary>
		public static readonly List<int> shares = new List<int>();
		public static void Share(int kind) { Debug.Log("[umeng] share " + kind); shares.Add(kind); }
	}
}
