using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class ModeTests : IDisposable
{
	public ModeTests()
	{
		Engine.Reset();
		PlayerPrefs.path = Path.GetTempFileName();
		PlayerPrefs.DeleteAll();
		Scenes.Register();
	}

	public void Dispose() { Engine.Reset(); PlayManagement.renWuLeiXing = 0; File.Delete(PlayerPrefs.path); }

	/// <summary>Opens level n (mode n) as the level map's button does: rank and its mode set, then the scene.</summary>
	static void Open(int rank)
	{
		PlayManagement.gameRank = rank;
		PlayManagement.logicIndex = rank;
		Engine.LoadNow("game");
		Engine.RunFrames(400);
	}

	static GameObject At(int x, int y) { return PlayManagement.squares[x + y * PlayManagement.line]; }
	static PlaySquare Ps(int x, int y) { return At(x, y).GetComponent<PlaySquare>(); }
	static bool Live(int x, int y) { return Ps(x, y).GetST() == PlaySquare.PlaySquareST.effective; }
	static Vector3 Screen(GameObject g) { return Camera.main.WorldToScreenPoint(g.transform.position); }
	static void Press(GameObject g) { Input.SetMouse(Screen(g), 0, true); Engine.Step(); }
	static void Drag(GameObject g) { Input.mousePosition = Screen(g); Engine.Step(); }
	static void Release(GameObject g) { Input.SetMouse(Screen(g), 0, false); Engine.Step(); }
	static string Label(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }
	static bool Ended() { return GameObject.Find("JIESU") != null; }
	/// <summary>Gives the tiles of rows y0..y1 a colour the level does not deal.</summary>
	static void Paint(int y0, int y1, PlaySquare.PlaySquareType type)
	{
		for (int y = y0; y <= y1; y++) for (int x = 0; x < PlayManagement.line; x++) Ps(x, y).SetType(type);
	}
	/// <summary>Runs frames and counts the tiles cleared in them.</summary>
	static int Cleared(int frames)
	{
		int n = 0;
		for (int i = 0; i < frames; i++)
		{
			List<PlaySquare> live = PlayManagement.squares.ConvertAll(g => g.GetComponent<PlaySquare>()).FindAll(p => p.GetST() == PlaySquare.PlaySquareST.effective);
			Engine.Step();
			n += live.FindAll(p => p.GetST() == PlaySquare.PlaySquareST.invalid).Count;
		}
		return n;
	}

	[Fact]
	public void ModeOneTapClearsTheGroupAndBigGroupsFireTheirBonusesToTheEnd()
	{
		Open(1);
		Ps(1, 1).SetType(Ps(0, 1).GetType());
		Press(At(0, 1));
		Release(At(0, 1));
		Assert.False(Live(0, 1) || Live(1, 1));
		int n = Logic2Group();
		Assert.Equal(n * Numerical.GetCountScore(n), PlayManagement.gameScore);
		Assert.Equal(PlayManagement.gameScore.ToString(), Label("gameScore"));
		Engine.RunFrames(100);
		Assert.Equal("19", Label("BuShu/number"));

		// 14 tiles: the lightning volley clears 16 more tiles one by one
		Paint(1, 2, PlaySquare.PlaySquareType.type5);
		Ps(0, 2).SetType(PlaySquare.PlaySquareType.type1);
		Ps(1, 2).SetType(PlaySquare.PlaySquareType.type2);
		Press(At(7, 1));
		Release(At(7, 1));
		Assert.InRange(Cleared(250), 12, 16);
		Assert.Null(GameObject.Find("shanDianTX(Clone)"));
		Engine.RunFrames(150);

		// 24 tiles over rows 3-5: every even column clears from row 1 up
		Paint(3, 5, PlaySquare.PlaySquareType.type5);
		Press(At(0, 3));
		Release(At(0, 3));
		Assert.False(Live(0, 1) || Live(0, 2) || Live(2, 8) || Live(6, 7));
		Assert.True(Live(1, 1) || Live(1, 2));
		// the score passed three stars: the level ends on its end panel
		Assert.True(Engine.RunUntil(Ended, 100));
		Assert.Equal(3, YouXIJieSuan.xx);
	}

	[Fact]
	public void ModeThreeDragDrawsTheChainAndReleaseClearsItLongChainsMakeSpecials()
	{
		Open(3);
		Paint(1, 4, PlaySquare.PlaySquareType.type6);
		Press(At(1, 1));
		Drag(At(1, 2));
		Drag(At(1, 3));
		Assert.Equal(5, Logic3.lianXian.Count);
		Assert.NotNull(GameObject.Find("quan" + Ps(1, 3).xy));
		Release(At(1, 3));
		Assert.False(Live(1, 1) || Live(1, 2) || Live(1, 3));
		Assert.Equal("45", Label("gameScore"));
		Assert.Empty(Logic3.lianXian);
		Engine.RunFrames(100);
		Assert.Equal("19", Label("BuShu/number"));

		// six tiles: the last one becomes a bomb
		Paint(1, 4, PlaySquare.PlaySquareType.type6);
		Chain(new[] { 0, 1, 0, 2, 0, 3, 0, 4, 1, 4, 1, 3 });
		Assert.Equal(PlaySquare.PlaySquareJN.baoZha, Ps(1, 3).GetJN());
		Assert.False(Live(0, 1) || Live(0, 4) || Live(1, 4));
		Engine.RunFrames(100);

		// 24 tiles: a colour bird that clears the board, and the score passes three stars
		Paint(1, 4, PlaySquare.PlaySquareType.type6);
		List<int> path = new List<int>();
		for (int y = 1; y <= 4; y++) for (int i = 0; i < 6; i++) { path.Add(y % 2 == 1 ? i : 5 - i); path.Add(y); }
		Chain(path.ToArray());
		Assert.True(Engine.RunUntil(() => PlayManagement.squares.TrueForAll(g => !g.GetComponent<PlaySquare>().GetComponent<UISprite>().enabled || g.GetComponent<PlaySquare>().xy.y == 0 || g.GetComponent<UISprite>().fillAmount < 1), 100));
		Assert.True(Engine.RunUntil(Ended, 100));
		Assert.Equal(3, YouXIJieSuan.xx);
	}

	[Fact]
	public void ModeFiveDragSwapsLiveAndASwapThatClearsNothingIsUndone()
	{
		Open(5);
		GameObject a = At(0, 1), b = At(1, 1);
		Ps(0, 1).SetType(PlaySquare.PlaySquareType.type6);
		Ps(1, 1).SetType(PlaySquare.PlaySquareType.type7);
		Press(a);
		Drag(b);
		Assert.Same(a, At(1, 1));
		Release(b);
		Engine.RunFrames(150);
		Assert.Same(a, At(0, 1));
		Assert.Same(b, At(1, 1));
		Assert.Equal(0, PlayManagement.gameScore);

		Ps(1, 2).SetType(PlaySquare.PlaySquareType.type6);
		Ps(2, 2).SetType(PlaySquare.PlaySquareType.type6);
		Press(At(0, 1));
		Drag(At(0, 2));
		Release(At(0, 2));
		Engine.RunFrames(15);
		Assert.False(Live(0, 2) || Live(1, 2) || Live(2, 2));
		Assert.Equal(45, PlayManagement.gameScore);

		// the time runs out: the level ends on its end panel
		Assert.True(Engine.RunUntil(Ended, 5000));
		Assert.Equal("0", Label("BuShu/number"));
	}

	[Fact]
	public void ModeFourPickedTileDropsIntoAColumnRunsClearAndAFullBoardEnds()
	{
		Open(4);
		Board(3);
		Engine.RunFrames(30);
		Ps(0, 2).SetType(PlaySquare.PlaySquareType.type5);
		Ps(0, 3).SetType(PlaySquare.PlaySquareType.type5);
		Ps(6, 3).SetType(PlaySquare.PlaySquareType.type5);
		int score = PlayManagement.gameScore;
		Press(At(6, 3));
		Assert.False(Live(6, 3));
		Drag(At(0, 3));
		Release(At(0, 3));
		Assert.Equal(PlaySquare.PlaySquareType.type5, Ps(0, 4).GetType());
		Assert.Equal("29", Label("BuShu/number"));
		Engine.RunFrames(30);
		Assert.False(Live(0, 2) || Live(0, 3) || Live(0, 4));
		Assert.Equal(score + 45, PlayManagement.gameScore);

		// rows 1-8 full but for one cell: the next refill from the top row fills it and the level ends
		Engine.RunFrames(100);
		Board(PlayManagement.column - 2);
		Ps(3, 8).SetST(PlaySquare.PlaySquareST.invalid);
		Assert.False(Ended());
		Assert.True(Engine.RunUntil(Ended, 700));
		Assert.True(Live(3, 8));
	}

	[Fact]
	public void ModeFourDropOnAFullColumnKeepsTheTileAndGroupsAreFoundWhole()
	{
		Open(4);
		Board(4);
		Engine.RunFrames(30);
		for (int y = 5; y < PlayManagement.column; y++) { Ps(0, y).SetST(PlaySquare.PlaySquareST.effective); At(0, y).GetComponent<UISprite>().enabled = true; }
		// a U of seven whose foot (0,2) hangs under a tile that also has one above
		int[] u = { 2, 1, 2, 2, 2, 3, 1, 3, 0, 3, 0, 4, 0, 2 };
		for (int i = 0; i < u.Length; i += 2) Ps(u[i], u[i + 1]).SetType(PlaySquare.PlaySquareType.type5);
		int live = PlayManagement.squares.FindAll(g => g.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.effective).Count;
		Press(At(6, 4));
		Drag(At(0, 5));
		Release(At(0, 5));
		Engine.Step();
		Assert.True(Live(6, 4));
		Assert.Equal(live, PlayManagement.squares.FindAll(g => g.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.effective).Count);
		Assert.Equal(PlayManagement.squares.Count, GameObject.FindObjectsOfType(typeof(PlaySquare)).Length);
		// the check after the drop finds all seven of the U, and seven or more clear the board
		Engine.RunFrames(30);
		Assert.False(Live(0, 2) || Live(5, 1) || Live(1, 3));
	}

	/// <summary>Mode 4: rows 1..top filled in two colours that never touch their own, the rows above empty.</summary>
	static void Board(int top)
	{
		for (int y = 1; y < PlayManagement.column; y++)
			for (int x = 0; x < PlayManagement.line; x++)
			{
				Ps(x, y).SetJN(PlaySquare.PlaySquareJN.wu);
				Ps(x, y).SetType((x + y) % 2 == 0 ? PlaySquare.PlaySquareType.type6 : PlaySquare.PlaySquareType.type7);
				Ps(x, y).SetST(y <= top ? PlaySquare.PlaySquareST.effective : PlaySquare.PlaySquareST.invalid);
				At(x, y).GetComponent<UISprite>().enabled = y <= top;
			}
	}

	[Fact]
	public void EnemyChallengeComboTauntsAndMeetingTheTaskFiresTheVolley()
	{
		Open(1);
		GameObject talk = null;
		for (int i = 0; i < 7 && talk == null; i++)
		{
			Ps(0, 1).SetType(PlaySquare.PlaySquareType.type5);
			Ps(1, 1).SetType(PlaySquare.PlaySquareType.type5);
			Press(At(0, 1));
			Release(At(0, 1));
			Engine.RunFrames(60);
			talk = GameObject.Find("Label(Clone)");
		}
		Assert.NotNull(talk);
		int type = PlayManagement.renWuLeiXing;
		Assert.Equal(type == 1 ? "哈哈，终于识破你的弱点了，看招！" : "哼哼！老虎不发威，你真当我是Hello Kitty了？！", talk.GetComponent<UILabel>().text);
		Assert.Equal("Man" + type, talk.transform.parent.name);
		Engine.RunFrames(100);
		Assert.Equal(type == 1 ? "10s内消除 7 个" : "3步内不能消除", GameObject.Find("Label(Clone)").GetComponent<UILabel>().text);

		// type 1: clear seven of the colour shown; type 2: three moves that clear none of it
		PlaySquare.PlaySquareType colour = (PlaySquare.PlaySquareType)PlayManagement.renwuMuBiaoLeiXing;
		for (int i = 0; i < (type == 1 ? 1 : 3); i++)
		{
			Paint(1, 1, type == 1 ? colour : PlaySquare.PlaySquareType.type5);
			Paint(2, 2, PlaySquare.PlaySquareType.type7);
			Press(At(0, 1));
			Release(At(0, 1));
			Engine.RunFrames(i < 2 && type == 2 ? 60 : 1);
		}
		SkeletonAnimation man = GameObject.Find("Man" + type + "/man").GetComponent<SkeletonAnimation>();
		Assert.Equal("gongji01", man.state.GetCurrent(1).Animation.Name);
		Assert.InRange(Cleared(300), 12, 16);
	}

	/// <summary>Presses the first tile of the path (x,y pairs), drags through the rest and releases on the last.</summary>
	static void Chain(int[] p)
	{
		Press(At(p[0], p[1]));
		for (int i = 2; i < p.Length; i += 2) Drag(At(p[i], p[i + 1]));
		Release(At(p[p.Length - 2], p[p.Length - 1]));
	}

	static int Logic2Group() { return PlayManagement.squares.FindAll(g => g.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.invalid && g.GetComponent<PlaySquare>().xy.y > 0 && g.GetComponent<PlaySquare>().xy.y < PlayManagement.column - 1).Count; }

	[Fact]
	public void ModeFourTileAtTheRowsEndWithNoFreeSideCannotBePicked()
	{
		Open(4);
		Board(4);
		Engine.RunFrames(30);
		// (0,4) follows (6,3) in the list but is no neighbour of it
		Ps(0, 4).SetST(PlaySquare.PlaySquareST.invalid);
		Press(At(6, 3));
		Assert.True(Live(6, 3));
	}

	[Fact]
	public void ModeFiveCrossingOnASpecialPutsTheBombOnAnotherTileOfTheRun()
	{
		Open(5);
		for (int y = 1; y < PlayManagement.column - 1; y++)
			for (int x = 0; x < PlayManagement.line; x++) Ps(x, y).SetType((PlaySquare.PlaySquareType)((x + 2 * y) % 5 + 1));
		// an L whose corner carries a line special
		int[] l = { 0, 1, 0, 2, 0, 3, 1, 1, 2, 1 };
		for (int i = 0; i < l.Length; i += 2) Ps(l[i], l[i + 1]).SetType(PlaySquare.PlaySquareType.type6);
		Ps(0, 1).SetJN(PlaySquare.PlaySquareJN.hengXiao);
		PlaySquare corner = Ps(0, 1), next = Ps(0, 2);
		Assert.True(Engine.RunUntil(() => !Live(2, 1), 300));
		Assert.Equal(PlaySquare.PlaySquareJN.baoZha, next.GetJN());
		Assert.NotEqual(PlaySquare.PlaySquareJN.baoZha, corner.GetJN());
	}

	[Fact]
	public void ChallengeVolleyOnAClearedBoardEnds()
	{
		Open(4);
		// a challenge not to clear a colour for three moves, two of them made: the next move wins the volley
		PlayManagement.renWuLeiXing = 2;
		PlayManagement.renwuMuBiaoLeiXing = (int)PlaySquare.PlaySquareType.type5;
		PlayManagement.renwuBuShu = 1;
		Press(At(6, 2));
		Drag(At(0, 1));
		Release(At(0, 1));
		Assert.True(Engine.RunUntil(() => GameObject.Find("shanDianTX(Clone)") != null, 200));
		// a big group clears the board while the volley flies: its other shots have nothing to hit
		foreach (GameObject g in PlayManagement.squares) g.GetComponent<PlaySquare>().SetST(PlaySquare.PlaySquareST.invalid);
		Assert.True(Engine.RunUntil(() => PlayManagement.coutJN == 0, 300));
	}

	[Fact]
	public void ModeFourTileLetGoOnAButtonGoesBack()
	{
		Open(4);
		Board(3);
		Engine.RunFrames(30);
		// the pointer leaves the picked tile and lets go on a skill slot under the board
		Press(At(6, 3));
		Release(GameObject.Find("JiNengChao/JN1"));
		Assert.True(Live(6, 3));
		Assert.Equal(PlayManagement.squares.Count, GameObject.FindObjectsOfType(typeof(PlaySquare)).Length);
	}
}
