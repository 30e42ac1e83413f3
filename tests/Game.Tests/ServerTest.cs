using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>A test that begins as a fresh launch of the game (the engine, the prefs and the scripts' start
/// flags as on a new process) against its own server stand-in, started in-process on a free port.</summary>
public abstract class ServerTest : IDisposable
{
	protected readonly GameServer server = new GameServer(0);

	protected ServerTest()
	{
		Engine.Reset();
		Load.isLoad = true;
		while (GetDataInterface.ReceiveIndex != -1) GetDataInterface.ReceiveIndex = -1;
		PlayerPrefs.path = Path.GetTempFileName();
		PlayerPrefs.DeleteAll();
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.Url);
		Scenes.Register();
		Engine.paced = true;
	}

	/// <summary>A player the server holds, with 3 of each item, and this device's prefs logged in as it.</summary>
	protected Player SignedIn(Player p)
	{
		for (int i = 1; i <= GameServer.ItemKinds; i++) p.items[i] = 3;
		server.players[p.id] = p;
		PlayerPrefs.SetInt("User.id", p.id);
		PlayerPrefs.SetString("User.password", p.key);
		return p;
	}

	/// <summary>Runs the game's start from the "load" scene to the main menu.</summary>
	protected static void ToMenu()
	{
		Engine.LoadNow("load");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "UI_ZhuJieMian", 3000));
	}

	public virtual void Dispose() { Engine.paced = false; Engine.Reset(); server.Dispose(); File.Delete(PlayerPrefs.path); }
}
