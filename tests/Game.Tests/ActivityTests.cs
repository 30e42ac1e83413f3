using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ActivityTests : IDisposable
{
	readonly GameServer server = new GameServer(0);

	public ActivityTests()
	{
		Engine.Reset();
		PlayerPrefs.path = Path.GetTempFileName();
		PlayerPrefs.DeleteAll();
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.Url);
		Scenes.Register();
		Engine.paced = true;
	}

	public void Dispose() { Engine.paced = false; Engine.Reset(); server.Dispose(); File.Delete(PlayerPrefs.path); }

	/// <summary>Runs the start to the main menu, after the server's record of the player was changed by setUp.</summary>
	Player Start(Action<Player> setUp = null)
	{
		Engine.LoadNow("load");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "UI_ZhuJieMian", 3000));
		Player p = server.players[User.id];
		if (setUp != null) { setUp(p); Engine.LoadNow("load"); Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "UI_ZhuJieMian", 3000)); }
		Engine.RunFrames(2);
		return p;
	}

	static GameObject Find(string path) { return GameObject.Find(path); }
	static string Text(string path) { return Find(path).GetComponent<UILabel>().text; }
	static string Sprite(string path) { return Find(path).GetComponent<UISprite>().spriteName; }

	/// <summary>Opens the events panel and the tab, and waits for the tab's reply (if it asks one) to be shown.</summary>
	static Transform Tab(int n, Func<bool> shown = null)
	{
		Engine.Click(Find("huodong"));
		Engine.RunFrames(2);
		Engine.Click(Find("huoDong/button/Button" + n));
		if (shown != null) Assert.True(Engine.RunUntil(shown, 300));
		Engine.RunFrames(2);
		return Find("huoDong/button/Button" + n + "/leirong").transform.GetChild(0);
	}

	static string Dialog() { GameObject d = Find("err905(Clone)"); return d == null ? null : d.transform.FindChild("errLabel").GetComponent<UILabel>().text; }

	[Fact]
	public void PanelOpensSlidesTabsAndCloses()
	{
		Start();
		Engine.Click(Find("huodong"));
		Engine.RunFrames(2);
		Assert.NotNull(Find("huoDong"));
		Assert.False(Find("ZhuJieMian/Panel_Zhuejiemian_Use/Touxiang_Use").GetComponent<BoxCollider>().enabled);
		Engine.Click(Find("huoDong/button/Button3"));
		Engine.RunFrames(100);
		Assert.Equal(740f, Find("huoDong/button/Button3").transform.localPosition.y, 0);
		Assert.Equal(1200f, Find("huoDong/button/Button1").transform.localPosition.y, 0);
		Assert.Equal(-1200f, Find("huoDong/button/Button7").transform.localPosition.y, 0);
		Assert.Equal("xialacaidan", Sprite("huoDong/button/Button3/Background/xiala"));
		Assert.True(Find("huoDong/button/Button3/leirong").GetComponent<UIPanel>().height >= 3500f);

		Engine.Click(Find("TuiChuHuoDong"));
		Engine.RunFrames(300);
		Assert.InRange(Find("huoDong/button/Button3").transform.localPosition.y, 149f, 151f);
		Assert.Equal("caidan", Sprite("huoDong/button/Button3/Background/xiala"));
		Engine.Click(Find("TuiChuHuoDong"));
		Engine.RunFrames(2);
		Assert.Null(Find("huoDong"));
		Assert.True(Find("ZhuJieMian/Panel_Zhuejiemian_Use/Touxiang_Use").GetComponent<BoxCollider>().enabled);
	}
}
