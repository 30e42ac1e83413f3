/*
 * Runs the game's start against the in-process server with prefs that begin empty. With no stored
 * credentials, the first run makes the server create exactly one player, saves its id and key to
 * prefs and reaches the main menu. A second run logs in with those credentials and creates no one
 * new. Credentials the server refuses show err905 with the server's text, and the game stays on
 * the load scene.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : ServerTest
{
	[Fact]
	public void FirstRunCreatesPlayerAndSecondRunLogsInAsIt()
	{
		Engine.LoadNow("load");
		// The server's notice must show in the "tops" label before the opening scene loads.
		Assert.True(Engine.RunUntil(() => GameObject.Find("tops") != null && GameObject.Find("tops").GetComponent<UILabel>().text.Contains(server.notice), 500));
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "KaiChangShiPin", 3000));
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "UI_ZhuJieMian", 100));
		// Exactly one player exists on the server, and its id, key and gold are copied to prefs
		// and User.
		Player player = Assert.Single(server.players.Values);
		Assert.Equal(player.id, PlayerPrefs.GetInt("User.id"));
		Assert.Equal(player.key, PlayerPrefs.GetString("User.password"));
		Assert.Equal(player.gold, User.money);
		// The looping music starts one frame after the menu loads.
		Engine.Step();
		Assert.Contains(GameObject.Find("PlaySoundEffect").GetComponents<AudioSource>(), a => a.isPlaying && a.loop && a.clip.name == "20");

		// The second start must end on the menu with the same single player, so it logged in and
		// did not register.
		Engine.LoadNow("load");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName != "load", 3000));
		Assert.Equal("UI_ZhuJieMian", Application.loadedLevelName);
		Assert.Single(server.players.Values);
		Assert.Equal(player.id, User.id);
	}

	[Fact]
	public void RefusedLoginShowsTheErrorDialogWithTheServersText()
	{
		// The server holds no player with this id, so the login is refused.
		PlayerPrefs.SetInt("User.id", 4242);
		PlayerPrefs.SetString("User.password", "wrong");
		Engine.LoadNow("load");
		Assert.True(Engine.RunUntil(() => GameObject.Find("err905(Clone)") != null, 500));
		GameObject dialog = GameObject.Find("err905(Clone)");
		Assert.Equal("账号或密码错误", dialog.transform.FindChild("errLabel").GetComponent<UILabel>().text);
		Assert.Equal("302", dialog.GetComponent<Err905>().errID);
		Assert.Equal("load", Application.loadedLevelName);
	}
}
