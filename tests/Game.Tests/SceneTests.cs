/*
 * Checks two behaviours of scenes and scripts: a shop button that reaches its target scene through
 * the GuoDu transition scene, and how Update and OnDestroy reach a derived script. Each test
 * starts from a reset Engine and its own temporary PlayerPrefs file, and both are cleared again on
 * dispose.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SceneTests : IDisposable
{
	public SceneTests()
	{
		Engine.Reset();
		// A fresh temp file per test keeps prefs such as "shangcheng" from leaking between tests;
		// Dispose deletes it.
		PlayerPrefs.path = Path.GetTempFileName();
	}

	public void Dispose() { Engine.Reset(); File.Delete(PlayerPrefs.path); }

	[Fact]
	public void LoadSceneButtonGoesThroughTheTransitionSceneToTheTarget()
	{
		Scenes.Register();
		// The factory builds the GuoDu object that the scene named "GuoDU" needs.
		Engine.RegisterScene("GuoDU", () => new GameObject("GuoDu").AddComponent<GuoDu>(), 4);
		Engine.LoadNow("UI_ZhanqianZhunbei");
		Engine.RunFrames(2);

		Engine.Click(GameObject.Find("shangcheng_button"));
		Assert.True(Engine.RunUntil(() => GameObject.Find("shangdian") != null, 10));
		Assert.Equal("UI_ShangCheng", Application.loadedLevelName);
		// GuoDu remembers the scene that was left, so the route went through the transition scene.
		Assert.Equal("UI_ZhanqianZhunbei", GuoDu.lastScenesName);
		Assert.Equal(1, PlayerPrefs.GetInt("shangcheng"));
		Assert.Null(GameObject.Find("shangcheng_button"));
	}

	/// <summary>
	/// Board counts Update and OnDestroy messages. Mode declares its own private Update, and only
	/// that one is expected to run.
	/// </summary>
	class Board : MonoBehaviour { public int updates, destroyed; void Update() { updates++; } void OnDestroy() { destroyed++; } }
	class Mode : Board { public int modeUpdates; void Update() { modeUpdates++; } }

	[Fact]
	public void DerivedUpdateHidesTheBaseOneAndBaseMessagesStillArrive()
	{
		Mode mode = new GameObject("Logic").AddComponent<Mode>();
		Engine.RunFrames(3);
		Assert.Equal(3, mode.modeUpdates);
		Assert.Equal(0, mode.updates);
		// Destroy takes effect only at the end of the frame, so the object still compares non-null
		// until the next Step. After that, Unity's overloaded == reports null while the C#
		// reference still reads its fields.
		UnityEngine.Object.Destroy(mode.gameObject);
		Assert.True(mode != null);
		Engine.Step();
		Assert.True(mode == null);
		Assert.Equal(1, mode.destroyed);
	}
}
