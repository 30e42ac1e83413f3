// The host's part of the start: the scenes the scripts load, each holding just the objects that the
// scripts look up (scenes are engine data the project does not have).
using UnityEngine;

public static class Scenes
{
	/// <summary>Registers the builders of the game's scenes with the engine stand-in, with the build
	/// index the scripts expect (GetDataInterface.RMoneyOrZuanShi switches on it).</summary>
	public static void Register()
	{
		Engine.RegisterScene("load", Load, 0);
		Engine.RegisterScene("UI_ZhuJieMian", ZhuJieMian, 5);
		Engine.RegisterScene("game", Game, 2);
		Engine.RegisterScene("UI_ZhanqianZhunbei", ZhanqianZhunbei, 1);
		Engine.RegisterScene("GuoDU", () => new GameObject("GuoDu").AddComponent<GuoDu>(), 4);
		Engine.RegisterScene("UI_ShangCheng", ShangCheng, 3);
		Engine.RegisterScene("KaiChangShiPin", () => new GameObject("PlayShiPin").AddComponent<PlayShiPin>(), 6);
		Engine.RegisterScene("UI_RenWuXInXi", RenWuXInXi, 7);
		Engine.RegisterScene("UI_BangZhu", BangZhu, 8);
		Engine.RegisterScene("UI_JieSuanJiemian", JieSuanJiemian, 9);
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

	/// <summary>The main menu: its header and account panels, the level map and the events panel.</summary>
	static void ZhuJieMian()
	{
		Camera();
		Menu();
		RankMap();
		HuoDong();
	}

	/// <summary>The menu's header, account, nickname, avatar and dialog objects.</summary>
	static void Menu()
	{
	}

	/// <summary>The level map: background tiles, level buttons, bosses, chapter locks, opening story.</summary>
	static void RankMap()
	{
		Transform adjust = GameObject.Find("GameAdjust").transform;
		GameObject map = new GameObject("RankMap", typeof(InItRankButton));
		map.transform.parent = adjust.parent;
		new GameObject("RankMapButton").transform.parent = map.transform;
		if (adjust.FindChild("huoDong") == null) MapChild(adjust, "huoDong").SetActive(false);
		Transform menu = adjust.FindChild("ZhuJieMian") ?? MapChild(adjust, "ZhuJieMian").transform;
		GameObject boss = MapChild(menu, "Panel_Boss_new", typeof(SetAnimation));
		Transform info = MapChild(boss.transform, "boss", typeof(guankajiangli)).transform;
		foreach (string l in new[] { "xingming", "guanka", "jiangli" }) MapChild(info, l, typeof(UILabel));
		boss.SetActive(false);
		GameObject story = MapChild(adjust, "JuQIng", typeof(JuQing1));
		JuQing1 juQing = story.GetComponent<JuQing1>();
		Transform panel = MapChild(story.transform, "Panel_Juqing_new", typeof(BoxCollider)).transform;
		UIEventListener.Get(panel.gameObject).onClick = g => juQing.ShowTalk();
		UIEventListener.Get(MapChild(panel, "TiaoGuo", typeof(BoxCollider))).onClick = g => juQing.TiaoGuo();
		UIEventListener.Get(MapChild(panel, "guanbi", typeof(BoxCollider))).onClick = g => juQing.ExitTalk();
		Transform animations = MapChild(MapChild(panel, "Juqing").transform, "Animations").transform;
		MapChild(animations, "man1");
		MapChild(animations, "man2");
		MapChild(animations, "Talk", typeof(UILabel), typeof(TypewriterEffect));
		story.SetActive(false);
	}

	/// <summary>A new object under parent with the given components.</summary>
	static GameObject MapChild(Transform parent, string name, params System.Type[] types)
	{
		GameObject g = new GameObject(name, types);
		g.transform.parent = parent;
		return g;
	}

	/// <summary>The events panel (GameAdjust/huoDong) and its tabs, the login and monthly-card rewards.</summary>
	static void HuoDong()
	{
	}

	/// <summary>The board of PlayManagement.gameRank with its skill bar and end panels.</summary>
	static void Game()
	{
		GameObject ca = Camera();
		// MapData reads the board before PlayManagement builds it; SquraeJN hands the effects to the tiles.
		ca.AddComponent<MapData>();
		ca.AddComponent<SquraeJN>();
		Effects eff = ca.AddComponent<Effects>();
		foreach (System.Reflection.FieldInfo f in typeof(Effects).GetFields())
			if (f.FieldType == typeof(Object)) f.SetValue(eff, Resources.Load("Effects/" + f.Name));
		new GameObject("CameraE", typeof(Camera), typeof(GameControl), typeof(InItMap), typeof(GetDataInterface));
		GameObject ui = GameObject.Find("UI Root");
		ui.transform.localScale = Vector3.one * (2f / Screen.height);
		GameObject ga = GameObject.Find("GameAdjust");
		GameChild(ga, "map");
		GameChild(ga, "square");
		GameChild(ga, "gameScore", typeof(UILabel));
		GameObject buShu = GameChild(ga, "BuShu");
		GameChild(buShu, "bushu", typeof(UILabel));
		GameChild(buShu, "number", typeof(UILabel));
		GameObject muBiao = GameChild(ga, "MuBiao");
		GameChild(muBiao, "ban");
		GameChild(muBiao, "MuBiaoNeiRong");
		GameObject score = GameChild(GameChild(ga, "UI"), "Score");
		GameChild(score, "ScoreBar", typeof(UIProgressBar));
		GameChild(score, "TargetBar");
		for (int i = 1; i <= 3; i++) { GameChild(score, "xx" + i, typeof(UISprite)); GameChild(score, "xingxing" + i); }
		score.AddComponent<YouXi>();
		GameChild(ga, "zidanFaShe");
		GameChild(ga, "CaiNiaoJNOBJ");
		GameChild(ga, "shuaXin");
		GameChild(ga, "SpriteLou", typeof(UISprite));
		GameObject anim = GameChild(ga, "Animation", typeof(SpineChange));
		GameChild(anim, "Man1");
		GameChild(anim, "Man2");
		anim.AddComponent<SetAnimator>();
		GameObject bar = GameChild(ga, "JiNengChao");
		for (int i = 1; i <= 5; i++) { GameObject jn = GameChild(bar, "JN" + i, typeof(BoxCollider)); GameChild(jn, "Sprite", typeof(UISprite)); GameChild(jn, "Label", typeof(UILabel)); }
		GameObject jieSu = GameChild(ga, "JIESU");
		GameObject fabu = GameChild(GameChild(GameChild(jieSu, "Panel_ShiBai_New"), "shibai"), "fabuxuanshang_button_Use");
		GameChild(fabu, "fabuxuanshang");
		GameChild(fabu, "cexiaoxuanshang");
		jieSu.AddComponent<YouXIJieSuan>();
		jieSu.SetActive(false);
		GameHud(ga);
		ca.AddComponent<PlayManagement>();
	}

	/// <summary>An object of the game scene under its parent, with the given components.</summary>
	static GameObject GameChild(GameObject parent, string name, params System.Type[] components)
	{
		GameObject g = new GameObject(name, components);
		g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>The pre-battle screen: goals, skill slots, bounties.</summary>
	static void ZhanqianZhunbei()
	{
		Camera();
	}

	/// <summary>The shop: under "Main" (the dialogs' parent here) the wallet labels, the item and diamond
	/// tabs with the item rows' table and the carrier billing buttons, the item detail pop-up, the
	/// purchase loading panel and the back button; "AppStore" receives the billing results.</summary>
	static void ShangCheng()
	{
		Camera().transform.position = new Vector3(0f, 0f, -10f);
		new GameObject("AppStore").AddComponent<AppStore>();
		GameObject main = ShopChild(GameObject.Find("UI Root"), "Main");
		GameObject shangcheng = ShopChild(main, "Shangcheng");
		ShopChild(shangcheng, "Panel");
		ShopChild(shangcheng, "money", typeof(UILabel));
		ShopChild(shangcheng, "zuanshi", typeof(UILabel));
		GameObject tip = ShopChild(shangcheng, "Panel_Jinengshuoming_new", typeof(SetAnimation));
		UIEventListener.Get(ShopChild(tip, "jiaceng", typeof(BoxCollider))).onClick = go => tip.GetComponent<SetAnimation>().Setfalse();
		GameObject shuoming = ShopChild(tip, "jinengshuoming", typeof(SCjinengshuoming));
		ShopChild(shuoming, "jinengtubiao", typeof(UISprite));
		foreach (string label in new[] { "mingcheng", "shuliang", "jinengxinxi" }) ShopChild(shuoming, label, typeof(UILabel));
		tip.SetActive(false);

		GameObject shangdian = ShopChild(shangcheng, "shangdian");
		ShangDian shop = shangdian.AddComponent<ShangDian>();
		// The item row prefab, its icon and buy button side by side in front of the row.
		shop.daoju_new = (GameObject)Resources.Load("UI_prefab1/ShangCheng/daoju_new");
		shop.daoju_new.transform.FindChild("jineng").localPosition = new Vector3(-500f, 0f, -1f);
		shop.daoju_new.transform.FindChild("goumai").localPosition = new Vector3(500f, 0f, -1f);
		UIEventListener.Get(ShopChild(shangdian, "daoju_new", typeof(UISprite), typeof(BoxCollider))).onClick = go => shop.UseDaoju();
		UIEventListener.Get(ShopChild(shangdian, "zuanshi_new", typeof(UISprite), typeof(BoxCollider))).onClick = go => shop.UseZhanshi();
		ShopChild(ShopChild(ShopChild(ShopChild(shangdian, "daoju_ScrollView_Use"), "Scroll View"), "root"), "Table", typeof(UITable)).GetComponent<UITable>().columns = 1;
		GameObject grid = ShopChild(ShopChild(ShopChild(shangdian, "zhuanshi_ScrollView_Use"), "Scroll View"), "Grid", typeof(UIGrid));
		string[] sms = { "SMS_yueKa", "SMS_1", "SMS_6", "SMS_18", "SMS_30", "SMS_128" };
		for (int i = 0; i < sms.Length; i++) ShopChild(ShopChild(grid, "0" + i, typeof(BoxCollider)), sms[i], typeof(UISprite), typeof(BoxCollider), typeof(GouMai));
		GameObject jinbi = ShopChild(shangdian, "jinbi_ScrollView_Use");
		ShopChild(ShopChild(jinbi, "Scroll View"), "Grid", typeof(UIGrid));
		jinbi.SetActive(false);

		LoadScene back = ShopChild(main, "fanhui", typeof(BoxCollider)).AddComponent<LoadScene>();
		UIEventListener.Get(back.gameObject).onClick = go => back.LoadlastScenesName();
	}

	/// <summary>A new object under the parent, with these components.</summary>
	static GameObject ShopChild(GameObject parent, string name, params System.Type[] components)
	{
		GameObject g = new GameObject(name, components);
		g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>The profile with the strongholds.</summary>
	static void RenWuXInXi()
	{
		Camera();
	}

	/// <summary>The help pages.</summary>
	static void BangZhu()
	{
		Camera();
	}

	/// <summary>The result screen.</summary>
	static void JieSuanJiemian()
	{
		Camera();
	}

	/// <summary>The game scene's skill bar, help and pause panels, money labels, tutorial layer and the
	/// win, fail, summary and bounty panels under "JIESU" (the board's part makes the bar's slots and JIESU).</summary>
	static void GameHud(GameObject ga)
	{
		System.Func<Transform, string, System.Type[], GameObject> obj = (parent, name, types) =>
		{
			Transform t = parent.FindChild(name);
			GameObject g = t != null ? t.gameObject : new GameObject(name);
			if (t == null) g.transform.parent = parent;
			foreach (System.Type type in types) if (g.GetComponent(type) == null) g.AddComponent(type);
			return g;
		};
		System.Func<Transform, string, GameObject> panel = (parent, name) => obj(parent, name, new[] { typeof(SetAnimation) });
		System.Action<Transform> digits = (parent) => { obj(parent, "guankashu", new[] { typeof(UIGrid) }); foreach (string d in new[] { "b", "s", "g" }) obj(parent.FindChild("guankashu"), d, new[] { typeof(UISprite) }); };
		Transform root = ga.transform;

		// The bar sits below the board and the pause button above it, out of the way of the board's taps.
		Transform bar = obj(root, "JiNengChao", new[] { typeof(JiNengCao) }).transform;
		bar.localPosition = new Vector3(0, -580, 0);
		for (int i = 1; i <= 5; i++) obj(bar, "JN" + i, new[] { typeof(BoxCollider), typeof(JiNengCao) }).transform.localPosition = new Vector3(i * 110 - 330, 0, 0);
		Transform tiShi = obj(bar, "TiShi", new[] { typeof(BoxCollider), typeof(WanFaTS) }).transform;
		tiShi.localPosition = new Vector3(300, 0, 0);
		obj(tiShi, "Sprite", new[] { typeof(UISprite) });
		GameObject help = panel(bar, "ChaoZhuoTS");
		obj(help.transform, "Sprite", new[] { typeof(BoxCollider), typeof(OpenChaoZhuoTS) });
		help.SetActive(false);

		Transform ui = obj(root, "UI", new System.Type[0]).transform;
		obj(ui, "zhanTing", new[] { typeof(BoxCollider), typeof(GameButton) }).transform.localPosition = new Vector3(300, 600, 0);
		GameObject pause = panel(root, "Panel_ZhanTingJieMian");
		obj(pause.transform, "zhanting", new[] { typeof(UISprite) });
		Transform pauseMenu = obj(pause.transform, "ZhanTingJieMian", new System.Type[0]).transform;
		obj(pauseMenu, "tuichu", new[] { typeof(BoxCollider), typeof(Button_Jiesuan) });
		foreach (string b in new[] { "jixuyouxi", "wanfajieshao" })
			UIEventListener.Get(obj(pauseMenu, b, new[] { typeof(BoxCollider), typeof(GameButton) })).onClick = go => pause.GetComponent<SetAnimation>().Setfalse();
		pauseMenu.FindChild("wanfajieshao").gameObject.AddComponent<ChaoZhuoTS>();
		pause.SetActive(false);

		obj(obj(root, "0jinbidi_lable_Use", new System.Type[0]).transform, "jinbi", new[] { typeof(UILabel) });
		obj(obj(root, "zhuanshi_lable_Use", new System.Type[0]).transform, "zhuanshi", new[] { typeof(UILabel) });
		obj(root, "SpriteLou", new[] { typeof(UISprite) });
		obj(root, "Top1JiaoXue", new System.Type[0]);
		obj(root, "JiaoXue", new[] { typeof(JiaoXue) });
		obj(root, "StartUmeng", new[] { typeof(StartUmeng) });

		Transform jieSu = obj(root, "JIESU", new System.Type[0]).transform;
		GameObject win = panel(jieSu, "Panel_Shengli_New");
		Transform shengli = obj(win.transform, "shengli", new[] { typeof(Shengli) }).transform;
		Transform stars = obj(shengli, "xingxingbeijing", new System.Type[0]).transform;
		for (int i = 1; i <= 3; i++) obj(stars, "xing" + i, new[] { typeof(UISprite) }).SetActive(false);
		foreach (string l in new[] { "defenWZ", "jiangliWZ", "shengli_defen", "shengli_jiangli", "fbrWZ", "fbrXM" }) obj(shengli, l, new[] { typeof(UILabel) });
		obj(shengli, "jinbi", new[] { typeof(UISprite) });
		digits(shengli);
		foreach (string b in new[] { "xiayiguan", "fenxiang", "queding" }) obj(shengli, b, new[] { typeof(BoxCollider), typeof(Button_Jiesuan) });
		win.SetActive(false);

		GameObject fail = panel(jieSu, "Panel_ShiBai_New");
		Transform shibai = obj(fail.transform, "shibai", new[] { typeof(Shibai) }).transform;
		shibai.GetComponent<Shibai>().obj = (GameObject)Resources.Load("UI_prefab1/ShouJiTS/jiesuanjiemian_Shibai");
		digits(shibai);
		Transform goal = obj(shibai, "RenWuMuBiao", new System.Type[0]).transform;
		obj(obj(goal, "FenShu", new System.Type[0]).transform, "Lable", new[] { typeof(UILabel) });
		obj(goal, "Dacheng", new[] { typeof(UIGrid) });
		foreach (string b in new[] { "tuichu", "fenxiang" }) obj(shibai, b, new[] { typeof(BoxCollider), typeof(Button_Jiesuan) });
		Transform post = obj(shibai, "fabuxuanshang_button_Use", new System.Type[0]).transform;
		obj(post, "fabuxuanshang", new[] { typeof(BoxCollider), typeof(Button_Jiesuan) });
		obj(post, "cexiaoxuanshang", new[] { typeof(BoxCollider) });
		fail.SetActive(false);

		GameObject summary = panel(jieSu, "Panel_Jiesuan_New");
		Transform jieusuan = obj(summary.transform, "jieusuan", new System.Type[0]).transform;
		foreach (string b in new[] { "queding", "quxiao" }) obj(jieusuan, b, new[] { typeof(BoxCollider), typeof(Button_Jiesuan) });
		summary.SetActive(false);

		GameObject postPanel = panel(jieSu, "Panel_fabuxuanshang_new");
		Transform postForm = obj(postPanel.transform, "fabuxuanshang", new System.Type[0]).transform;
		obj(postForm, "xuanShangJinE", new[] { typeof(UILabel) });
		foreach (string b in new[] { "fabu", "fanhui" }) obj(postForm, b, new[] { typeof(BoxCollider), typeof(Button_Jiesuan) });
		postPanel.SetActive(false);
	}
}
