// The host's part of the start: builds the "load" scene and runs frames until the main menu is reached,
// printing the scripts' log, each scene entered and the player logged in as. The server's address comes
// from GAME_SERVER_URL.
using System;
using UnityEngine;

static class Program
{
	static int Main()
	{
		Scenes.Register();
		Engine.paced = true;
		Engine.LoadNow("load");
		bool reached = Engine.RunUntil(() => Application.loadedLevelName == "UI_ZhuJieMian", 3000);
		Engine.RunFrames(50);
		Console.WriteLine("[example] scene " + Application.loadedLevelName + ", User.id " + User.id + ", money " + User.money + ", diamond " + User.diamond);
		return reached ? 0 : 1;
	}
}
