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
		Engine.RegisterScene("UI_ZhanqianZhunbei", ZhanqianZhunbei, 3);
		Engine.RegisterScene("GuoDU", () => new GameObject("GuoDu").AddComponent<GuoDu>(), 4);
		Engine.RegisterScene("UI_ShangCheng", ShangCheng, 1);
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
		Transform gameAdjust = GameObject.Find("GameAdjust").transform;
		GameObject menu = MenuNode(gameAdjust, "ZhuJieMian", typeof(ZhuJieMian), typeof(ButtonEvent_All), typeof(MaterialDebug));
		Transform header = MenuNode(menu.transform, "Panel_Zhuejiemian_Use").transform;
		Transform head = MenuNode(header, "Touxiang_Use", typeof(UISprite)).transform;
		MenuNode(head, "touxiang", typeof(UISprite));
		MenuNode(head, "mingzi", typeof(UILabel));
		MenuNode(head, "mingziBanckGround", typeof(UISprite));
		MenuNode(head, "Sprite", typeof(UISprite));
		UIEventListener.Get(MenuNode(head, "TouXIang_NoName", typeof(UISprite), typeof(BoxCollider))).onClick = go => menu.GetComponent<ZhuJieMian>().OpenMingZi();
		Transform coins = MenuNode(header, "jinbidi_lable_Use").transform;
		MenuNode(coins, "jinbi", typeof(UISprite));
		MenuNode(coins, "jinbiNumber", typeof(UILabel));
		Transform diamonds = MenuNode(header, "zhuanshi_lable_Use").transform;
		MenuNode(diamonds, "zhuanshi", typeof(UISprite));
		MenuNode(diamonds, "zhuanshiNumber", typeof(UILabel));
		MenuNode(header, "jiaceng2222").SetActive(false);
		GameObject buttons = MenuNode(header, "caidan_button_use", typeof(BoxCollider), typeof(caidan_SetAnimation), typeof(LoadScene));
		LoadScene load = buttons.GetComponent<LoadScene>();
		UIEventListener.Get(MenuNode(buttons.transform, "shangcheng_button", typeof(BoxCollider))).onClick = go => load.LoadShangcheng();
		UIEventListener.Get(MenuNode(buttons.transform, "renwuxinxi_button", typeof(BoxCollider))).onClick = go => load.LoadRenwuxnxi();
		UIEventListener.Get(MenuNode(buttons.transform, "bangzhu_button", typeof(BoxCollider))).onClick = go => load.LoadBangZhu();
		Transform c5 = MenuNode(buttons.transform, "c5").transform;
		MenuNode(c5, "denglu", typeof(BoxCollider), typeof(IsLogin));
		MenuNode(c5, "zhuxiao", typeof(BoxCollider), typeof(IsLogin));

		// The account panels: log in (with the way to register), register, log out, nickname.
		Transform dengLu = MenuNode(gameAdjust, "DengLu").transform;
		GameObject login = MenuPanel(dengLu, "Panel_yonghudenglu_new", "yonghudenglu");
		MenuNode(login.transform.Find("yonghudenglu"), "yonghuming/Sprite/Label", typeof(UILabel), typeof(UIInput));
		MenuNode(login.transform.Find("yonghudenglu"), "mima/Sprite/Label", typeof(UILabel), typeof(UIInput));
		MenuNode(login.transform.Find("yonghudenglu"), "Denglu", typeof(BoxCollider), typeof(YongHuDengLu));
		GameObject register = MenuPanel(dengLu, "Panel_zhuce_new", "zhuce");
		UIEventListener.Get(MenuNode(login.transform.Find("yonghudenglu"), "zhuce", typeof(BoxCollider))).onClick = go => register.GetComponent<SetAnimation>().SetTrue();
		MenuNode(register.transform.Find("zhuce"), "zcuserName", typeof(UILabel), typeof(UIInput));
		MenuNode(register.transform.Find("zhuce"), "zcpassword", typeof(UILabel), typeof(UIInput));
		MenuNode(register.transform.Find("zhuce"), "zcpassword2", typeof(UILabel), typeof(UIInput));
		MenuNode(register.transform.Find("zhuce"), "ZhuChe", typeof(BoxCollider), typeof(YongHuZhuChe), typeof(zhuJieMian));
		GameObject logout = MenuPanel(dengLu, "Panel_zhuxiao_new", "zhuxiao");
		GameObject logoutYes = MenuNode(logout.transform.Find("zhuxiao"), "queding", typeof(BoxCollider), typeof(zhuJieMian));
		UIEventListener.Get(logoutYes).onClick = go => logoutYes.GetComponent<zhuJieMian>().ZhuXiao();
		GameObject name = MenuNode(dengLu, "Panel_MingZi_New");
		MenuNode(name.transform, "Name/Sprite", typeof(UIInput));
		MenuNode(name.transform, "Name/Label", typeof(UILabel));
		MenuNode(name.transform, "QueDing", typeof(BoxCollider), typeof(MingZi));
		MenuNode(name.transform, "SuiJi", typeof(BoxCollider), typeof(MingZi));
		name.SetActive(false);
	}

	/// <summary>The profile's portrait picker: ChangeHead's button by the portrait opens the panel of portraits,
	/// where SetV takes the tapped one.</summary>
	static void TouXiangPicker()
	{
		Transform root = MenuNode(GameObject.Find("GameAdjust").transform, "RenWuXinXI").transform;
		MenuNode(root, "Touxiang_Use/touXiang", typeof(UISprite));
		GameObject button = MenuNode(root, "Panel_Renwuxinxi_new/Renwuxinxi/Touxiang_Use/genghuantouxiang_Button", typeof(BoxCollider), typeof(ChangeHead));
		MenuNode(button.transform, "Sprite", typeof(UISprite));
		GameObject panel = MenuPanel(root, "Panel_genghuantouxiang_new", "genghuantouxiang");
		panel.AddComponent<SetV>();
		for (int i = 0; i < 6; i++)
		{
			GameObject cell = MenuNode(panel.transform, "genghuantouxiang/Table/" + i + "/Sprite", typeof(UISprite), typeof(BoxCollider));
			cell.transform.parent.localPosition = new Vector3(150 * i, 0, 0);
			cell.GetComponent<BoxCollider>().size = new Vector3(100, 100, 1);
			cell.GetComponent<UISprite>().spriteName = i.ToString();
			cell.layer = 9;
			MenuNode(cell.transform, "Sprite", typeof(UISprite)).GetComponent<UISprite>().spriteName = i.ToString();
		}
	}

	/// <summary>Makes an object with the given components under a parent; a path "a/b" makes the objects
	/// between too.</summary>
	static GameObject MenuNode(Transform parent, string path, params System.Type[] components)
	{
		foreach (string part in path.Split('/'))
		{
			Transform t = parent.Find(part);
			if (t == null) (t = new GameObject(part).transform).parent = parent;
			parent = t;
		}
		foreach (System.Type c in components) parent.gameObject.AddComponent(c);
		return parent.gameObject;
	}

	/// <summary>A pop-up panel opened and closed by SetAnimation, with its content object; hidden at first.</summary>
	static GameObject MenuPanel(Transform parent, string name, string content)
	{
		GameObject panel = MenuNode(parent, name, typeof(SetAnimation));
		MenuNode(panel.transform, content);
		panel.SetActive(false);
		return panel;
	}

	/// <summary>The level map: background tiles, level buttons, bosses, chapter locks, opening story.</summary>
	static void RankMap()
	{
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

	/// <summary>The shop.</summary>
	static void ShangCheng()
	{
		Camera();
	}

	/// <summary>The profile with the strongholds.</summary>
	static void RenWuXInXi()
	{
		Camera();
		TouXiangPicker();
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
}
