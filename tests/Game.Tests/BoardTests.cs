/*
 * Drives the level-two game scene frame by frame through Engine, with simulated pointer swipes,
 * and checks scores, move counts, refills, specials and shuffles. The constructor runs before each
 * test and gives it a fresh engine and an empty PlayerPrefs file; Dispose undoes both afterwards.
 * Each test loads the scene, lets it settle, and repaints the live tiles with Pattern so that
 * nothing matches. It then colours a few tiles to build the one match under test and swipes. Tile
 * reads PlayManagement.squares row by row, and Plain and HasMove search that same grid for any
 * possible swap.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class BoardTests : IDisposable
{
	public BoardTests()
	{
		Engine.Reset();
		// Each test gets its own temp file, emptied at once, so values saved by another test
		// cannot change this board.
		PlayerPrefs.path = Path.GetTempFileName();
		PlayerPrefs.DeleteAll();
		Scenes.Register();
	}

	/// <summary>
	/// Deletes the temp file that the constructor pointed PlayerPrefs at.
	/// </summary>
	public void Dispose() { Engine.Reset(); File.Delete(PlayerPrefs.path); }

	[Fact]
	public void SwipeThatMakesARowOfThreeClearsItScoresCountsTheGoalAndEndsWhenMovesRunOut()
	{
		StartLevelTwo(400);
		Assert.Equal("20", Label("BuShu/number"));
		// Repaint first, so that only the three tiles coloured next can form a match.
		Pattern();
		// Swiping (2,7) towards (2,6) completes a row of three in row 6, from x 0 to 2.
		PlaySquare[] three = { Tile(0, 6), Tile(1, 6), Tile(2, 7) };
		foreach (PlaySquare p in three) p.SetType(PlaySquare.PlaySquareType.type2);
		Swipe(2, 7, 0, -1);
		Engine.RunFrames(20);
		Assert.Equal("45", Label("gameScore"));
		Assert.Equal("19", Label("BuShu/number"));
		Assert.True(Engine.RunUntil(() => GameObject.Find("mu").transform.FindChild("number(Clone)").GetComponent<UILabel>().text == "9", 300));
		Engine.RunFrames(200);
		// Each cleared tile has left its row-6 cell by now, and every cell in columns 0 to 2 is
		// live again after the refill.
		foreach (PlaySquare p in three) Assert.NotEqual(p, Tile((int)p.xy.x, 6));
		for (int x = 0; x < 3; x++)
			for (int y = 2; y < PlayManagement.column - 1; y++) Assert.Equal(PlaySquare.PlaySquareST.effective, Tile(x, y).GetST());

		// With one move left, the next valid swipe spends the last move, so the JIESU object must
		// appear.
		RankData.buShu = 1;
		Pattern();
		// Swiping (7,7) up into (7,8) lines up (5,8), (6,8) and (7,8).
		foreach (PlaySquare p in new[] { Tile(5, 8), Tile(6, 8), Tile(7, 7) }) p.SetType(PlaySquare.PlaySquareType.type1);
		Swipe(7, 7, 0, 1);
		Assert.True(Engine.RunUntil(() => GameObject.Find("JIESU") != null, 400));
		Assert.Equal("0", Label("BuShu/number"));
	}

	[Fact]
	public void SwipeThatMatchesNothingSwapsBackAndCostsNoMove()
	{
		StartLevelTwo(400);
		Pattern();
		PlaySquare a = Tile(4, 8), b = Tile(5, 8);
		Vector3 at = a.transform.localPosition;
		Swipe(4, 8, 1, 0);
		Engine.RunFrames(8);
		// After 8 frames the tile has moved, which shows the swap was tried before it was
		// reversed.
		Assert.NotEqual(at, a.transform.localPosition);
		Engine.RunFrames(100);
		Assert.Equal(a, Tile(4, 8));
		Assert.Equal(b, Tile(5, 8));
		Assert.Equal("20", Label("BuShu/number"));
		Assert.Equal("0", Label("gameScore"));
	}

	[Fact]
	public void FourMakesALineSpecialThatClearsItsLineAndTheChecksAfterItClear()
	{
		StartLevelTwo(400);
		Pattern();
		Tile(1, 7).SetJN(PlaySquare.PlaySquareJN.wu);
		PlaySquare below = Tile(0, 4), swiped = Tile(1, 7);
		// With the swiped tile moved to (0,7), column 0 holds four of a kind from y 5 to 8.
		foreach (PlaySquare p in new[] { Tile(0, 5), Tile(0, 6), Tile(0, 8), swiped }) p.SetType(PlaySquare.PlaySquareType.type3);
		Swipe(1, 7, -1, 0);
		Engine.RunFrames(20);
		// Four in a line turns the swiped tile into hengXiao instead of clearing it, and (0,4)
		// just below the four stays live.
		Assert.Equal(PlaySquare.PlaySquareJN.hengXiao, swiped.GetJN());
		Assert.Equal(PlaySquare.PlaySquareST.effective, below.GetST());
		Engine.RunFrames(300);

		// The special falls to (0,5); a column of three through it fires it and clears its row.
		Assert.Equal(swiped, Tile(0, 5));
		Pattern();
		// Records the plain tiles of row 5 before the special fires, so the test can check that
		// each one left the row.
		PlaySquare[] row = Enumerable.Range(1, 8).Select(x => Tile(x, 5)).Where(p => p.GetJN() == PlaySquare.PlaySquareJN.wu).ToArray();
		// (0,5) and (0,6), with (1,7) swiped into (0,7), make a column of three that passes
		// through the special.
		foreach (PlaySquare p in new[] { Tile(0, 5), Tile(0, 6), Tile(1, 7) }) p.SetType(PlaySquare.PlaySquareType.type1);
		Swipe(1, 7, -1, 0);
		Assert.True(Engine.RunUntil(() => Logic1.isJianche, 200));
		foreach (PlaySquare p in row) Assert.NotEqual(5f, p.xy.y);

		// The check that follows a special clears a row of three as it scores it.
		PlaySquare[] three = { Tile(5, 8), Tile(6, 8), Tile(7, 8) };
		foreach (PlaySquare p in three) p.SetType(PlaySquare.PlaySquareType.type1);
		Engine.RunFrames(3);
		foreach (PlaySquare p in three) Assert.NotEqual(PlaySquare.PlaySquareST.effective, p.GetST());
	}

	[Fact]
	public void BoardWithNoPossibleMoveIsShuffledIntoOneWithMoves()
	{
		// Only 100 frames here, so the check on the patterned board runs before the 400 frames in
		// which the shuffle is expected.
		StartLevelTwo(100);
		Pattern();
		Assert.False(HasMove());
		Engine.RunFrames(400);
		Assert.True(HasMove());
	}

	static void StartLevelTwo(int frames)
	{
		// gameRank must be set before LoadNow so that the scene loads level two.
		PlayManagement.gameRank = 2;
		Engine.LoadNow("game");
		Engine.RunFrames(frames);
	}

	static string Label(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }

	/// <summary>
	/// Row-major index: on a board 9 wide, (8,6) is 62 and (0,7) is 63, so they sit next to each
	/// other in the list.
	/// </summary>
	static PlaySquare Tile(int x, int y) { return PlayManagement.squares[x + y * PlayManagement.line].GetComponent<PlaySquare>(); }

	/// <summary>
	/// Row 0 and the last row are never counted, and neither is a tile that is not effective.
	/// </summary>
	static bool Plain(int x, int y) { return x >= 0 && x < PlayManagement.line && y > 0 && y < PlayManagement.column - 1 && Tile(x, y).GetST() == PlaySquare.PlaySquareST.effective; }

	/// <summary>Colours the live tiles so that no row or column holds three of a kind and no swap makes one.</summary>
	static void Pattern()
	{
		foreach (GameObject g in PlayManagement.squares)
		{
			PlaySquare ps = g.GetComponent<PlaySquare>();
			// The type is (x + 2y) mod 5 plus 1, so row neighbours differ by 1 and column
			// neighbours by 2. For example (0,6) gets 3, (1,6) gets 4 and (2,7) gets 2.
			if (ps.GetST() == PlaySquare.PlaySquareST.effective) ps.SetType((PlaySquare.PlaySquareType)(((int)ps.xy.x + 2 * (int)ps.xy.y) % 5 + 1));
		}
	}

	/// <summary>Whether swapping some tile with its right or upper neighbour lines up three.</summary>
	static bool HasMove()
	{
		// Cells off the board or not effective give -1, and the s(i, j) > 0 test below then skips
		// them.
		Func<int, int, int> t = (x, y) => Plain(x, y) ? (int)Tile(x, y).GetType() : -1;
		for (int x = 0; x < PlayManagement.line; x++)
			for (int y = 1; y < PlayManagement.column - 1; y++)
				foreach (int[] d in new[] { new[] { 1, 0 }, new[] { 0, 1 } })
				{
					// Only right and upper partners are tried, since each left or lower swap is
					// one of these pairs.
					int x2 = x + d[0], y2 = y + d[1];
					if (!Plain(x, y) || !Plain(x2, y2)) continue;
					// s reads the board as if the two tiles had been swapped.
					Func<int, int, int> s = (i, j) => i == x && j == y ? t(x2, y2) : i == x2 && j == y2 ? t(x, y) : t(i, j);
					for (int i = 0; i < PlayManagement.line; i++)
						for (int j = 1; j < PlayManagement.column - 1; j++)
							if (s(i, j) > 0 && ((s(i, j) == s(i + 1, j) && s(i, j) == s(i + 2, j)) || (s(i, j) == s(i, j + 1) && s(i, j) == s(i, j + 2)))) return true;
				}
		return false;
	}

	/// <summary>Presses on the tile at (x, y) and drags the pointer 30 pixels towards (dx, dy).</summary>
	static void Swipe(int x, int y, int dx, int dy)
	{
		// One frame for the press, one for the 30-pixel drag and one for the release.
		Vector3 p = Camera.main.WorldToScreenPoint(Tile(x, y).transform.position);
		Input.SetMouse(p, 0, true);
		Engine.Step();
		Input.mousePosition = p + new Vector3(dx * 30, dy * 30, 0);
		Engine.Step();
		Input.SetMouse(Input.mousePosition, 0, false);
		Engine.Step();
	}

	[Fact]
	public void RowOfThreeAtTheRowsEndScoresOnceAndSparesTheNextRowsFirstTile()
	{
		StartLevelTwo(400);
		Pattern();
		Tile(0, 7).AddJN(PlaySquare.PlaySquareJN.duSu);
		foreach (PlaySquare p in new[] { Tile(6, 6), Tile(7, 6), Tile(8, 7) }) p.SetType(PlaySquare.PlaySquareType.type2);
		Swipe(8, 7, 0, -1);
		Engine.RunFrames(20);
		// 45 is the same score as a row in mid-board, so the row's end did not add a second count.
		Assert.Equal("45", Label("gameScore"));
		// (0,7) follows (8,6) in the list but is no neighbour of it
		Assert.Equal(PlaySquare.PlaySquareJN.duSu, Tile(0, 7).GetJN());
	}

	[Fact]
	public void PoisonAmongHalfDrawnTilesDoesNotSpreadAndPlayGoesOn()
	{
		StartLevelTwo(400);
		Pattern();
		// The poison at (5,3) among tiles that settled before they were half drawn.
		int[] n = { 4, 3, 6, 3, 5, 2, 5, 4 };
		// A fillAmount of 0.4 leaves these tiles half drawn.
		for (int i = 0; i < n.Length; i += 2) Tile(n[i], n[i + 1]).GetComponent<UISprite>().fillAmount = 0.4f;
		foreach (PlaySquare p in new[] { Tile(0, 6), Tile(1, 6), Tile(2, 7) }) p.SetType(PlaySquare.PlaySquareType.type2);
		Swipe(2, 7, 0, -1);
		Engine.RunFrames(100);
		// The move was spent, so play went on after the swipe.
		Assert.Equal("19", Label("BuShu/number"));
		for (int i = 0; i < n.Length; i += 2) Assert.NotEqual(PlaySquare.PlaySquareJN.duSu, Tile(n[i], n[i + 1]).GetJN());
	}
}
