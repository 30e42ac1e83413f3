/*
 * Drives the shop scene against the in-process server from ServerTest. Each test runs the start
 * until login, stores the wanted tab in prefs, then opens the shop. Purchases are checked on the
 * labels, on the client's User data and on the server's Player record, and BaiDuStat events are
 * checked as well. The billing result and the event list are static, so the constructor and
 * Dispose reset them.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : ServerTest
{
	public ShopTests()
	{
		// The event list is static and would otherwise carry events from earlier tests into the
		// assertions below.
		BaiDuStat.events.Clear();
	}

	/// <summary>
	/// Tests set the result to "1" for a paid SMS. Under "2", an SMS click changes nothing, as the
	/// unpaid test shows.
	/// </summary>
	public override void Dispose() { base.Dispose(); CmBillingAndroid.result = "2"; }

	/// <summary>The start, then the shop on the tab LoadScene.LoadShangcheng stored; the player's server record.</summary>
	Player OpenShop(int tab)
	{
		Engine.LoadNow("load");
		// By this scene the login has finished, so User.id is set for the lookup in the return.
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "KaiChangShiPin", 3000));
		PlayerPrefs.SetInt("shangcheng", tab);
		Engine.LoadNow("UI_ShangCheng");
		Engine.RunFrames(2);
		// This is the server's own object, so later assertions see every change the server makes
		// to it.
		return server.players[User.id];
	}

	static string Text(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }

	static bool Dialog(string code, string text)
	{
		// A dialog counts only if it is a clone of the err905 prefab carrying both the code and
		// the label text. Other dialogs that are open do not stop a match.
		return UnityEngine.Object.FindObjectsOfType(typeof(Err905)).Cast<Err905>().Any(e => e.name == "err905(Clone)" && e.errID == code && e.transform.FindChild("errLabel").GetComponent<UILabel>().text == text);
	}

	[Fact]
	public void TabsListThePriceTableAndATappedRowShowsItsDetail()
	{
		OpenShop(0);
		Transform table = GameObject.Find("shangdian").transform.FindChild("daoju_ScrollView_Use/Scroll View/root/Table");
		Assert.Equal(24, table.childCount);
		Shop row = table.GetComponentsInChildren<Shop>().First(s => s.orderidID == "3");
		Assert.Equal("8", row.transform.FindChild("price").GetComponent<UILabel>().text);
		Assert.Equal("zuanshi", row.transform.FindChild("priceType").GetComponent<UISprite>().spriteName);
		// Row "3" shows price 8 with the zuanshi sprite and has its chuxiao marker shown.
		Assert.True(row.transform.FindChild("chuxiao").gameObject.activeSelf);

		// Switching tabs hides the item table and shows the SMS buttons; switching back resets the
		// tab's sprite.
		Engine.Click(GameObject.Find("zuanshi_new"));
		Assert.False(table.gameObject.activeInHierarchy);
		Assert.NotNull(GameObject.Find("SMS_6"));
		Engine.Click(GameObject.Find("daoju_new"));
		Assert.Equal("anniudi", GameObject.Find("daoju_new").GetComponent<UISprite>().spriteName);

		// A press and a release at the row's jineng child, one Step apart, make the tap that fills
		// the detail panel from User.propss["3"].
		Vector3 at = Camera.main.WorldToScreenPoint(row.transform.FindChild("jineng").position);
		Input.SetMouse(at, 0, true);
		Engine.Step();
		Input.SetMouse(at, 0, false);
		Engine.Step();
		Assert.Equal("ji3", GameObject.Find("jinengtubiao").GetComponent<UISprite>().spriteName);
		Assert.Equal("去除元素", Text("mingcheng"));
		Assert.Equal("1", Text("shuliang"));
		Assert.Equal((User.propss["3"] as Props).shuoMing, Text("jinengxinxi"));
	}

	[Fact]
	public void BuyingTakesThePriceAndRefusesWhatThePlayerCannotPay()
	{
		Player player = OpenShop(1);
		Transform table = GameObject.Find("shangdian").transform.FindChild("daoju_ScrollView_Use/Scroll View/root/Table");
		// Finds a row by its order id and returns that row's goumai button.
		Func<string, GameObject> buy = order => table.GetComponentsInChildren<Shop>().First(s => s.orderidID == order).transform.FindChild("goumai").gameObject;

		// Order 21 costs gold and adds one of item 1. The client prop, the server record and the
		// label must agree, and the buy logs one event.
		Engine.Click(buy("21"));
		Assert.True(Engine.RunUntil(() => Dialog("302", "道具已购买成功"), 200));
		Assert.Equal("900", Text("money"));
		Assert.Equal(900, player.gold);
		Assert.Equal(4, (User.propss["1"] as Props).number);
		Assert.Equal(4, player.items[1]);
		Assert.Equal(new[] { "009" }, BaiDuStat.events);

		// Order 10 is refused: the diamond label stays at 10 and the server still holds 3 of item
		// 10.
		Engine.Click(buy("10"));
		Assert.True(Engine.RunUntil(() => Dialog("302", "钻石不足"), 200));
		Assert.Equal("10", Text("zuanshi"));
		Assert.Equal(3, player.items[10]);
	}

	[Fact]
	public void UnpaidSmsChangesNothingAndPaidSmsAddsTheDiamonds()
	{
		Player player = OpenShop(2);
		// Thirty frames with the unpaid result leave both the label and the server at 10 diamonds.
		Engine.Click(GameObject.Find("SMS_6"));
		Engine.RunFrames(30);
		Assert.Equal("10", Text("zuanshi"));
		Assert.Equal(10, player.diamond);

		CmBillingAndroid.result = "1";
		Engine.Click(GameObject.Find("SMS_128"));
		// A paid SMS_128 takes 10 diamonds to 1810, so it adds 1800, on the label and on the
		// server.
		Assert.True(Engine.RunUntil(() => Text("zuanshi") == "1810", 200));
		Assert.Equal(1810, player.diamond);
		Assert.Equal(new[] { "003", "006" }, BaiDuStat.events);
	}

	[Fact]
	public void TheMonthlyCardOnceBoughtIsGreyedAndRefused()
	{
		Player player = OpenShop(2);
		GameObject card = GameObject.Find("SMS_yueKa");
		CmBillingAndroid.result = "1";
		Engine.Click(card);
		// A bought card has its collider disabled and a grey tint with red set to 0.62, and the
		// server sets the player's monthly flag.
		Assert.True(Engine.RunUntil(() => !card.GetComponent<BoxCollider>().enabled, 200));
		Assert.Equal(0.62f, card.GetComponent<UISprite>().color.r);
		Assert.Equal(1, player.monthly);

		Engine.RunFrames(60);
		Engine.Click(card);
		// A second click on the card brings up the refusal dialog.
		Assert.True(Engine.RunUntil(() => Dialog("302", "已经是月卡用户!"), 20));
	}
}
