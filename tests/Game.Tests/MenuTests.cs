/*
 * Drives the main menu's header, account and nickname screens, and its error dialogs, against the
 * test server. Start enters the menu and returns the server's record for the signed-in id, so a
 * test can change that record and enter the menu again to see the change. Click, Type and Text
 * reach objects by scene path. DialogText waits for the err905 dialog, checks its id, reads its
 * message and destroys it, so the next lookup finds only a newer dialog. Writes to server.players
 * are made under its lock, because request handlers run while the game keeps stepping, as the
 * blocked handler in the retry test shows.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class MenuTests : ServerTest
{
	public MenuTests()
	{
		// Both static flags are cleared for each test, because static fields keep their values
		// between tests.
		MingZi.requestName2 = false;
		YongHuDengLu.shoudong = false;
	}

	/// <summary>Runs the start (the opening video already seen) to the menu and lets its first replies in.</summary>
	Player Start()
	{
		PlayerPrefs.SetInt("kaiChang", 1);
		ToMenu();
		Engine.RunFrames(20);
		return server.players[User.id];
	}

	/// <summary>A second account on the server, registered with a name and password.</summary>
	Player Account(string name, string password)
	{
		// The map is fully padded with level 1 at '2'. The gold of 4321 is what the log-in test
		// later expects in the header.
		Player a = new Player { id = 777, key = "k777", username = name, password = password, nickname = "爱丽丝", gold = 4321, map = "2" + new string('1', GameServer.Levels - 1) };
		lock (server.players) server.players[a.id] = a;
		return a;
	}

	static GameObject Go(string path) { return GameObject.Find(path); }
	static string Text(string path) { return Go(path).GetComponent<UILabel>().text; }
	static void Type(string path, string text) { Go(path).GetComponent<UIInput>().value = text; }
	static GameObject Dialog() { return GameObject.Find("err905(Clone)"); }

	static void Click(string path)
	{
		Engine.Click(Go(path));
		// Two frames let the click's handlers, and any scene change they start, run before the
		// next check.
		Engine.RunFrames(2);
	}

	static string DialogText(string id)
	{
		Assert.True(Engine.RunUntil(() => Dialog() != null, 400));
		// The message is read one frame after the dialog first appears.
		Engine.Step();
		GameObject d = Dialog();
		Assert.Equal(id, d.GetComponent<Err905>().errID);
		string text = d.transform.FindChild("errLabel").GetComponent<UILabel>().text;
		// Unity destroys objects at the end of the frame, so the step is needed before Dialog()
		// stops finding this one.
		UnityEngine.Object.Destroy(d);
		Engine.Step();
		return text;
	}

	[Fact]
	public void HeaderShowsThePlayerAndFollowsTheWallet()
	{
		Player p = Start();
		// Header values come from the server record, so the test sets them there and enters the
		// menu again.
		p.nickname = "小明"; p.portrait = 3; p.monthly = 1; p.gold = 2500; p.diamond = 40;
		ToMenu();
		Engine.RunFrames(20);
		Assert.Equal("小明", Text("mingzi"));
		Assert.Equal("2500", Text("jinbiNumber"));
		Assert.Equal("40", Text("zhuanshiNumber"));
		Assert.Equal("3", Go("touxiang").GetComponent<UISprite>().spriteName);
		Assert.Equal("yueka01", Go("Touxiang_Use/Sprite").GetComponent<UISprite>().spriteName);
		Assert.Null(Go("Touxiang_Use/TouXIang_NoName"));

		p.gold = 3000;
		// Reloading only the menu scene is enough for the header to show the new gold.
		Engine.LoadNow("UI_ZhuJieMian");
		Assert.True(Engine.RunUntil(() => Text("jinbiNumber") == "3000", 200));
	}

	[Fact]
	public void RegisterSavesTheAccountAndShowsLogOut()
	{
		Player p = Start();
		// Before registering, the menu offers denglu and no zhuxiao; after registering, the
		// reverse.
		Assert.Null(Go("c5/zhuxiao"));
		Click("c5/denglu");
		Click("yonghudenglu/zhuce");
		Type("zcuserName", "bob"); Type("zcpassword", "secret"); Type("zcpassword2", "secret");
		Click("ZhuChe");
		Assert.True(Engine.RunUntil(() => Go("c5/zhuxiao") != null, 200));
		Assert.Null(Go("c5/denglu"));
		Engine.RunFrames(5);
		Assert.Null(Go("Panel_zhuce_new"));
		Assert.Equal("bob", p.username);
		Assert.Equal("secret", p.password);
		// The account is also stored locally with loginType 1. The log-out test presets these same
		// keys so that Start signs in as a registered account.
		Assert.Equal("bob", PlayerPrefs.GetString("User.username"));
		Assert.Equal("secret", PlayerPrefs.GetString("User.password"));
		Assert.Equal(1, PlayerPrefs.GetInt("User.loginType"));
	}

	[Fact]
	public void InputChecksRefuseWithTheirDialogs()
	{
		Player p = Start();
		Click("c5/denglu");
		Click("yonghudenglu/zhuce");
		Type("zcuserName", "bob"); Type("zcpassword", "");
		Click("ZhuChe");
		// An empty password, and then two different passwords, are each refused with dialog 306,
		// and the server's username stays null.
		Assert.Equal("账户或者密码不能为空", DialogText("306"));
		Type("zcpassword", "one"); Type("zcpassword2", "two");
		Click("ZhuChe");
		Assert.Equal("前后两次输入密码不一致", DialogText("306"));
		Assert.Null(p.username);

		Click("TouXIang_NoName");
		// A nickname with a special character is refused as it is typed, without QueDing. The
		// dialog then closes by itself and the field is emptied.
		Type("Panel_MingZi_New/Name/Sprite", "ab!");
		Engine.RunFrames(2);
		Assert.Equal("302", Dialog().GetComponent<Err905>().errID);
		Assert.Equal("昵称含有特殊字符", Dialog().transform.FindChild("errLabel").GetComponent<UILabel>().text);
		Assert.True(Engine.RunUntil(() => Dialog() == null, 200));
		Assert.Equal("", Go("Panel_MingZi_New/Name/Sprite").GetComponent<UIInput>().value);
		Type("Panel_MingZi_New/Name/Sprite", "ab");
		Engine.RunFrames(2);
		Click("QueDing");
		// A two-character nickname is refused on QueDing with dialog 302, and the server nickname
		// stays empty.
		Assert.Equal("昵称长度小于3", DialogText("302"));
		Assert.Equal("", p.nickname);
	}

	[Fact]
	public void LogInWithNameAndPasswordRestartsAsThatPlayer()
	{
		Start();
		Player a = Account("alice", "pw");
		Click("c5/denglu");
		Type("yonghuming/Sprite/Label", "alice"); Type("mima/Sprite/Label", "wrong");
		Click("Denglu");
		// A wrong password gives dialog 302. The right one restarts through the load scene with
		// the account's id and username stored, and the menu then shows that account's nickname
		// and gold.
		Assert.Equal("账号或密码错误", DialogText("302"));
		Type("mima/Sprite/Label", "pw");
		Click("Denglu");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "load", 200));
		Assert.Equal(a.id, PlayerPrefs.GetInt("User.id"));
		Assert.Equal("alice", PlayerPrefs.GetString("User.username"));
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "UI_ZhuJieMian", 3000));
		Engine.RunFrames(20);
		Assert.Equal(a.id, User.id);
		Assert.Equal("爱丽丝", Text("mingzi"));
		Assert.Equal("4321", Text("jinbiNumber"));
		Assert.NotNull(Go("c5/zhuxiao"));
	}

	[Fact]
	public void LogOutAndTheOfflineDialogsNoStartAsANewGuest()
	{
		Player a = Account("alice", "pw");
		PlayerPrefs.SetInt("User.id", a.id); PlayerPrefs.SetString("User.password", "pw");
		PlayerPrefs.SetString("User.username", "alice"); PlayerPrefs.SetInt("User.loginType", 1);
		Start();
		Assert.Equal(a.id, User.id);
		// Setting a token on the server lets the test check that logging out clears it there.
		a.token = "1234";
		Click("c5/zhuxiao");
		Click("zhuxiao/queding");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "load", 200));
		Assert.Null(a.token);
		Assert.Equal("", PlayerPrefs.GetString("User.username"));
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "UI_ZhuJieMian", 3000));
		// After log-out the start creates a new guest with a different id.
		Player guest = server.players[User.id];
		Assert.NotEqual(a.id, guest.id);
		Engine.RunFrames(20);
		Assert.NotNull(Go("c5/denglu"));

		// With the guest removed from the server, the next request fails with dialog 304. Its No
		// button sets the stored id to 0 and starts again as a third player.
		lock (server.players) server.players.Remove(guest.id);
		Click("TouXIang_NoName");
		Click("SuiJi");
		Assert.True(Engine.RunUntil(() => Dialog() != null, 200));
		Assert.Equal("304", Dialog().GetComponent<Err905>().errID);
		Engine.RunFrames(2);
		Engine.Click(Dialog().transform.FindChild("No").gameObject);
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "load", 200));
		Assert.Equal(0, PlayerPrefs.GetInt("User.id"));
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "UI_ZhuJieMian", 3000));
		Assert.DoesNotContain(User.id, new[] { a.id, guest.id });
	}

	[Fact]
	public void NicknameRandomThenTyped()
	{
		Player p = Start();
		Assert.NotNull(Go("Touxiang_Use/TouXIang_NoName"));
		Click("TouXIang_NoName");
		Click("SuiJi");
		// The wait covers both the server's reply and the reply appearing in the name field.
		Assert.True(Engine.RunUntil(() => p.nickname != "" && Text("Panel_MingZi_New/Name/Label") == p.nickname, 200));
		Assert.StartsWith("玩家", p.nickname);
		Assert.NotNull(Go("Panel_MingZi_New"));

		// A typed nickname confirmed with QueDing is saved to the server, User.gameName, the
		// header and PlayerPrefs, and the no-name marker is removed.
		Type("Panel_MingZi_New/Name/Sprite", "小明明");
		Engine.RunFrames(2);
		Click("QueDing");
		Assert.True(Engine.RunUntil(() => Go("Panel_MingZi_New") == null, 200));
		Assert.Equal("小明明", p.nickname);
		Assert.Equal("小明明", User.gameName);
		Assert.Equal("小明明", Text("mingzi"));
		Assert.Null(Go("Touxiang_Use/TouXIang_NoName"));
		Assert.Equal("小明明", PlayerPrefs.GetString("User.gameName"));
	}

	[Fact]
	public void UnansweredRequestOffersRetryAndSessionErrorsGoBackToTheStart()
	{
		Player p = Start();
		// The handler waits on the players monitor for up to ten seconds. The client gives up
		// first and shows dialog 400 with retry and give-up labels.
		server.Handle(JsonRequestType.JsonRequest_nicheng, (q, r) => { Monitor.Wait(server.players, 10000); return new JsonResponse_nicheng { nc = "迟到" }; });
		Click("TouXIang_NoName");
		Click("SuiJi");
		Assert.True(Engine.RunUntil(() => Dialog() != null, 400));
		Engine.Step();
		GameObject d = Dialog();
		Assert.Equal("400", d.GetComponent<Err905>().errID);
		Assert.Equal("重试", d.transform.FindChild("Yes/Label").GetComponent<UILabel>().text);
		Assert.Equal("放弃", d.transform.FindChild("No/Label").GetComponent<UILabel>().text);
		// After Yes, the header shows gold that was changed on the server after the failure, and
		// clip "18" is on the sound-effect object.
		p.gold = 777;
		Engine.Click(d.transform.FindChild("Yes").gameObject);
		Assert.True(Engine.RunUntil(() => Text("jinbiNumber") == "777", 200));
		Engine.Step();
		Assert.Contains(Go("PlaySoundEffect").GetComponents<AudioSource>(), a => a.clip != null && a.clip.name == "18");
		// Pulsing the monitor releases the blocked handler, so it does not wait out its full ten
		// seconds.
		lock (server.players) Monitor.PulseAll(server.players);
		Engine.RunFrames(10);

		GetDataInterface net = Go("Camera").GetComponent<GetDataInterface>();
		// SetErr905 is called directly to check the button labels for ids 102 and 301. Each dialog
		// is destroyed before the next one is raised.
		foreach (string[] c in new[] { new[] { "102", "是", "否" }, new[] { "301", "使用", "取消" } })
		{
			net.SetErr905(c[0], "?");
			Engine.Step();
			Assert.Equal(c[1], Dialog().transform.FindChild("Yes/Label").GetComponent<UILabel>().text);
			Assert.Equal(c[2], Dialog().transform.FindChild("No/Label").GetComponent<UILabel>().text);
			UnityEngine.Object.Destroy(Dialog());
			Engine.Step();
		}

		// A Refusal with id 120 from the handler produces a dialog whose Yes button returns to the
		// load scene within ten frames.
		server.Handle(JsonRequestType.JsonRequest_nicheng, (q, r) => { throw new GameServer.Refusal("120", "登录已过期"); });
		Click("SuiJi");
		Assert.True(Engine.RunUntil(() => Dialog() != null, 400));
		Engine.Click(Dialog().transform.FindChild("Yes").gameObject);
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "load", 10));
	}

	[Fact]
	public void UnlockOfferInTheGameAsksTheServerOnce()
	{
		Start();
		int asked = 0;
		// The handler counts Test5 requests. After the first one arrives, the test runs 20 more
		// frames to confirm that no second request follows.
		server.Handle(JsonRequestType.JsonRequest_Test5, (q, r) => { asked++; return new JsonResponse_Test5(); });
		PlayManagement.gameRank = 1;
		Engine.LoadNow("game");
		Engine.RunFrames(5);
		Go("Camera").GetComponent<GetDataInterface>().SetErr905("102", "?");
		Engine.Step();
		Engine.Click(Dialog().transform.FindChild("Yes").gameObject);
		Assert.True(Engine.RunUntil(() => asked > 0, 200));
		Engine.RunFrames(20);
		Assert.Equal(1, asked);
	}
}
