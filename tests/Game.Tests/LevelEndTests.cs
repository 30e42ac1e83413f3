using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LevelEndTests : ServerTest
{
	readonly Player player;

	public LevelEndTests()
	{
		player = SignedIn(new Player { id = 20001, key = "k20001", map = "2" + new string('1', GameServer.Levels - 1) });
		UMeng.Social.shared.Clear();
		User.helpMapID = 0;
		JiNengCao.dic = null;
	}

	public override void Dispose() { base.Dispose(); PlayManagement.setXuanshangType(false); User.helpMapID = 0; GetDataInterface.savaData.Clear(); }

	/// <summary>Logs in through the start, then opens the level with the given items in the skill slots.</summary>
	void Play(int rank, params int[] slots)
	{
		Engine.paced = true;
		ToMenu();
		Engine.paced = false;
		User.propsGrooves.Clear();
		for (int i = 0; i < slots.Length; i++) User.propsGrooves.Add(new PropsGroove(i + 1, 1, 0, 1f, 32) { daoJuIndex = slots[i] });
		PlayManagement.gameRank = rank;
		Engine.LoadNow("game");
		Engine.RunFrames(400);
	}

	/// <summary>Runs frames at real pace until the condition holds, for what waits on the server's reply.</summary>
	static bool Reply(Func<bool> condition, int frames)
	{
		Engine.paced = true;
		try { return Engine.RunUntil(condition, frames); } finally { Engine.paced = false; }
	}

	static PlaySquare Tile(int x, int y) { return PlayManagement.squares[x + y * PlayManagement.line].GetComponent<PlaySquare>(); }
	static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }

	/// <summary>Presses and releases the pointer on the tile at (x, y).</summary>
	static void Tap(int x, int y)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(Tile(x, y).transform.position);
		Input.SetMouse(p, 0, true);
		Engine.Step();
		Input.SetMouse(p, 0, false);
		Engine.Step();
	}

	[Fact]
	public void SkillBarItemsActAndAreReported()
	{
		player.items[4] = 0;
		player.diamond = 100;
		Play(2, 2, 1, 8, 4);
		// The hammer, then a tap: the two-layer ice of the cell (5,5) goes with the tile.
		Engine.Click(GameObject.Find("JiNengChao/JN1"));
		Assert.NotNull(GameObject.Find("kuang55").transform.FindChild("7"));
		// The pick's (empty) report is answered before the tap, as at a player's pace: the answer
		// clears the tally of items used, the hammer's too if it came after the tap.
		Assert.True(Reply(() => GetDataInterface.isfa == 2, 300));
		Reply(() => false, 5);
		Tap(5, 5);
		Engine.RunFrames(100);
		Assert.Equal("2", Text("JiNengChao/JN1/Label"));
		Assert.Null(GameObject.Find("kuang55").transform.FindChild("7"));

		Engine.Click(GameObject.Find("JiNengChao/JN2"));
		Assert.Equal("2", Text("JiNengChao/JN2/Label"));
		Assert.True(Reply(() => player.items[1] == 2 && player.items[2] == 2, 300));

		// Removing an element kind: allowed with five kinds, refused with dialog 303 at four.
		Engine.RunFrames(150);
		Engine.Click(GameObject.Find("JiNengChao/JN3"));
		Assert.Equal(4, RankData.yuanSu.Length);
		Engine.RunFrames(150);
		Engine.Click(GameObject.Find("JiNengChao/JN3"));
		Assert.Contains("不能少于四种", Text("err905(Clone)/errLabel"));
		Assert.Equal("2", Text("JiNengChao/JN3/Label"));
		Engine.Click(GameObject.Find("err905(Clone)/Yes"));
		Assert.True(Reply(() => player.items[8] == 2, 300));
		Engine.Step();

		// None left: the buy prompt; buying sends BuyProps, and its dialog's "Yes" uses the item (+3 moves).
		Engine.Click(GameObject.Find("JiNengChao/JN4"));
		GameObject prompt = GameObject.Find("GouMaiYinDao(Clone)");
		Assert.Equal("40", prompt.transform.FindChild("Button/Label").GetComponent<UILabel>().text);
		int moves = RankData.buShu, diamonds = player.diamond;
		Engine.Click(prompt.transform.FindChild("Button").gameObject);
		Assert.True(Reply(() => GameObject.Find("err905(Clone)") != null, 300));
		Assert.Equal(diamonds - 40, player.diamond);
		Assert.Equal(1, player.items[4]);
		Engine.Click(GameObject.Find("err905(Clone)/Yes"));
		Engine.RunFrames(5);
		Assert.Equal(moves + 3, RankData.buShu);
		Assert.Equal("0", Text("JiNengChao/JN4/Label"));
		Assert.Null(GameObject.Find("GouMaiYinDao(Clone)"));
	}

	[Fact]
	public void RemovingAnElementOnAClearedBoardLetsPlayGoOn()
	{
		Play(4, 3);
		// Mode 4's board once a big group has cleared it: no tile left.
		foreach (GameObject g in PlayManagement.squares) g.GetComponent<PlaySquare>().SetST(PlaySquare.PlaySquareST.invalid);
		Engine.Click(GameObject.Find("JiNengChao/JN1"));
		Engine.RunFrames(5);
		Assert.Equal("2", Text("JiNengChao/JN1/Label"));
	}

	[Fact]
	public void WinningShowsTheVictoryPanelAndOpensTheNextLevel()
	{
		Play(2, 2);
		// The last goal element: one gold tile left to collect, cleared with the hammer.
		RankData.jin = 1;
		RankData.mu = 0;
		Tile(4, 4).SetType(PlaySquare.PlaySquareType.type1);
		Engine.Click(GameObject.Find("JiNengChao/JN1"));
		Tap(4, 4);
		Engine.paced = true;
		Assert.True(Engine.RunUntil(() => GameObject.Find("JIESU/Panel_Shengli_New") != null, 3000));
		Assert.Equal(0, RankData.buShu);
		Assert.Equal('5', player.map[1]);
		Assert.Equal('2', player.map[2]);
		Assert.Equal(5, User.userMapData[1]);
		Assert.Equal(2, User.userMapData[2]);
		Assert.True(GameObject.Find("Panel_Shengli_New/shengli/xingxingbeijing/xing3") != null);
		Assert.Equal(PlayManagement.gameScore.ToString(), Text("shengli_defen"));
		Assert.Equal("ji32", GameObject.Find("Panel_Shengli_New/shengli/jinbi").GetComponent<UISprite>().spriteName);
		Assert.Equal((3 * GameServer.CoinsPerStar).ToString(), Text("shengli_jiangli"));
		Engine.Click(GameObject.Find("Panel_Shengli_New/shengli/fenxiang"));
		Assert.Equal("分享游戏", Assert.Single(UMeng.Social.shared));

		// "Next" shows the level's summary, whose "OK" goes back to the map.
		Engine.Click(GameObject.Find("Panel_Shengli_New/shengli/xiayiguan"));
		Engine.Step();
		Assert.Equal(PlayManagement.gameScore.ToString(), Text("jieusuan/jieusuan_defen"));
		Assert.Equal((3 * GameServer.CoinsPerStar).ToString(), Text("jieusuan/jieusuan_xuanshangjiangli_lable"));
		Assert.Equal("ji32", GameObject.Find("jieusuan/jiesuan_xuanshangjiangli_Sprite").GetComponent<UISprite>().spriteName);
		Assert.NotNull(GameObject.Find("jieusuan/xingxingbeijing/xing3"));
		Assert.Equal("2", GameObject.Find("jieusuan/guankashu/g").GetComponent<UISprite>().spriteName);
		Engine.Click(GameObject.Find("jieusuan/queding"));
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "UI_ZhuJieMian", 300));
	}

	/// <summary>With one move left, a swipe that makes a row of three spends the last move.</summary>
	static void LastMove()
	{
		RankData.buShu = 1;
		foreach (GameObject g in PlayManagement.squares)
		{
			PlaySquare ps = g.GetComponent<PlaySquare>();
			if (ps.GetST() == PlaySquare.PlaySquareST.effective) ps.SetType((PlaySquare.PlaySquareType)(((int)ps.xy.x + 2 * (int)ps.xy.y) % 5 + 1));
		}
		foreach (PlaySquare ps in new[] { Tile(0, 6), Tile(1, 6), Tile(2, 7) }) { ps.SetType(PlaySquare.PlaySquareType.type3); ps.SetJN(PlaySquare.PlaySquareJN.wu); }
		Vector3 p = Camera.main.WorldToScreenPoint(Tile(2, 7).transform.position);
		Input.SetMouse(p, 0, true);
		Engine.Step();
		Input.mousePosition = p + new Vector3(0, -30, 0);
		Engine.Step();
		Input.SetMouse(Input.mousePosition, 0, false);
		Engine.Step();
	}

	[Fact]
	public void OutOfMovesOffersMovesThenShowsTheFailPanel()
	{
		Play(2, 4);
		LastMove();
		Assert.True(Engine.RunUntil(() => GameObject.Find("GouMaiYinDao(Clone)") != null, 1000));
		GameObject prompt = GameObject.Find("GouMaiYinDao(Clone)");
		Assert.Equal("增加步数", prompt.transform.FindChild("JNname").GetComponent<UILabel>().text);
		Engine.Click(prompt.transform.FindChild("shiYong").gameObject);
		Engine.RunFrames(5);
		Assert.Equal(3, RankData.buShu);
		Assert.Equal("2", Text("JiNengChao/JN1/Label"));
		Assert.Null(GameObject.Find("JIESU"));

		Engine.RunFrames(200);
		LastMove();
		Assert.True(Engine.RunUntil(() => GameObject.Find("GouMaiYinDao(Clone)") != null, 1000));
		Engine.Click(GameObject.Find("GouMaiYinDao(Clone)/XXX"));
		Assert.True(Engine.RunUntil(() => GameObject.Find("JIESU/Panel_ShiBai_New") != null, 300));
		Transform goal = GameObject.Find("RenWuMuBiao/Dacheng").transform;
		Assert.Equal(2, goal.childCount);
		Assert.True(Reply(() => player.items[4] == 2, 300));
		Assert.Equal('1', player.map[1]);

		// Posting a bounty on the level from the fail panel: its button turns into "cancel".
		Engine.Click(GameObject.Find("fabuxuanshang_button_Use/fabuxuanshang"));
		GameObject.Find("xuanShangJinE_Input").GetComponent<UIInput>().value = "150";
		Engine.Click(GameObject.Find("Panel_fabuxuanshang_new/fabuxuanshang/fabu"));
		Assert.True(Reply(() => GameObject.Find("fabuxuanshang_button_Use/cexiaoxuanshang") != null, 300));
		Assert.Equal(2, Assert.Single(server.bounties).gkh);
		Assert.Equal(850, player.gold);
		Engine.Click(GameObject.Find("shibai/tuichu"));
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "UI_ZhuJieMian", 300));
	}

	[Fact]
	public void TheOfferLeftAloneEndsTheLevelAndReportsTheItemUsedOnce()
	{
		Play(2, 4);
		LastMove();
		Assert.True(Engine.RunUntil(() => GameObject.Find("GouMaiYinDao(Clone)") != null, 1000));
		Engine.Click(GameObject.Find("GouMaiYinDao(Clone)/shiYong"));
		Engine.RunFrames(200);
		LastMove();
		Assert.True(Engine.RunUntil(() => GameObject.Find("JIESU/Panel_ShiBai_New") != null, 1000));
		Reply(() => player.items[4] < 2, 100);
		Assert.Equal(2, player.items[4]);
	}

	[Fact]
	public void ALostBountyLevelSettlesTheBounty()
	{
		player.accepted = 7;
		PlayManagement.setXuanshangType(true);
		PlayManagement.xuanshangId = 7;
		Play(2, 4);
		LastMove();
		Assert.True(Engine.RunUntil(() => GameObject.Find("GouMaiYinDao(Clone)") != null, 1000));
		Engine.Click(GameObject.Find("GouMaiYinDao(Clone)/XXX"));
		Assert.True(Engine.RunUntil(() => GameObject.Find("JIESU/Panel_ShiBai_New") != null, 300));
		Assert.True(Reply(() => player.accepted == 0, 300));
	}

	[Fact]
	public void PauseStopsPlayAndHelpAndQuitWorkFromIt()
	{
		Play(2, 4);
		Engine.Click(GameObject.Find("GameAdjust/UI/zhanTing"));
		Assert.NotNull(GameObject.Find("Panel_ZhanTingJieMian"));
		LastMove();
		Engine.RunFrames(100);
		Assert.Equal(1, RankData.buShu);
		Engine.Click(GameObject.Find("ZhanTingJieMian/jixuyouxi"));
		Engine.RunFrames(2);
		Assert.Null(GameObject.Find("Panel_ZhanTingJieMian"));
		Assert.False(PlayManagement.isZhuanTing);

		// The play-mode help pop-up from the pause panel holds the clock until it closes.
		Engine.Click(GameObject.Find("GameAdjust/UI/zhanTing"));
		Engine.Click(GameObject.Find("ZhanTingJieMian/wanfajieshao"));
		Engine.RunFrames(2);
		Assert.Equal("1", GameObject.Find("ChaoZhuoTS(Clone)/wanfa/wf2").GetComponent<UISprite>().spriteName);
		Assert.True(YouXIJieSuan.IsSouPin2);
		LastMove();
		Engine.RunFrames(100);
		Assert.Equal(1, RankData.buShu);
		Engine.Click(GameObject.Find("ChaoZhuoTS(Clone)/jiaceng"));
		Engine.RunFrames(2);
		Assert.Null(GameObject.Find("ChaoZhuoTS(Clone)"));
		Assert.False(YouXIJieSuan.IsSouPin2);

		// The back key opens the pause panel too.
		Input.PressKey(KeyCode.Escape);
		Engine.Step();
		Assert.NotNull(GameObject.Find("Panel_ZhanTingJieMian"));
		Engine.Click(GameObject.Find("ZhanTingJieMian/tuichu"));
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "UI_ZhuJieMian", 300));

		// Quitting level 1 while a group's lightning volley flies leaves the next timed level's clock running.
		Action<int> open = rank => { PlayManagement.gameRank = rank; Engine.LoadNow("game"); Engine.RunFrames(400); };
		open(1);
		for (int x = 0; x < PlayManagement.line; x++) for (int y = 1; y <= 2; y++) Tile(x, y).SetType(PlaySquare.PlaySquareType.type5);
		Tile(0, 2).SetType(PlaySquare.PlaySquareType.type1);
		Tile(1, 2).SetType(PlaySquare.PlaySquareType.type2);
		Tap(7, 1);
		Assert.True(Engine.RunUntil(() => GameObject.Find("shanDianTX(Clone)") != null, 100));
		Engine.Click(GameObject.Find("GameAdjust/UI/zhanTing"));
		Engine.Click(GameObject.Find("ZhanTingJieMian/tuichu"));
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "UI_ZhuJieMian", 300));
		open(5);
		int left = int.Parse(Text("BuShu/number"));
		Engine.RunFrames(100);
		Assert.InRange(int.Parse(Text("BuShu/number")), 1, left - 1);
	}

	[Fact]
	public void TutorialLevelLiftsItsTilesAndTakesOnlyThem()
	{
		Play(6);
		Assert.NotNull(GameObject.Find("JX1_1(Clone)"));
		Assert.NotNull(GameObject.Find("Top1JiaoXue/juQing"));
		// A tap on the hint's mask goes on: the listed tiles, a group of one colour, come in front of it.
		foreach (PlaySquare ps in new[] { Tile(1, 1), Tile(2, 1), Tile(3, 1), Tile(5, 5), Tile(6, 5) }) ps.SetType(PlaySquare.PlaySquareType.type3);
		Tap(5, 5);
		Engine.RunFrames(60);
		Assert.NotNull(GameObject.Find("JX1_2(Clone)"));
		Assert.Equal(-1000f, Tile(2, 1).transform.localPosition.z);
		// The other tiles are behind the mask: their group does not clear.
		Tap(5, 5);
		Engine.RunFrames(60);
		Assert.Equal(0, PlayManagement.gameScore);
		// The listed group clears; a tap on the last hint ends the tutorial.
		Tap(2, 1);
		Engine.RunFrames(60);
		Assert.True(PlayManagement.gameScore > 0);
		Assert.NotNull(GameObject.Find("JX1_3(Clone)"));
		Tap(5, 5);
		Assert.Equal(-1, RankData.jiaochengIndex);
		Assert.Null(GameObject.Find("JX1_3(Clone)"));
	}

	[Fact]
	public void MenuHintShowsOnceAndGoesOnATap()
	{
		Engine.paced = true;
		ToMenu();
		Engine.paced = false;
		Engine.RunFrames(2);
		Assert.Equal(1, PlayerPrefs.GetInt("userJiaoXueStep"));
		Engine.Click(GameObject.Find("jinbidi_lable_Use/jiaoxue1(Clone)"));
		Engine.RunFrames(2);
		Assert.Null(GameObject.Find("jinbidi_lable_Use/jiaoxue1(Clone)"));
		Engine.LoadNow("UI_ZhuJieMian");
		Engine.RunFrames(2);
		Assert.Null(GameObject.Find("jinbidi_lable_Use/jiaoxue1(Clone)"));
	}

	[Fact]
	public void HammerOnIceOverAPortalBreaksTheIceAndKeepsThePortal()
	{
		Play(2, 2);
		// the portal cell (2,1) also under two-layer ice
		GameObject.Find("CameraE").GetComponent<InItMap>().InIt((int)InItMap.MapDataType.bing2, 2, 1);
		Engine.RunFrames(20);
		Engine.Click(GameObject.Find("JiNengChao/JN1"));
		Tap(2, 1);
		Engine.RunFrames(60);
		Transform cell = GameObject.Find("kuang21").transform;
		Assert.Null(cell.FindChild("7"));
		Assert.NotNull(cell.FindChild("18"));
	}
}
