// Stand-in for the phone SDKs: CmBillingAndroid (China Mobile game billing: nothing is ever paid unless
// the host sets a result), BaiDuStat (Baidu analytics: events are logged) and the UMeng namespace
// (UMeng analytics: events are logged).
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
	/// <summary>Every billing index asked for, in order.</summary>
	public static readonly List<string> requests = new List<string>();
	public bool initialized { get; private set; }
	public bool exitDialogShown { get; private set; }

	public void InitializeApp() { initialized = true; Debug.Log("[billing] InitializeApp"); }
	public bool IsMusicEnabled() { return musicEnabled; }
	public void ShowMoreGames() { Debug.Log("[billing] ShowMoreGames"); }
	/// <summary>The SDK's exit dialog; the stand-in's player confirms it, so the application quits.</summary>
	public void ExitWithUI() { exitDialogShown = true; Debug.Log("[billing] ExitWithUI"); Application.Quit(); }

	public void DoBilling(bool useSms, bool isRepeated, string billingIndex, string cpParam, string gameObjectName, string callbackMethod)
	{
		requests.Add(billingIndex);
		string answer = billingIndex + "|" + result;
		Debug.Log("[billing] DoBilling " + billingIndex + " -> " + answer);
		GameObject go = GameObject.Find(gameObjectName);
		if (go != null) go.SendMessage(callbackMethod, answer, SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>Baidu mobile statistics: events are written to the log and kept.</summary>
public static class BaiDuStat
{
	public static readonly List<string> events = new List<string>();
	public static void BaiDuEvent(string eventId) { events.Add(eventId); Debug.Log("[baidu] event " + eventId); }
}

namespace UMeng
{
	/// <summary>UMeng game analytics: events are written to the log and kept.</summary>
	public static class GA
	{
		public static readonly List<string> events = new List<string>();
		public static void StartWithAppKeyAndChannelId(string appKey, string channelId) { Debug.Log("[umeng] start " + appKey + " " + channelId); }
		public static void Event(string eventId) { events.Add(eventId); Debug.Log("[umeng] event " + eventId); }
	}
}
