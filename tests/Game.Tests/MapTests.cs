/*
 * Checks the level map on the main menu against the test server of the ServerTest base. The
 * constructor resets three static fields of the map before every test, because static fields keep
 * their values from one test to the next. Enter signs in a player with one map character per level
 * and waits on the menu. Map, Level and Sprite then read the map's buttons, and Drag moves the map
 * with a simulated finger. The tests check stars, the current level, a boss, chapter locks and a
 * level's opening story.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MapTests : ServerTest
{
	public MapTests()
	{
		InItRankButton.isDing = false;
		ZhuJieMian.openNextRank = -1;
		ZhuJieMian.openRank = new[] { -1, -1 };
	}

	/// <summary>A player with this map string goes through the start to the main menu.</summary>
	Player Enter(string map)
	{
		// The map string is padded with '1' up to GameServer.Levels characters. With "3452", level
		// 5 and every later level get '1', and the first test expects those levels to show grey
		// with their collider off.
		Player p = SignedIn(new Player { id = 30001, key = "k", map = map + new string('1', GameServer.Levels - map.Length), diamond = 150 });
		// This marks the opening as already seen, so ToMenu goes straight to the menu, as
		// MenuTests.Start also does.
		PlayerPrefs.SetInt("kaiChang", 1);
		ToMenu();
		Engine.RunFrames(10);
		return p;
	}

	static Transform Map() { return GameObject.Find("RankMapButton").transform; }

	/// <summary>
	/// Level buttons are children named by rank minus one, so level 1 is "0". The result is null
	/// once that button is gone from the map, as it is after the long drag in the first test.
	/// </summary>
	static Transform Level(int rank) { return Map().FindChild((rank - 1).ToString()); }

	/// <summary>A finger drag that takes the map to about this y (the map follows 1.6 times the finger).</summary>
	static void Drag(float toY)
	{
		// The map moves 1.6 times as far as the finger. From y 0 to -8000 the finger moves -5000,
		// which is 250 per step over 20 steps, starting at y 600.
		float dy = (toY - Map().localPosition.y) / 1.6f;
		Input.SetMouse(new Vector3(300, 600, 0), 0, true);
		Engine.Step();
		for (int i = 1; i <= 20; i++) { Input.mousePosition = new Vector3(300, 600 + dy * i / 20, 0); Engine.Step(); }
		Input.SetMouse(Input.mousePosition, 0, false);
		Engine.Step();
	}

	static string Sprite(Transform t, string path) { return t.Find(path).GetComponent<UISprite>().spriteName; }

	[Fact]
	public void MapShowsLevelsStarsAndBountyAndFollowsADrag()
	{
		Enter("3452");
		// With "3452", level 1 ('3') has its first star lit and its second dark, and level 3 ('5')
		// has its third star lit.
		Assert.NotEqual("xing03_hei", Sprite(Level(1), "xx/xing1"));
		Assert.Equal("xing03_hei", Sprite(Level(1), "xx/xing2"));
		Assert.NotEqual("xing03_hei", Sprite(Level(3), "xx/xing3"));
		// Level 4, the first '2', carries the effect and marker clones and is the active level.
		Assert.NotNull(Level(4).FindChild("tx5.7(Clone)"));
		Assert.Equal(4, User.activeLevel);
		Assert.NotNull(Level(4).FindChild("renwu(Clone)"));
		Assert.Equal("guanqia tubiao_hui", Sprite(Level(5), "Background"));
		Assert.False(Level(5).GetComponent<BoxCollider>().enabled);
		// The number 12 is drawn as two digit sprites, "1" and "2", with no third digit sprite.
		Assert.Null(Level(12).Find("rankIndex/rankb"));
		Assert.Equal("1", Sprite(Level(12), "rankIndex/ranks"));
		Assert.Equal("2", Sprite(Level(12), "rankIndex/rankg"));

		Drag(-8000);
		// The released position must be within 100 of the target. The following frames keep the
		// map moving down, and the buttons then on the map reach level 49 while level 1 is gone.
		float released = Map().localPosition.y;
		Assert.InRange(released, -8100, -7900);
		Assert.NotNull(GameObject.Find("bj6"));
		Engine.RunFrames(10);
		Assert.True(Map().localPosition.y < released);
		Assert.Null(Level(1));
		Assert.NotNull(Level(49));
	}

	[Fact]
	public void BossSitsOnItsLevelAndATapShowsWhoHoldsItAndTheReward()
	{
		// The holder is a separate server player. Its portrait 7 is what the boss sprite shows,
		// and its nickname is what the panel shows.
		server.players[40001] = new Player { id = 40001, nickname = "守关者", portrait = 7, map = "5" };
		server.bosses.Add(new Boss { level = 2, holder = 40001, gold = 300, diamond = 5, score = 12345 });
		Enter("52");
		Transform boss = Level(2).FindChild("Boss");
		Assert.Equal("7", Sprite(boss, "Sprite"));
		Engine.Click(boss.gameObject);
		Transform panel = GameObject.Find("ZhuJieMian/Panel_Boss_new/boss").transform;
		Assert.Equal("守关者", panel.Find("xingming").GetComponent<UILabel>().text);
		Assert.Equal("12345", panel.Find("guanka").GetComponent<UILabel>().text);
		// The panel shows the boss's score and its diamond reward of 5, not its 300 gold.
		Assert.Equal("5", panel.Find("jiangli").GetComponent<UILabel>().text);
	}

	[Fact]
	public void ChapterUnlocksWithStarsOrElseWithDiamonds()
	{
		// With 66 levels at '5', index 66 is the first padded '1'. Tapping the lock there sets it
		// to 2 while the diamonds stay at 150, so the stars paid for it.
		Player p = Enter(new string('5', 66));
		Drag(-11000);
		Drag(-2000);
		Drag(-11000);
		Engine.Click(GameObject.Find("YUN/Button_suo"));
		Assert.True(Engine.RunUntil(() => User.userMapData[66] == 2, 200));
		Assert.Equal('2', p.map[66]);
		Assert.Equal(150, p.diamond);
		Engine.RunFrames(110);
		Assert.Equal("guanka_weiwan", Sprite(Level(67), "Background"));
		Assert.True(Level(67).GetComponent<BoxCollider>().enabled);
		// Earlier entries keep their values: index 1, which is level 2, still holds 5.
		Assert.Equal(5, User.userMapData[1]);
		Engine.RunFrames(150);
		Assert.Null(GameObject.Find("YUN"));

		Drag(-25000);
		// The cloud child is taken before the tap so that its slide can be checked after the
		// dialog closes.
		Transform cloud = GameObject.Find("YUN/Button_suo/yy").transform.GetChild(0);
		Engine.Click(GameObject.Find("YUN/Button_suo"));
		GameObject dialog = GameObject.Find("GameAdjust/JieSuoChangJIng(Clone)");
		// The label reads 198, which is 66 levels times three stars, against 336. The dialog's
		// unlock then spends diamonds, and 150 falls to 50 both on the server and in the header.
		Assert.Equal("198/336", dialog.transform.Find("di1/Label").GetComponent<UILabel>().text);
		Assert.Equal('1', p.map[132]);
		Engine.Click(dialog.transform.Find("di1/jiesuo").gameObject);
		Assert.True(Engine.RunUntil(() => User.userMapData[132] == 2, 200));
		Assert.Equal(50, p.diamond);
		Assert.Equal("50", GameObject.Find("zhuanshiNumber").GetComponent<UILabel>().text);
		Assert.Equal('2', p.map[132]);
		Engine.RunFrames(60);
		Assert.True(cloud.localPosition.x > 500);
		Assert.Null(GameObject.Find("JieSuoChangJIng(Clone)"));
		Engine.RunFrames(200);
		Assert.Null(GameObject.Find("YUN"));
	}

	[Fact]
	public void AnOpenLevelTellsItsOpeningStoryThenGoesToThePreBattleScreen()
	{
		// "32" makes level 2 the open one. Clicking it sets both the rank and the logic index to
		// 2.
		Enter("32");
		Engine.Click(Level(2).gameObject);
		Assert.Equal(2, PlayManagement.gameRank);
		Assert.Equal(2, PlayManagement.logicIndex);
		string[] lines = KaiShiShuoMing.neiRong.ToArray();
		Transform animations = GameObject.Find("GameAdjust/JuQIng/Panel_Juqing_new/Juqing/Animations").transform;
		GameObject panel = animations.parent.parent.gameObject;
		UILabel talk = animations.Find("Talk").GetComponent<UILabel>();
		Transform first = animations.Find("man1").GetChild(0), second = animations.Find("man2").GetChild(0);
		Assert.Equal("rw_3065a", first.GetComponent<SkeletonAnimation>().skeleton.Skin.Name);
		Assert.True(first.gameObject.activeSelf);
		Assert.False(second.gameObject.activeSelf);
		Engine.RunFrames(3);
		// After three frames the first line is only partly typed. One tap completes it, and the
		// next tap moves to the second line with the second speaker shown.
		Assert.True(talk.text.Length > 0 && talk.text.Length < lines[0].Length);
		Engine.Click(panel);
		Assert.Equal(lines[0], talk.text);
		Engine.Click(panel);
		Assert.True(second.gameObject.activeSelf);
		Assert.False(first.gameObject.activeSelf);
		// StartsWith takes the expected prefix first, so the shown text must be the start of the
		// second line, which is still being typed.
		Assert.StartsWith(talk.text, lines[1]);
		Engine.Click(panel.transform.Find("TiaoGuo").gameObject);
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "UI_ZhanqianZhunbei", 100));
	}
}
