/*
 * Drives the main menu's events panel end to end against the test server. Each test reaches the
 * menu through Start, which can first rewrite the server's record of the player and reload so that
 * the client picks the change up. It then opens a tab with Tab, clicks through Engine.Click, and
 * waits with Engine.RunUntil or RunFrames. It checks both what the UI shows and what changed on
 * the client's User statics and on the server's Player record. The dialog text read by Dialog is
 * how most tests learn that a request has been answered.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ActivityTests : ServerTest
{
	/// <summary>Runs the start to the main menu, after the server's record of the player was changed by setUp.</summary>
	Player Start(Action<Player> setUp = null)
	{
		ToMenu();
		Player p = server.players[User.id];
		// The first ToMenu has already read the player, so changes made by setUp need the load
		// scene to run again; the assert fails the test if the main menu does not return within
		// the limit of 3000.
		if (setUp != null) { setUp(p); Engine.LoadNow("load"); Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "UI_ZhuJieMian", 3000)); }
		Engine.RunFrames(2);
		return p;
	}

	static GameObject Find(string path) { return GameObject.Find(path); }
	/// <summary>
	/// Text and Sprite call GetComponent on Find's result, so a path that matches nothing throws a
	/// NullReferenceException; checks that expect an object to be gone use Find and Assert.Null
	/// instead.
	/// </summary>
	static string Text(string path) { return Find(path).GetComponent<UILabel>().text; }
	static string Sprite(string path) { return Find(path).GetComponent<UISprite>().spriteName; }

	/// <summary>Opens the events panel and the tab, and waits for the tab's reply (if it asks one) to be shown.</summary>
	static Transform Tab(int n, Func<bool> shown = null)
	{
		Engine.Click(Find("huodong"));
		Engine.RunFrames(2);
		Engine.Click(Find("huoDong/button/Button" + n));
		// The predicate is checked before the two settling frames, so a tab whose content comes
		// from the server is asserted filled before the page is returned.
		if (shown != null) Assert.True(Engine.RunUntil(shown, 300));
		Engine.RunFrames(2);
		// The page a test works on is the first child of the tab's leirong content.
		return Find("huoDong/button/Button" + n + "/leirong").transform.GetChild(0);
	}

	/// <summary>
	/// Gives null while no err905 dialog clone exists, so tests can wait both for a dialog to
	/// appear and for it to close.
	/// </summary>
	static string Dialog() { GameObject d = Find("err905(Clone)"); return d == null ? null : d.transform.FindChild("errLabel").GetComponent<UILabel>().text; }

	[Fact]
	public void PanelOpensSlidesTabsAndCloses()
	{
		Start();
		Engine.Click(Find("huodong"));
		Engine.RunFrames(2);
		Assert.NotNull(Find("huoDong"));
		Assert.False(Find("ZhuJieMian/Panel_Zhuejiemian_Use/Touxiang_Use").GetComponent<BoxCollider>().enabled);
		// Opening a tab slides the buttons: after 100 frames Button3 sits at 740, Button1 is
		// pushed up to 1200 and Button7 down to -1200.
		Engine.Click(Find("huoDong/button/Button3"));
		Engine.RunFrames(100);
		// The tolerance argument 0 rounds both values to whole numbers before comparing them.
		Assert.Equal(740f, Find("huoDong/button/Button3").transform.localPosition.y, 0);
		Assert.Equal(1200f, Find("huoDong/button/Button1").transform.localPosition.y, 0);
		Assert.Equal(-1200f, Find("huoDong/button/Button7").transform.localPosition.y, 0);
		Assert.Equal("xialacaidan", Sprite("huoDong/button/Button3/Background/xiala"));
		Assert.True(Find("huoDong/button/Button3/leirong").GetComponent<UIPanel>().height >= 3500f);

		// The first exit click only folds the open tab back (Button3 near 150, arrow sprite back
		// to caidan); the second one closes the panel and gives the avatar its collider again.
		Engine.Click(Find("TuiChuHuoDong"));
		Engine.RunFrames(300);
		Assert.InRange(Find("huoDong/button/Button3").transform.localPosition.y, 149f, 151f);
		Assert.Equal("caidan", Sprite("huoDong/button/Button3/Background/xiala"));
		Engine.Click(Find("TuiChuHuoDong"));
		Engine.RunFrames(2);
		Assert.Null(Find("huoDong"));
		Assert.True(Find("ZhuJieMian/Panel_Zhuejiemian_Use/Touxiang_Use").GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void MoreGamesAsksTheBillingSdk()
	{
		Start();
		Engine.Click(Find("huodong"));
		Engine.RunFrames(2);
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		// Output is captured only around the click and restored in finally, so a click that throws
		// cannot leave later tests writing into the StringWriter.
		Console.SetOut(log);
		try { Engine.Click(Find("gengduoyouxi")); } finally { Console.SetOut(console); }
		Assert.Contains("[billing] ShowMoreGames", log.ToString());
	}

	[Fact]
	public void ShareThenClaimTheShareReward()
	{
		Player p = Start();
		// The share list is shared static state, so it is emptied first; the assertion then sees
		// only this click's share.
		UMeng.Social.shared.Clear();
		Transform page = Tab(1);
		Assert.Equal("*288", page.FindChild("jinbi/Label").GetComponent<UILabel>().text);
		Engine.Click(page.FindChild("FenXiang").gameObject);
		Assert.Equal(new[] { "分享游戏" }, UMeng.Social.shared);

		// The claim is checked on both sides: 288 gold and 10 diamonds must reach User on the
		// client and the server's Player, and the labels are read only after two frames have
		// redrawn them.
		int gold = p.gold, diamond = p.diamond;
		Engine.Click(page.FindChild("LingQuJiangLi").gameObject);
		Assert.True(Engine.RunUntil(() => User.money == gold + 288, 300));
		Assert.Equal(diamond + 10, User.diamond);
		Assert.Equal(gold + 288, p.gold);
		Engine.RunFrames(2);
		Assert.Equal(User.money.ToString(), Text("jinbiNumber"));
		Assert.Equal(User.diamond.ToString(), Text("zhuanshiNumber"));
		Assert.Equal("已领取", page.FindChild("LingQuJiangLi/wz").GetComponent<UILabel>().text);
		Assert.False(page.FindChild("LingQuJiangLi").GetComponent<BoxCollider>().enabled);
	}

	/// <summary>
	/// The wheel's prize texts, in the order of GameServer.prizes; both are indexed by
	/// HuoDongIndex.jpIndex - 1.
	/// </summary>
	static readonly string[] Prizes = { "元素币*2888", "收集双倍*1", "魔法锤*5", "元素币*1888", "清屏*2", "两个技能*2", "么么球*3", "刷新*1", "增加步数*3", "元素币*1288" };

	[Fact]
	public void WheelSpinsToTheServersPrizeThenWantsDiamonds()
	{
		Player p = Start();
		Tab(2, () => Text("ZhuanPanKaiShi/Label") == "首次免费");
		int gold = p.gold;
		Engine.Click(Find("ZhuanPanKaiShi"));
		// Engine.paced is switched off only while waiting for the spin's dialog and switched back
		// on before any other step.
		Engine.paced = false;
		Assert.True(Engine.RunUntil(() => Dialog() != null, 1000));
		Engine.paced = true;
		int[] prize = GameServer.prizes[HuoDongIndex.jpIndex - 1];
		Assert.Equal(Prizes[HuoDongIndex.jpIndex - 1], Dialog());
		// A prize whose first entry is 32 adds its second entry to the server's gold; for example,
		// with gold at G, a prize of {32, 1288} must leave G + 1288. Any other kind leaves gold
		// unchanged.
		Assert.Equal(prize[0] == 32 ? gold + prize[1] : gold, p.gold);
		Assert.Equal(prize[0] == 32 ? p.gold : User.money, User.money);
		Assert.Equal("消耗20钻", Text("ZhuanPanKaiShi/Label"));
		// The angle is kept so the refused second spin can be shown not to turn the wheel.
		float angle = Find("zhuanPan").transform.eulerAngles.z;

		Assert.True(Engine.RunUntil(() => Dialog() == null, 500));
		// Once the free first spin is used, a spin costs 20 diamonds; with fewer than that the
		// click shows the top-up dialog, and the server's draw count stays at 1.
		Assert.True(p.diamond < 20);
		Engine.Click(Find("ZhuanPanKaiShi"));
		Engine.RunFrames(5);
		Assert.Equal("钻石不足，请充值后再试", Dialog());
		Assert.Equal(angle, Find("zhuanPan").transform.eulerAngles.z);
		Assert.Equal(1, p.counts["draw"]);
	}

	[Fact]
	public void ActivityPointsListTasksOpenAReadyChestAndTipAnother()
	{
		Player p = Start();
		Transform page = Tab(3, () => Text("HuoYueDu/HuoYueDu") == "20");
		Transform grid = page.FindChild("HuoYueNeiRong/LieBiao/Scroll View/Grid");
		// The points tab lists five tasks; task 100 (log in) is already done, and of the chests
		// bx0 is ready while bx1 needs 40 points.
		Assert.Equal(5, grid.childCount);
		Assert.Equal("1/1", grid.FindChild("100/JinDu").GetComponent<UILabel>().text);
		Assert.Equal("登录游戏", grid.FindChild("100/MuBiao").GetComponent<UILabel>().text);
		Assert.Equal("0/1", grid.FindChild("002/JinDu").GetComponent<UILabel>().text);
		Assert.Equal("kaiqi", Sprite("baoxiang/bx0/Button"));
		Assert.Equal("weikaiqi", Sprite("baoxiang/bx1/Button"));
		Assert.Equal("40", Text("baoxiang/bx1/HuoYueDu"));

		int gold = p.gold;
		Engine.Click(Find("baoxiang/bx0/Button"));
		Assert.True(Engine.RunUntil(() => Dialog() == "恭喜！领取成功。", 300));
		Assert.Equal("yikaiqi", Sprite("baoxiang/bx0/Button"));
		Assert.Equal("baoxiangkaiqi1", Sprite("baoxiang/bx0/BaoXiang"));
		Assert.NotNull(Find("baoxiang/bx0/baoxiang_Tx(Clone)"));
		// Opening the ready chest gives 200 gold, seen the same way on the server and in
		// User.money.
		Assert.Equal(gold + 200, p.gold);
		Assert.Equal(p.gold, User.money);

		// Clicking a chest that is not ready shows a tip of its rewards instead of opening it;
		// here that is two entries, the first being 400 of ji32.
		Engine.Click(Find("baoxiang/bx1/BaoXiang"));
		Engine.RunFrames(2);
		Transform tip = Find("bx1/BaoXiang/HD_Tip_Panel(Clone)/Grid").transform;
		Assert.Equal(2, tip.childCount);
		Assert.Equal("ji32", tip.GetChild(0).FindChild("Sprite").GetComponent<UISprite>().spriteName);
		Assert.Equal("x400", tip.GetChild(0).FindChild("Label").GetComponent<UILabel>().text);
	}

	[Fact]
	public void SignTodayThenMakeUpAMissedDay()
	{
		// Early in a month there would be few days to make up, so on day 1 or 2 the server's date
		// is moved 3 days ahead.
		server.daysAhead = DateTime.Today.Day < 3 ? 3 : 0;
		Player p = Start();
		// Days that can be made up are the server's day of the month, capped at 30, minus today:
		// on day 15 that is 14, and on day 31 it is 29.
		int left = Math.Min(DateTime.Today.AddDays(server.daysAhead).Day, 30) - 1;
		Transform page = Tab(5, () => Text("QianDao/tianshu") != "");
		Assert.Equal("当前可补签" + left + "天", Text("QianDao/tianshu"));
		Assert.Equal("anniu_hong", Sprite("qiandao/di"));
		Assert.StartsWith("签到信息于", Text("Table/jieZhiShiJian"));

		int gold = p.gold;
		Engine.Click(Find("qiandao"));
		Assert.True(Engine.RunUntil(() => Sprite("Table/1") == "dian", 300));
		Assert.NotNull(Find("Table/1/HD_Qd(Clone)"));
		Assert.Equal("已签到", Text("qiandao/Label"));
		Assert.Equal("anniu_huang", Sprite("buqian/bj"));
		Engine.RunFrames(2);
		// Signing today is worth 100 gold, read from User.money after two frames.
		Assert.Equal(gold + 100, User.money);

		Engine.Click(Find("buqian"));
		Assert.True(Engine.RunUntil(() => Sprite("Table/2") == "dian", 300));
		Engine.RunFrames(10);
		Assert.NotNull(Find("Table/2/HD_Qd(Clone)"));
		Assert.Equal("当前可补签" + (left - 1) + "天", Text("QianDao/tianshu"));
		Assert.Equal(2, p.signs);

		// Two clicks close and reopen the tab; the label is blanked so the wait ends only when the
		// reopened tab writes it again, which shows that the signed state is kept.
		Engine.Click(Find("huoDong/button/Button5"));
		Engine.Click(Find("huoDong/button/Button5"));
		Find("qiandao/Label").GetComponent<UILabel>().text = "";
		Assert.True(Engine.RunUntil(() => Text("qiandao/Label") != "", 300));
		Assert.Equal("已签到", Text("qiandao/Label"));
	}

	[Fact]
	public void SevenDayLoginRewardIsClaimedOnce()
	{
		Player p = Start();
		Tab(4);
		Assert.Equal("ji32", Sprite("1_day_Use/Sprite1"));
		Assert.Equal("ji31", Sprite("2_day_Use/Sprite1"));
		Assert.Equal("100", Find("1_day_Use/xxxx").GetComponent<UILabel>().text);
		Assert.Equal("anniu_huang", Sprite("DengLuJiangLi/Lingqu_Button_Use"));

		int gold = p.gold;
		Engine.Click(Find("DengLuJiangLi/Lingqu_Button_Use"));
		// Claiming day 1 gives its 100 gold and moves User.signInNumber to 2; the button turns
		// grey, loses its collider, and the server's streak becomes 1.
		Assert.True(Engine.RunUntil(() => User.signInNumber == 2, 300));
		Assert.Equal(gold + 100, User.money);
		Assert.Equal(gold + 100, p.gold);
		Assert.Equal("anniu_hui", Sprite("DengLuJiangLi/Lingqu_Button_Use"));
		Assert.False(Find("DengLuJiangLi/Lingqu_Button_Use").GetComponent<BoxCollider>().enabled);
		Assert.Equal("kelingqu", Sprite("Jiangli_ALl_Use/1_day_Use"));
		Assert.NotNull(Find("1_day_Use/jiangli(Clone)"));
		Assert.True(Engine.RunUntil(() => Find("1_day_Use/Sprite2") != null, 100));
		Assert.Equal(1, p.streak);
	}

	[Fact]
	public void GiftCodeOfWrongLengthIsRefusedAndAGoodOneRewarded()
	{
		Player p = Start();
		Transform page = Tab(6);
		UIInput input = page.FindChild("Input").GetComponent<UIInput>();
		input.value = "12345";
		Engine.Click(page.FindChild("LingQu").gameObject);
		// The dialog is read with no frame run, so a code of the wrong length is refused inside
		// the click itself, before any request is sent.
		Assert.Equal("请输入正确的验证码", Dialog());

		// Any code the server holds will do; the first key is taken, and it must give 1000 gold
		// and be recorded as used.
		string code = new System.Collections.Generic.List<string>(server.codes.Keys)[0];
		input.value = code;
		int gold = p.gold;
		Engine.Click(page.FindChild("LingQu").gameObject);
		Assert.True(Engine.RunUntil(() => User.money == gold + 1000, 300));
		Assert.Contains(code, p.codesUsed);
	}

	[Fact]
	public void FriendAnswersASummonsAndTheInviterTakesChestRebateThenDeletesIt()
	{
		Player inviter = Start();
		// Clearing the prefs drops the saved login, so the next Start comes in as a second player,
		// the friend; the inviter's id and key are written back later to switch back.
		PlayerPrefs.DeleteAll();
		Player friend = Start();
		Transform page = Tab(7);
		Assert.Equal("玩家 ID:" + GameServer.PublicId(friend), Text("ZhaoHuan/UserId"));
		Engine.Click(page.FindChild("HaoYouYingZhao").gameObject);
		Find("ShuRuID/input").GetComponent<UIInput>().value = GameServer.PublicId(inviter).ToString();
		Engine.Click(Find("ShuRuID/tijiao"));
		Assert.True(Engine.RunUntil(() => Dialog() == "应召成功，获得元素币*1288", 300));
		Assert.Null(Find("ShuRuID"));
		Assert.Equal(new[] { friend.id }, inviter.friends);

		// The rebate is set on the friend's record, so the inviter's row shows 4, and claiming bx4
		// must move those 4 into diamonds and set the label to 0.
		friend.rebate = 4;
		PlayerPrefs.SetInt("User.id", inviter.id);
		PlayerPrefs.SetString("User.password", inviter.key);
		Start();
		UMeng.Social.shared.Clear();
		Transform grid = Tab(7, () => Find("Grid/000") != null).FindChild("LieBiao/Scroll View/Grid");
		// The friends grid has ten rows; row 000 is the friend who answered.
		Assert.Equal(10, grid.childCount);
		Transform row = grid.FindChild("000");
		Assert.Equal("邀请成功", row.FindChild("LabelyaoQing").GetComponent<UILabel>().text);
		Assert.Equal("baoxiang1", row.FindChild("bx1").GetComponent<UISprite>().spriteName);
		Assert.Equal("baoxianghui2", row.FindChild("bx2").GetComponent<UISprite>().spriteName);
		Assert.Equal("4", row.FindChild("fanli").GetComponent<UILabel>().text);

		int gold = inviter.gold, diamond = inviter.diamond;
		Engine.Click(row.FindChild("bx1").gameObject);
		Assert.True(Engine.RunUntil(() => Dialog() == "恭喜！领取成功。", 300));
		Assert.Equal("baoxiangkaiqi1", row.FindChild("bx1").GetComponent<UISprite>().spriteName);
		Assert.Equal(gold + 1000, inviter.gold);
		Engine.Click(row.FindChild("bx4").gameObject);
		Assert.True(Engine.RunUntil(() => row.FindChild("fanli").GetComponent<UILabel>().text == "0", 300));
		Assert.Equal(diamond + 4, User.diamond);

		Assert.True(Engine.RunUntil(() => Dialog() == null, 500));
		Engine.Click(row.FindChild("shanchu").gameObject);
		Engine.RunFrames(2);
		// Deleting a friend first asks through an err905 dialog with errID 501; only Yes removes
		// the row and empties the server's friends list.
		Assert.Equal("501", Find("err905(Clone)").GetComponent<Err905>().errID);
		Engine.Click(Find("err905(Clone)/Yes"));
		Assert.True(Engine.RunUntil(() => grid.FindChild("000") == null, 300));
		Assert.Empty(inviter.friends);

		Engine.Click(Find("ZhaoHuan/HaoZhaoHaoYou"));
		Assert.Equal(new[] { "好友号召，玩家 ID:" + GameServer.PublicId(inviter) }, UMeng.Social.shared);
	}

	/// <summary>Opens the profile and its monthly-card pop-up.</summary>
	static void CardPopUp()
	{
		// The profile scene is loaded directly instead of being reached through the menu.
		Engine.LoadNow("UI_RenWuXInXi");
		Engine.RunFrames(2);
		Engine.Click(Find("yuka"));
		Engine.RunFrames(2);
	}

	[Fact]
	public void MonthlyCardRewardIsTakenOnceADay()
	{
		// The card is granted on the server before the reload, so the menu shows the daily pop-up,
		// and claiming it gives 30 diamonds.
		Player p = Start(a => a.monthly = 1);
		Assert.True(Engine.RunUntil(() => Find("Panel_Yuekajiangli_new") != null, 10));
		Assert.Equal("月卡剩余30天", Text("yuekajiangli/yueka"));
		int diamond = p.diamond;
		Engine.Click(Find("yuekajiangli/Lingqu_Button_Use"));
		Assert.True(Engine.RunUntil(() => User.diamond == diamond + 30, 300));
		Engine.RunFrames(2);
		Assert.Equal(diamond + 30, p.diamond);
		Assert.Null(Find("Panel_Yuekajiangli_new"));

		// A relaunch the same day: claimed, and the days left are those of the day, not of the claim.
		ToMenu();
		Engine.RunFrames(2);
		Assert.Null(Find("Panel_Yuekajiangli_new"));
		Assert.Equal(0, User.isTakeRewardMU);
		CardPopUp();
		Assert.Equal("月卡剩余30天", Text("yuekatanchuang_yueka"));
		Assert.NotNull(Find("yilingqu_Button_Use"));

		// Moving the server one day ahead makes a new day: 29 days are left and a second claim
		// brings the total to 60 diamonds.
		server.daysAhead = 1;
		ToMenu();
		CardPopUp();
		Assert.Equal("月卡剩余29天", Text("yuekatanchuang_yueka"));
		Engine.Click(Find("Linwgqu_Button_Use"));
		Assert.True(Engine.RunUntil(() => User.diamond == diamond + 60, 300));
		Engine.RunFrames(2);
		Assert.Equal(diamond + 60, p.diamond);
		Assert.Null(Find("yuekatanchuang"));
	}
}
