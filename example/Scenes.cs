// The host's part of the start: the scenes the start runs through, holding just the objects that the
// scripts look up (scenes are engine data the project does not have).
using UnityEngine;

public static class Scenes
{
	/// <summary>Registers the builders of the start's scenes with the engine stand-in.</summary>
	public static void Register()
	{
		Engine.RegisterScene("load", Load, 0);
		Engine.RegisterScene("KaiChangShiPin", () => new GameObject("PlayShiPin").AddComponent<PlayShiPin>(), 6);
		Engine.RegisterScene("GuoDU", () => new GameObject("GuoDu").AddComponent<GuoDu>(), 4);
		Engine.RegisterScene("UI_ZhuJieMian", ZhuJieMian, 1);
	}

	/// <summary>The "Camera" object that every scene's scripts reach the server through.</summary>
	public static GameObject Camera()
	{
		GameObject ca = new GameObject("Camera", typeof(Camera), typeof(GetDataInterface), typeof(GameData));
		ca.tag = "MainCamera";
		new GameObject("GameAdjust").transform.parent = new GameObject("UI Root").transform;
		return ca;
	}

	static void Load()
	{
		Camera();
		new GameObject("jinDuTiao").AddComponent<UISlider>().value = 0f;
		new GameObject("tops").AddComponent<UILabel>();
		new GameObject("Load").AddComponent<global::Load>();
	}

	static void ZhuJieMian()
	{
		Camera();
	}
}
