using System;
using System.IO;
using UnityEngine;
using Xunit;

public class BoardTests : IDisposable
{
	public BoardTests()
	{
		Engine.Reset();
		PlayerPrefs.path = Path.GetTempFileName();
		PlayerPrefs.DeleteAll();
		Scenes.Register();
	}

	public void Dispose() { Engine.Reset(); File.Delete(PlayerPrefs.path); }

	[Fact]
	public void LevelTwoBuildsItsBoard()
	{
		PlayManagement.gameRank = 2;
		Engine.LoadNow("game");
		Engine.RunFrames(600);
		Assert.Equal(90, PlayManagement.squares.Count);
		Dump();
	}

	static void Dump()
	{
		for (int y = PlayManagement.column - 1; y >= 0; y--)
		{
			string row = "";
			for (int x = 0; x < PlayManagement.line; x++)
			{
				PlaySquare ps = PlayManagement.squares[x + y * PlayManagement.line].GetComponent<PlaySquare>();
				row += " " + (int)ps.GetType() + "stu"[(int)ps.GetST()] + (int)ps.GetJN() + ":" + ps.GetComponent<UISprite>().spriteName;
			}
			Console.WriteLine(row);
		}
		Console.WriteLine("score " + GameObject.Find("gameScore").GetComponent<UILabel>().text + " moves " + GameObject.Find("BuShu/number").GetComponent<UILabel>().text);
	}
}
