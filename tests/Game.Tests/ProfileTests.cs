/*
 * Exercises the profile screen, the help pages, the back key and the sound toggle. ProfileTests
 * starts from the load scene and waits for the server to hold the new player. It then adds three
 * strongholds under the players lock and waits until the menu has received them, and opens the
 * profile from the menu. HelpAndBackTests runs its own GameServer, points the game to it through
 * GAME_SERVER_URL, and captures console output to see whether the exit call was logged.
 * SoundSettingTests sets the static music flag before loading the menu and resets it, together
 * with User.sceneSound, afterwards.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ProfileTests : ServerTest
{
	/// <summary>Runs the start to the main menu, the new player holding three strongholds.</summary>
	Player Start()
	{
		Engine.LoadNow("load");
		// Loading the start scene creates the player on the server. The wait and Assert.Single
		// both require that exactly one player exists.
		Assert.True(Engine.RunUntil(() => server.players.Count == 1, 500));
		Player p = Assert.Single(server.players.Values);
		lock (server.players)
		{
			// The expected total of 16 matches perHour times the hours since collection: 3×4 + 2×1
			// + 1×2.
			p.strongholds.Add(new Stronghold { map = 5, perHour = 3, taken = DateTime.Now.AddHours(-10), collected = DateTime.Now.AddHours(-4) });
			p.strongholds.Add(new Stronghold { map = 2, perHour = 2, taken = DateTime.Now.AddHours(-3), collected = DateTime.Now.AddHours(-1) });
			p.strongholds.Add(new Stronghold { map = 1, perHour = 1, taken = DateTime.Now.AddHours(-2), collected = DateTime.Now.AddHours(-2) });
		}
		// The wait ends only once the menu scene is loaded and all three strongholds are in
		// User.accumulations.
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "UI_ZhuJieMian" && User.accumulations.Count == 3, 3000));
		return p;
	}

	void OpenProfile()
	{
		Engine.Step();
		Engine.Click(GameObject.Find("renwuxinxi_button"));
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "UI_RenWuXInXi", 300));
		Engine.RunFrames(2);
	}

	static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }

	/// <summary>A tap at the object's place on the screen, which must be inside the screen.</summary>
	static void Tap(GameObject target)
	{
		Vector3 at = Camera.main.WorldToScreenPoint(target.transform.position);
		// A point outside the screen fails with the object's name and screen position, rather than
		// tapping nothing.
		Assert.True(at.x >= 0 && at.x <= Screen.width && at.y >= 0 && at.y <= Screen.height, target.name + " off the screen at " + at);
		Input.SetMouse(at, 0, true);
		// Press and release land on separate frames.
		Engine.Step();
		Input.SetMouse(at, 0, false);
		Engine.Step();
	}

	[Fact]
	public void ProfileShowsThePlayerAndTapsShowTheSkillTipAndTheTappedStrongholdsReward()
	{
		Start();
		OpenProfile();
		Assert.Equal(User.money.ToString(), Text("0jinbidi_lable_Use/jinbi"));
		Assert.Equal(User.diamond.ToString(), Text("zhuanshi_lable_Use/zhuanshi"));
		Transform skills = GameObject.Find("Table").transform;
		// Skill slot ji07 shows a count of 3 and sprite ji7. Tapping it opens a tip titled with
		// the name of entry "7" in User.propss.
		Assert.Equal("3", skills.FindChild("ji07/Label").GetComponent<UILabel>().text);
		Assert.Equal("ji7", skills.FindChild("ji07/jineng").GetComponent<UISprite>().spriteName);

		Tap(skills.FindChild("ji07").gameObject);
		GameObject tip = GameObject.Find("Panel_jinegshuoming_new");
		Assert.NotNull(tip);
		Assert.Equal((User.propss["7"] as Props).name, tip.transform.FindChild("jineng_TIpAll_Use/jineng_tipleft_Use/jinengmingcheng_left").GetComponent<UILabel>().text);

		Transform grid = GameObject.Find("zhanlingjudian/Scroll View/Grid").transform;
		Assert.Equal(3, grid.childCount);
		// "02" expects 2 and "1:0", which match the map 2 stronghold's perHour of 2 and its one
		// hour since collection. "01" expects 1 and "2:0", which match the map 1 stronghold.
		Tap(grid.FindChild("02").gameObject);
		Assert.Equal("2", Text("Panel_judianjiangli_new/judianjiangli/judianjiangli_huode"));
		Assert.Equal("1:0", Text("Panel_judianjiangli_new/judianjiangli/judianjiangli_shijian"));
		Tap(grid.FindChild("01").gameObject);
		Assert.Equal("1", Text("Panel_judianjiangli_new/judianjiangli/judianjiangli_huode"));
		Assert.Equal("2:0", Text("Panel_judianjiangli_new/judianjiangli/judianjiangli_shijian"));
	}

	[Fact]
	public void PortraitTappedInThePickerIsSavedAndShown()
	{
		Player p = Start();
		OpenProfile();
		Engine.Click(GameObject.Find("genghuantouxiang_Button"));
		Assert.NotNull(GameObject.Find("Panel_genghuantouxiang_new"));
		Tap(GameObject.Find("genghuantouxiang/Table/3/Sprite"));
		// The chosen portrait must reach both the server record and the menu's touXiang sprite
		// before User.PortraitNumber is checked.
		Assert.True(Engine.RunUntil(() => p.portrait == 3 && GameObject.Find("touXiang").GetComponent<UISprite>().spriteName == "3", 200));
		Assert.Equal(3, User.PortraitNumber);
	}

	[Fact]
	public void CollectingTheStrongholdsAddsTheirDiamondsAndEmptiesTheTotal()
	{
		Player p = Start();
		int diamonds = p.diamond;
		OpenProfile();
		Engine.Click(GameObject.Find("lingquxiangqing_Button/Background"));
		Engine.Step();
		Transform rows = GameObject.Find("zhanling_Scroll view_Use/Scroll View/Grid").transform;
		Assert.Equal(3, rows.childCount);
		// Before collecting, the total is 16, and the first row shows 60 and 3.
		Assert.Equal("16", Text("kelingqujiangli_lable"));
		Assert.Equal("60", rows.GetChild(0).FindChild("weizi").GetComponent<UILabel>().text);
		Assert.Equal("3", rows.GetChild(0).FindChild("jianglijine").GetComponent<UILabel>().text);

		Engine.Click(GameObject.Find("yilingqu"));
		Assert.True(Engine.RunUntil(() => GameObject.Find("err905(Clone)") != null, 100));
		// Collecting shows the amount in a dialog, sets the total to 0 and adds 16 to the server's
		// diamonds. User.diamond catches up a few frames later.
		Assert.Equal("领取奖励获得钻石：16", GameObject.Find("err905(Clone)/errLabel").GetComponent<UILabel>().text);
		Assert.Equal("0", Text("kelingqujiangli_lable"));
		Assert.Equal(diamonds + 16, p.diamond);
		Assert.True(Engine.RunUntil(() => User.diamond == diamonds + 16, 100));
	}
}

public class HelpAndBackTests : IDisposable
{
	/// <summary>
	/// Each test gets its own server, which Dispose shuts down.
	/// </summary>
	readonly GameServer server = new GameServer(0);
	/// <summary>
	/// Console output is captured here so the back-key test can look for the logged exit call.
	/// </summary>
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	public HelpAndBackTests()
	{
		Engine.Reset();
		PlayerPrefs.path = Path.GetTempFileName();
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.Url);
		Scenes.Register();
		Console.SetOut(log);
	}

	/// <summary>
	/// The console is restored first, so later tests write to the real output again.
	/// </summary>
	public void Dispose() { Console.SetOut(console); Engine.Reset(); server.Dispose(); File.Delete(PlayerPrefs.path); }

	[Fact]
	public void SwipesMoveTheHelpPagesAllTheWayRoundAndTheDotFollows()
	{
		Engine.LoadNow("UI_BangZhu");
		Engine.Step();
		GameObject center = GameObject.Find("BangZhu/Center");
		// Seven swipes to the left go round the seven pages back to the first, one to the right goes back to the last.
		string[] pages = { "2", "3", "4", "5", "6", "7", "1", "7" };
		// Each swipe presses at x 500, moves to 300 for a left swipe or 700 for a right swipe in
		// one frame, and releases. The next swipe waits for MyScroll.canMove.
		for (int i = 0; i < pages.Length; i++)
		{
			Input.SetMouse(new Vector3(500, 600, 0), 0, true);
			center.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			Input.mousePosition = new Vector3(i < 7 ? 300 : 700, 600, 0);
			Engine.Step();
			center.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			Input.SetMouse(Input.mousePosition, 0, false);
			Assert.True(Engine.RunUntil(() => MyScroll.canMove, 200));
			Engine.RunFrames(2);
			Transform page = null;
			// The centred page is the child at local zero. The test also requires that only three
			// page children are kept, and that the Check dot sits on the Round child named after
			// the page.
			foreach (Transform t in center.transform) if (t.localPosition == Vector3.zero) page = t;
			Assert.Equal(pages[i], page.GetComponent<UITexture>().mainTexture.name);
			Assert.Equal(3, center.transform.childCount);
			Assert.Equal(GameObject.Find("Round").transform.FindChild(pages[i]).position, GameObject.Find("Round/Check").transform.position);
		}
		// A swipe cut short by leaving the screen: the screen opened again still swipes.
		center.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		Input.mousePosition = new Vector3(300, 600, 0);
		Engine.Step();
		// The screen is reloaded mid-swipe without a release. On the new screen, a right drag from
		// page 1 centres page 7.
		Engine.LoadNow("UI_BangZhu");
		Engine.Step();
		GameObject.Find("BangZhu/Center").SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		Input.mousePosition = new Vector3(700, 600, 0);
		Engine.RunFrames(100);
		Assert.Equal(Vector3.zero, GameObject.Find("BangZhu/Center/7").transform.localPosition);
	}

	[Fact]
	public void BackKeyGoesBackFromEachScreenAndTheMenusSecondPressAsksToExit()
	{
		// Each "from" scene is opened with GuoDu.SetScenes, and Escape must lead to the matching
		// "to" scene. The null entry only opens the profile, so that Escape on the shop opened
		// next goes back to the profile.
		string[] from = { "UI_RenWuXInXi", "UI_BangZhu", "UI_ZhanqianZhunbei", "UI_RenWuXInXi", "UI_ShangCheng" };
		string[] to = { "UI_ZhuJieMian", "UI_ZhuJieMian", "UI_ZhuJieMian", null, "UI_RenWuXInXi" };
		for (int i = 0; i < from.Length; i++)
		{
			GuoDu.SetScenes(from[i]);
			Assert.True(Engine.RunUntil(() => Application.loadedLevelName == from[i], 20));
			Engine.RunFrames(2);
			if (to[i] == null) continue;
			Input.PressKey(KeyCode.Escape);
			Assert.True(Engine.RunUntil(() => Application.loadedLevelName == to[i], 20), from[i]);
		}
		GuoDu.SetScenes("UI_ZhuJieMian");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "UI_ZhuJieMian", 20));
		Engine.RunFrames(2);
		// On the menu, the first Escape logs nothing, and only the second logs the exit call.
		Input.PressKey(KeyCode.Escape);
		Engine.RunFrames(2);
		Assert.DoesNotContain("ExitWithUI", log.ToString());
		Input.PressKey(KeyCode.Escape);
		Engine.RunFrames(2);
		Assert.Contains("ExitWithUI", log.ToString());
	}
}

public class SoundSettingTests : IDisposable
{
	public SoundSettingTests()
	{
		Engine.Reset();
		PlayerPrefs.path = Path.GetTempFileName();
		Scenes.Register();
	}

	/// <summary>
	/// Resets the statics this test changes, so other tests start with sound on.
	/// </summary>
	public void Dispose() { CmBillingAndroid.musicEnabled = true; User.sceneSound = true; Engine.Reset(); File.Delete(PlayerPrefs.path); }

	/// <summary>
	/// The music is the looping AudioSource on the sound-effect object.
	/// </summary>
	static AudioSource Music() { return Array.Find(GameObject.Find("PlaySoundEffect").GetComponents<AudioSource>(), a => a.loop); }

	[Fact]
	public void TheToggleStartsFromThePhonesSettingAndTurnsSoundOffAndOn()
	{
		// With the phone's music setting off, the menu opens with the guanbi marker shown,
		// sceneSound false and the music at volume 0.
		CmBillingAndroid.musicEnabled = false;
		Engine.LoadNow("UI_ZhuJieMian");
		Engine.Step();
		GameObject toggle = GameObject.Find("shezhi");
		Assert.True(toggle.transform.FindChild("guanbi").gameObject.activeSelf);
		Assert.False(User.sceneSound);
		Assert.Equal(0f, Music().volume);

		Engine.Click(toggle);
		Assert.False(toggle.transform.FindChild("guanbi").gameObject.activeSelf);
		Assert.True(User.sceneSound);
		// Turning sound on plays clip "20" at a volume above 0. Turning it off again sets the
		// volume back to 0.
		Assert.True(Music().isPlaying && Music().volume > 0 && Music().clip.name == "20");

		Engine.Click(toggle);
		Assert.True(toggle.transform.FindChild("guanbi").gameObject.activeSelf);
		Assert.Equal(0f, Music().volume);

		Engine.LoadNow("UI_BangZhu");
		Engine.Step();
		// On the help screen no music may be heard: the source is either absent, stopped or at
		// volume 0.
		Assert.True(GameObject.Find("PlaySoundEffect") == null || Music() == null || !Music().isPlaying || Music().volume == 0f);
	}
}
