using System;
using System.IO;
using UnityEngine;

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

	public virtual void Dispose() { Engine.paced = false; Engine.Reset(); server.Dispose(); File.Delete(PlayerPrefs.path); }
}
