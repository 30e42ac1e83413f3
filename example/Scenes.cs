// The host's part of the start: the scenes the scripts load, each holding just the objects that the
// scripts look up (scenes are engine data the project does not have).
using UnityEngine;

/// <summary>
/// Holds the builders of the game's scenes. Register pairs each one with a scene name and build
/// index. The builders share three ways of making objects. Obj always makes a new object. MenuNode
/// finds each part of a path among the children and makes only what is missing. GameHud's local obj
/// finds or makes a child and adds only the components it lacks.
/// </summary>
public static class Scenes
{
	/// <summary>Registers the builders of the game's scenes with the engine stand-in, with the build
	/// index the scripts expect (GetDataInterface.RMoneyOrZuanShi switches on it).</summary>
	public static void Register()
	{
		// Each name must match what the scripts pass when they load a scene, and each index what
		// they compare against. The indexes are not in registration order: the menu is 5 and the
		// game 2.
		Engine.RegisterScene("load", Load, 0);
		Engine.RegisterScene("UI_ZhuJieMian", ZhuJieMian, 5);
		Engine.RegisterScene("game", Game, 2);
		Engine.RegisterScene("UI_ZhanqianZhunbei", ZhanqianZhunbei, 1);
		// The builder is inline and makes a single object with its script. The scene name "GuoDU"
		// and the object name "GuoDu" differ in case, and each is used as written.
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
		// The Camera component is listed with the three scripts, so the object starts with all
		// four. Every builder that reaches the server calls this first.
		GameObject ca = new GameObject("Camera", typeof(Camera), typeof(GetDataInterface), typeof(GameData), typeof(Back));
		// The tag makes this object the one UnityEngine.Camera.main returns. In the game scene
		// that stays true even with the untagged "CameraE" added, so GameHud's near-plane change
		// lands here.
		ca.tag = "MainCamera";
		// Builders that run later find "GameAdjust" and "UI Root" by name. Camera() must therefore
		// run before any GameObject.Find of them, or the Find returns null and the next .transform
		// throws.
		new GameObject("GameAdjust").transform.parent = new GameObject("UI Root").transform;
		return ca;
	}

	static void Load()
	{
		Camera();
		// The progress bar starts empty.
		new GameObject("jinDuTiao").AddComponent<UISlider>().value = 0f;
		new GameObject("tops").AddComponent<UILabel>();
		// global:: names the top-level Load script type, not anything declared inside Scenes.
		new GameObject("Load").AddComponent<global::Load>();
	}

	/// <summary>The main menu: its header and account panels, the level map and the events panel.</summary>
	static void ZhuJieMian()
	{
		// The order matters. Menu needs GameAdjust from Camera(). SoundSetting looks up
		// "caidan_button_use", which Menu makes. RankMap and HuoDong reuse the ZhuJieMian node
		// Menu made rather than making a second one.
		Camera();
		Menu();
		RankMap();
		HuoDong();
		SoundSetting();
		new GameObject("JiaoXue").AddComponent<JiaoXue>();
	}

	/// <summary>The sound on/off toggle in the menu's buttons; its "guanbi" child shows sound off.</summary>
	static void SoundSetting()
	{
		// GameObject.Find only sees active objects, so the menu's button bar must exist and be
		// active here.
		GameObject toggle = MenuNode(GameObject.Find("caidan_button_use").transform, "shezhi", typeof(BoxCollider), typeof(SheZhi));
		// Only the node is made; no components are added.
		MenuNode(toggle.transform, "guanbi");
	}

	/// <summary>The menu's header, account, nickname, avatar and dialog objects.</summary>
	static void Menu()
	{
		Transform gameAdjust = GameObject.Find("GameAdjust").transform;
		// HuoDong adds ButtonEvent_All and MaterialDebug only when no object has them yet. Adding
		// them here keeps the menu scene to one of each.
		GameObject menu = MenuNode(gameAdjust, "ZhuJieMian", typeof(ZhuJieMian), typeof(ButtonEvent_All), typeof(MaterialDebug));
		Transform header = MenuNode(menu.transform, "Panel_Zhuejiemian_Use").transform;
		Transform head = MenuNode(header, "Touxiang_Use", typeof(UISprite)).transform;
		MenuNode(head, "touxiang", typeof(UISprite));
		MenuNode(head, "mingzi", typeof(UILabel));
		MenuNode(head, "mingziBanckGround", typeof(UISprite));
		MenuNode(head, "Sprite", typeof(UISprite));
		// The lambda captures menu, so the click reaches the ZhuJieMian script on this object.
		UIEventListener.Get(MenuNode(head, "TouXIang_NoName", typeof(UISprite), typeof(BoxCollider))).onClick = go => menu.GetComponent<ZhuJieMian>().OpenMingZi();
		Transform coins = MenuNode(header, "jinbidi_lable_Use").transform;
		MenuNode(coins, "jinbi", typeof(UISprite));
		MenuNode(coins, "jinbiNumber", typeof(UILabel));
		Transform diamonds = MenuNode(header, "zhuanshi_lable_Use").transform;
		MenuNode(diamonds, "zhuanshi", typeof(UISprite));
		MenuNode(diamonds, "zhuanshiNumber", typeof(UILabel));
		// The object is made and then switched off.
		MenuNode(header, "jiaceng2222").SetActive(false);
		// A single LoadScene on the bar serves the three scene buttons below. Each click calls a
		// different loader on it.
		GameObject buttons = MenuNode(header, "caidan_button_use", typeof(BoxCollider), typeof(caidan_SetAnimation), typeof(LoadScene));
		LoadScene load = buttons.GetComponent<LoadScene>();
		UIEventListener.Get(MenuNode(buttons.transform, "shangcheng_button", typeof(BoxCollider))).onClick = go => load.LoadShangcheng();
		UIEventListener.Get(MenuNode(buttons.transform, "renwuxinxi_button", typeof(BoxCollider))).onClick = go => load.LoadRenwuxnxi();
		UIEventListener.Get(MenuNode(buttons.transform, "bangzhu_button", typeof(BoxCollider))).onClick = go => load.LoadBangZhu();
		Transform c5 = MenuNode(buttons.transform, "c5").transform;
		// Both account buttons carry their own IsLogin script.
		MenuNode(c5, "denglu", typeof(BoxCollider), typeof(IsLogin));
		MenuNode(c5, "zhuxiao", typeof(BoxCollider), typeof(IsLogin));

		// The account panels: log in (with the way to register), register, log out, nickname.
		Transform dengLu = MenuNode(gameAdjust, "DengLu").transform;
		// MenuPanel returns an inactive panel. Transform.Find still reaches its content child, so
		// the fields can be added under it.
		GameObject login = MenuPanel(dengLu, "Panel_yonghudenglu_new", "yonghudenglu");
		// The "a/b/c" path makes yonghuming, Sprite and Label, and puts the input components on
		// the last one only.
		MenuNode(login.transform.Find("yonghudenglu"), "yonghuming/Sprite/Label", typeof(UILabel), typeof(UIInput));
		MenuNode(login.transform.Find("yonghudenglu"), "mima/Sprite/Label", typeof(UILabel), typeof(UIInput));
		MenuNode(login.transform.Find("yonghudenglu"), "Denglu", typeof(BoxCollider), typeof(YongHuDengLu));
		// The register panel is made before its opening button, because the click lambda at the
		// next step captures it.
		GameObject register = MenuPanel(dengLu, "Panel_zhuce_new", "zhuce");
		UIEventListener.Get(MenuNode(login.transform.Find("yonghudenglu"), "zhuce", typeof(BoxCollider))).onClick = go => register.GetComponent<SetAnimation>().SetTrue();
		MenuNode(register.transform.Find("zhuce"), "zcuserName", typeof(UILabel), typeof(UIInput));
		MenuNode(register.transform.Find("zhuce"), "zcpassword", typeof(UILabel), typeof(UIInput));
		MenuNode(register.transform.Find("zhuce"), "zcpassword2", typeof(UILabel), typeof(UIInput));
		// zhuJieMian and ZhuJieMian are separate types, since C# names are case-sensitive.
		MenuNode(register.transform.Find("zhuce"), "ZhuChe", typeof(BoxCollider), typeof(YongHuZhuChe), typeof(zhuJieMian));
		GameObject logout = MenuPanel(dengLu, "Panel_zhuxiao_new", "zhuxiao");
		GameObject logoutYes = MenuNode(logout.transform.Find("zhuxiao"), "queding", typeof(BoxCollider), typeof(zhuJieMian));
		// The lambda calls ZhuXiao on the script of the button itself.
		UIEventListener.Get(logoutYes).onClick = go => logoutYes.GetComponent<zhuJieMian>().ZhuXiao();
		// The panel has no SetAnimation. It is switched off once its children exist.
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
		// MenuNode finds the "RenWuXinXI" that RenWuXInXi already made with Obj, so the picker
		// joins that root instead of making a second one.
		Transform root = MenuNode(GameObject.Find("GameAdjust").transform, "RenWuXinXI").transform;
		// This Touxiang_Use lies under Panel_Renwuxinxi_new/Renwuxinxi. It is a different object
		// from the one directly under the root.
		GameObject button = MenuNode(root, "Panel_Renwuxinxi_new/Renwuxinxi/Touxiang_Use/genghuantouxiang_Button", typeof(BoxCollider), typeof(ChangeHead));
		MenuNode(button.transform, "Sprite", typeof(UISprite));
		button.transform.localPosition = new Vector3(-300, 500, 0);
		GameObject panel = MenuPanel(root, "Panel_genghuantouxiang_new", "genghuantouxiang");
		panel.AddComponent<SetV>();
		// For i = 2 the path is genghuantouxiang/Table/2/Sprite. genghuantouxiang and Table are
		// found, and only "2" and its Sprite are new. "2" is placed at x = 240, y = -150.
		for (int i = 0; i < 6; i++)
		{
			GameObject cell = MenuNode(panel.transform, "genghuantouxiang/Table/" + i + "/Sprite", typeof(UISprite), typeof(BoxCollider));
			// The inner sprite and the cell both get the sprite name "0" to "5", matching the loop
			// index.
			MenuNode(cell.transform, "Sprite", typeof(UISprite)).GetComponent<UISprite>().spriteName = i.ToString();
			cell.transform.parent.localPosition = new Vector3(120 * i, -150, 0);
			// A 100 by 100 collider gives each cell a tap area.
			cell.GetComponent<BoxCollider>().size = new Vector3(100, 100, 1);
			cell.GetComponent<UISprite>().spriteName = i.ToString();
			cell.layer = 9;
		}
	}

	/// <summary>Makes an object with the given components under a parent; a path "a/b" makes the objects
	/// between too.</summary>
	static GameObject MenuNode(Transform parent, string path, params System.Type[] components)
	{
		// Each part of the path is looked up only among the direct children of the current node.
		// For "Touxiang_Use/Sprite" under the header, both nodes are found when Menu already made
		// them.
		foreach (string part in path.Split('/'))
		{
			Transform t = parent.Find(part);
			// The assignment sets t and parents the new object in one statement, so the next part
			// continues from it.
			if (t == null) (t = new GameObject(part).transform).parent = parent;
			parent = t;
		}
		// The path is reused, but the components are not. Calling again with the same path and
		// types adds another copy of each, so guarded callers pass no types.
		foreach (System.Type c in components) parent.gameObject.AddComponent(c);
		return parent.gameObject;
	}

	/// <summary>A pop-up panel opened and closed by SetAnimation, with its content object; hidden at first.</summary>
	static GameObject MenuPanel(Transform parent, string name, string content)
	{
		// The panel is made with SetAnimation, which opens and closes it.
		GameObject panel = MenuNode(parent, name, typeof(SetAnimation));
		MenuNode(panel.transform, content);
		// Switched off only after the content child exists.
		panel.SetActive(false);
		return panel;
	}

	/// <summary>The level map: background tiles, level buttons, bosses, chapter locks, opening story.</summary>
	static void RankMap()
	{
		Transform adjust = GameObject.Find("GameAdjust").transform;
		// The map hangs beside GameAdjust under UI Root, not inside it.
		GameObject map = new GameObject("RankMap", typeof(InItRankButton));
		map.transform.parent = adjust.parent;
		new GameObject("RankMapButton").transform.parent = map.transform;
		// The ?? falls back to a new ZhuJieMian under GameAdjust only when FindChild finds none.
		Transform menu = adjust.FindChild("ZhuJieMian") ?? Obj(adjust, "ZhuJieMian").transform;
		// The boss info panel is hidden at the end with its three labels.
		GameObject boss = Obj(menu, "Panel_Boss_new", typeof(SetAnimation));
		Transform info = Obj(boss.transform, "boss", typeof(guankajiangli)).transform;
		foreach (string l in new[] { "xingming", "guanka", "jiangli" }) Obj(info, l, typeof(UILabel));
		boss.SetActive(false);
		GameObject story = Obj(adjust, "JuQIng", typeof(JuQing1));
		JuQing1 juQing = story.GetComponent<JuQing1>();
		Transform panel = Obj(story.transform, "Panel_Juqing_new", typeof(BoxCollider)).transform;
		// A tap anywhere on the panel shows the next line of talk. TiaoGuo and guanbi have their
		// own colliders, so they take their own taps.
		UIEventListener.Get(panel.gameObject).onClick = g => juQing.ShowTalk();
		UIEventListener.Get(Obj(panel, "TiaoGuo", typeof(BoxCollider))).onClick = g => juQing.TiaoGuo();
		UIEventListener.Get(Obj(panel, "guanbi", typeof(BoxCollider))).onClick = g => juQing.ExitTalk();
		Transform animations = Obj(Obj(panel, "Juqing").transform, "Animations").transform;
		Obj(animations, "man1");
		Obj(animations, "man2");
		Obj(animations, "Talk", typeof(UILabel), typeof(TypewriterEffect));
		// The story stays hidden until something activates it.
		story.SetActive(false);
	}

	/// <summary>The events panel (GameAdjust/huoDong) and its tabs, the login and monthly-card rewards.</summary>
	static void HuoDong()
	{
		Transform adjust = GameObject.Find("GameAdjust").transform;
		// The menu's own objects that these scripts also reach: made here only when Menu() has not made them.
		Transform main = MenuNode(adjust, "ZhuJieMian/Panel_Zhuejiemian_Use").transform;
		// In the menu scene, Touxiang_Use and the two wallet nodes get a BoxCollider here.
		// caidan_button_use already has one from Menu and is skipped.
		foreach (string s in new[] { "Touxiang_Use", "jinbidi_lable_Use", "zhuanshi_lable_Use", "caidan_button_use" })
			if (MenuNode(main, s).transform.GetComponent<BoxCollider>() == null) main.FindChild(s).gameObject.AddComponent<BoxCollider>();
		if (MenuNode(main, "Touxiang_Use/Sprite").transform.GetComponent<UISprite>() == null) main.FindChild("Touxiang_Use/Sprite").gameObject.AddComponent<UISprite>();
		MenuNode(main, "Touxiang_Use/touxiang"); MenuNode(main, "jinbidi_lable_Use/jinbi"); MenuNode(main, "zhuanshi_lable_Use/zhuanshi");
		// The substring drops the folder. "jinbidi_lable_Use/jinbiNumber" has its '/' at index 17,
		// so Find looks for "jinbiNumber" anywhere in the active scene. A label is made only when
		// it is missing.
		foreach (string s in new[] { "jinbidi_lable_Use/jinbiNumber", "zhuanshi_lable_Use/zhuanshiNumber" })
			if (GameObject.Find(s.Substring(s.IndexOf('/') + 1)) == null) MenuNode(main, s).transform.gameObject.AddComponent<UILabel>();
		MenuNode(main, "caidan_button_use/c5/denglu"); MenuNode(main, "caidan_button_use/c5/zhuxiao"); MenuNode(adjust, "DengLu/Panel_MingZi_New/QueDing");
		// Each of these scripts is added only when no object in the scene carries one.
		if (Object.FindObjectOfType(typeof(ButtonEvent_All)) == null) main.parent.gameObject.AddComponent<ButtonEvent_All>();
		if (Object.FindObjectOfType(typeof(MaterialDebug)) == null) main.parent.gameObject.AddComponent<MaterialDebug>();
		if (Object.FindObjectOfType(typeof(StartUmeng)) == null) new GameObject("StartUmeng", typeof(StartUmeng));
		Obj(main, "huodong", typeof(BoxCollider), typeof(HuoDong_Button));

		// The monthly card's daily reward panel, opened by MaterialDebug when today's reward is due.
		GameObject card = Obj(main.parent, "Panel_Yuekajiangli_new", typeof(SetAnimation));
		Yuekajiangli yk = Obj(card.transform, "yuekajiangli", typeof(Yuekajiangli)).GetComponent<Yuekajiangli>();
		// The labels are assigned directly, not looked up.
		yk.lable1 = Obj(yk.transform, "yueka", typeof(UILabel)).GetComponent<UILabel>();
		yk.lable2 = Obj(yk.transform, "jinri", typeof(UILabel)).GetComponent<UILabel>();
		Obj(yk.transform, "Lingqu_Button_Use", typeof(UISprite), typeof(BoxCollider));
		card.SetActive(false);

		// Every events page below hangs under this object. It is switched off only at the end,
		// after all of them exist.
		GameObject huoDong = Obj(adjust, "huoDong");
		Obj(huoDong.transform, "TuiChuHuoDong", typeof(BoxCollider), typeof(HuoDong_Button));
		Obj(huoDong.transform, "gengduoyouxi", typeof(BoxCollider), typeof(HuoDong_Button));
		Transform bar = Obj(huoDong.transform, "button", typeof(ButtonAll), typeof(huoDongOnClick)).transform;
		// The two arrays are parallel: index i gives the page's name and its main script. Both
		// need seven entries for the loop bound.
		string[] pages = { "FenXiang", "dazhuanpan", "HuoYueDu", "DengLuJiangLi", "QianDao", "CDKey", "ZhaoHuan" };
		System.Type[] mains = { typeof(HD_FenXiang_Main), typeof(HD_DaZhuanPan_Main), typeof(HD_HuoYueDu_Main), typeof(Denglujiangli), typeof(HD_QianDao_Main), typeof(HD_CDKey_Main), typeof(HD_HaoYouHaoZhao_Main) };
		Transform[] page = new Transform[7];
		for (int i = 0; i < 7; i++)
		{
			GameObject tab = Obj(bar, "Button" + (i + 1), typeof(BoxCollider), typeof(ButtonMove));
			// The tabs stack downward, 150 apart. Button1 is at y 450 and Button7 at y -450.
			tab.transform.localPosition = new Vector3(0, 450 - 150 * i, 0);
			Obj(Obj(tab.transform, "Background").transform, "xiala", typeof(UISprite)).GetComponent<UISprite>().spriteName = "caidan";
			// The page sits under the tab's "leirong" panel. page[i] keeps it for the per-page
			// parts below.
			page[i] = Obj(Obj(tab.transform, "leirong", typeof(UIPanel)).transform, pages[i], mains[i]).transform;
		}

		// 1 share
		Obj(Obj(page[0], "jinbi").transform, "Label", typeof(UILabel));
		Obj(Obj(page[0], "zuanshi").transform, "Label", typeof(UILabel));
		Obj(page[0], "FenXiang", typeof(BoxCollider), typeof(HD_FenXiang_Button));
		Transform claim = Obj(page[0], "LingQuJiangLi", typeof(BoxCollider), typeof(HD_FenXiang_Button)).transform;
		Obj(claim, "di", typeof(UISprite)); Obj(claim, "mb", typeof(UISprite)); Obj(claim, "wz", typeof(UILabel));

		// 2 prize wheel
		Obj(page[1], "zhuanPan", typeof(ZhuanPan));
		Obj(Obj(page[1], "ZhuanPanKaiShi", typeof(BoxCollider)).transform, "Label", typeof(UILabel));
		Obj(page[1], "zpshuoming", typeof(UILabel));

		// 3 activity points: the total, five chests and the task list
		Obj(page[2], "HuoYueDu", typeof(UILabel));
		Transform chests = Obj(page[2], "baoxiang").transform;
		for (int i = 0; i < 5; i++)
		{
			Transform bx = Obj(chests, "bx" + i, typeof(HD_HuoYueDu_BaoXiang)).transform;
			Obj(bx, "BaoXiang", typeof(UISprite), typeof(BoxCollider), typeof(HD_HuoYueDu_Button)).GetComponent<UISprite>().spriteName = "baoxianghui" + (i + 1);
			Obj(bx, "HuoYueDu", typeof(UILabel));
			Obj(bx, "Button", typeof(UISprite), typeof(BoxCollider), typeof(HD_HuoYueDu_Button));
		}
		// MenuNode makes the three-level path. The scroll view is added to its last node, and the
		// grid goes beneath that.
		Obj(MenuNode(page[2], "HuoYueNeiRong/LieBiao/Scroll View").transform.gameObject.AddComponent<UIScrollView>().transform, "Grid", typeof(UIGrid));

		// 4 seven-day login reward
		Transform days = Obj(page[3], "Jiangli_ALl_Use").transform;
		for (int i = 1; i <= 7; i++)
		{
			// The days are named "1_day_Use" to "7_day_Use". Each has a second sprite made hidden.
			Transform day = Obj(days, i + "_day_Use", typeof(UISprite)).transform;
			Obj(day, "Sprite1", typeof(UISprite));
			Obj(day, "Sprite2", typeof(UISprite)).SetActive(false);
			Obj(day, "tx3.3");
		}
		Obj(page[3], "Lingqu_Button_Use", typeof(UISprite), typeof(BoxCollider));

		// 5 thirty-day sign-in: coin cells, chest cells on days 5, 10, 20 and 28
		Transform table = Obj(page[4], "Table").transform;
		// chest counts only chest days. Day 10 is the second chest: it takes "baoxiang2" and chest
		// becomes 3. Days 5, 10, 20 and 28 get baoxiang1 to baoxiang4, and the other cells get
		// "jinbi11".
		for (int i = 1, chest = 1; i <= 30; i++)
		{
			bool isChest = i == 5 || i == 10 || i == 20 || i == 28;
			GameObject cell = Obj(table, i.ToString(), typeof(UISprite));
			cell.GetComponent<UISprite>().spriteName = isChest ? "baoxiang" + chest++ : "jinbi11";
			// Only chest cells take taps.
			if (isChest) { cell.AddComponent<BoxCollider>(); cell.AddComponent<HD_QianDao_Button>(); }
		}
		Obj(table, "jieZhiShiJian", typeof(UILabel));
		Obj(page[4], "tianshu", typeof(UILabel));
		Transform sign = Obj(page[4], "qiandao", typeof(BoxCollider), typeof(HD_QianDao_Button)).transform;
		Obj(sign, "di", typeof(UISprite)); Obj(sign, "mengban", typeof(UISprite)); Obj(sign, "Label", typeof(UILabel));
		Obj(Obj(page[4], "buqian", typeof(BoxCollider), typeof(HD_QianDao_Button)).transform, "bj", typeof(UISprite));

		// 6 gift code
		Obj(Obj(page[5], "Input", typeof(UIInput)).transform, "Label", typeof(UILabel));
		// The input is given its Label child explicitly. Both are found again by FindChild, which
		// accepts the path.
		page[5].FindChild("Input").GetComponent<UIInput>().label = page[5].FindChild("Input/Label").GetComponent<UILabel>();
		Obj(page[5], "LingQu", typeof(BoxCollider), typeof(HD_CDKey_Button));

		// 7 summon friends
		Obj(page[6], "UserId", typeof(UILabel));
		Obj(MenuNode(page[6], "LieBiao/Scroll View").transform.gameObject.AddComponent<UIScrollView>().transform, "Grid", typeof(HD_HaoYouHaoZhao_Grid));
		foreach (string b in new[] { "HaoYouYingZhao", "HaoZhaoHaoYou", "GuiZhe" }) Obj(page[6], b, typeof(BoxCollider), typeof(HD_HaoYouHaoZhao_Button));
		// FindChild reaches the HaoYouYingZhao button that the loop above made.
		Obj(page[6].FindChild("HaoYouYingZhao"), "Sprite", typeof(UISprite));
		GameObject answer = Obj(page[6], "ShuRuID");
		Obj(Obj(answer.transform, "input", typeof(UIInput)).transform, "Label", typeof(UILabel));
		Obj(answer.transform, "tijiao", typeof(BoxCollider), typeof(HD_HaoYouHaoZhao_Button));
		Obj(answer.transform, "fanhui", typeof(BoxCollider), typeof(HD_HaoYouHaoZhao_Button));
		// The ID entry and rules panels stay closed until the page opens them.
		answer.SetActive(false);
		GameObject rules = Obj(page[6], "HuoDongGuiZhePanel");
		Obj(rules.transform, "QueDing", typeof(BoxCollider), typeof(HD_HaoYouHaoZhao_Button));
		rules.SetActive(false);
		huoDong.SetActive(false);
	}

	/// <summary>The profile's monthly-card pop-up, opened by the profile's "yuka" button.</summary>
	static void YueKaTanChuang()
	{
		Transform adjust = GameObject.Find("GameAdjust").transform;
		// global:: picks the script type over this method of the same name.
		GameObject pop = Obj(adjust, "yuekatanchuang", typeof(SetAnimation), typeof(global::YueKaTanChuang));
		Obj(pop.transform, "yuekatanchuang_yueka", typeof(UILabel));
		Obj(pop.transform, "yuekatanchuang_jinri", typeof(UILabel));
		Transform take = Obj(pop.transform, "yuekashifoulingqu").transform;
		Obj(take, "Linwgqu_Button_Use", typeof(BoxCollider), typeof(YueKaLingQu));
		Obj(take, "yilingqu_Button_Use");
		// Reuses the "yuka" that RenWuXInXi places under the profile, when it is active. Otherwise
		// one is made under GameAdjust.
		GameObject yuka = GameObject.Find("yuka") ?? Obj(adjust, "yuka", typeof(UISprite), typeof(BoxCollider));
		UIEventListener.Get(yuka).onClick = go => pop.GetComponent<SetAnimation>().SetTrue();
		// Hidden after the opening click is wired.
		pop.SetActive(false);
	}

	/// <summary>The board of PlayManagement.gameRank with its skill bar and end panels.</summary>
	static void Game()
	{
		GameObject ca = Camera();
		// MapData reads the board before PlayManagement builds it; SquraeJN hands the effects to the tiles.
		ca.AddComponent<MapData>();
		ca.AddComponent<SquraeJN>();
		Effects eff = ca.AddComponent<Effects>();
		// Only public fields whose declared type is exactly UnityEngine.Object are filled. A field
		// named F gets the resource at "Effects/F", and fields of other types are left as they
		// are.
		foreach (System.Reflection.FieldInfo f in typeof(Effects).GetFields())
			if (f.FieldType == typeof(Object)) f.SetValue(eff, Resources.Load("Effects/" + f.Name));
		// This second camera is untagged, so Camera.main stays the "Camera" object.
		new GameObject("CameraE", typeof(Camera), typeof(GameControl), typeof(InItMap), typeof(GetDataInterface));
		GameObject ui = GameObject.Find("UI Root");
		// A scale of 2 over the screen height maps one local unit to one pixel of height. With a
		// height of 1280 the scale is 0.0015625, so a child at local y 640 sits at world y 1.
		ui.transform.localScale = Vector3.one * (2f / Screen.height);
		GameObject ga = GameObject.Find("GameAdjust");
		Obj(ga.transform, "map");
		Obj(ga.transform, "square");
		Obj(ga.transform, "gameScore", typeof(UILabel));
		GameObject buShu = Obj(ga.transform, "BuShu");
		Obj(buShu.transform, "bushu", typeof(UILabel));
		Obj(buShu.transform, "number", typeof(UILabel));
		GameObject muBiao = Obj(ga.transform, "MuBiao");
		Obj(muBiao.transform, "ban");
		Obj(muBiao.transform, "MuBiaoNeiRong");
		GameObject score = Obj(Obj(ga.transform, "UI").transform, "Score");
		Obj(score.transform, "ScoreBar", typeof(UIProgressBar));
		Obj(score.transform, "TargetBar");
		// Three star sprites xx1 to xx3 sit beside three plain objects xingxing1 to xingxing3.
		for (int i = 1; i <= 3; i++) { Obj(score.transform, "xx" + i, typeof(UISprite)); Obj(score.transform, "xingxing" + i); }
		// YouXi is added once the score's children exist.
		score.AddComponent<YouXi>();
		Obj(ga.transform, "zidanFaShe");
		Obj(ga.transform, "CaiNiaoJNOBJ");
		Obj(ga.transform, "shuaXin");
		Obj(ga.transform, "SpriteLou", typeof(UISprite));
		GameObject anim = Obj(ga.transform, "Animation", typeof(SpineChange));
		Obj(anim.transform, "Man1");
		Obj(anim.transform, "Man2");
		anim.AddComponent<SetAnimator>();
		GameObject bar = Obj(ga.transform, "JiNengChao");
		// Skill slots JN1 to JN5, each with an icon and a label. GameHud later finds and extends
		// these slots.
		for (int i = 1; i <= 5; i++) { GameObject jn = Obj(bar.transform, "JN" + i, typeof(BoxCollider)); Obj(jn.transform, "Sprite", typeof(UISprite)); Obj(jn.transform, "Label", typeof(UILabel)); }
		GameObject jieSu = Obj(ga.transform, "JIESU");
		// The fail panel's bounty buttons are made here. GameHud's lookup finds this same chain
		// and adds its scripts to it.
		GameObject fabu = Obj(Obj(Obj(jieSu.transform, "Panel_ShiBai_New").transform, "shibai").transform, "fabuxuanshang_button_Use");
		Obj(fabu.transform, "fabuxuanshang");
		Obj(fabu.transform, "cexiaoxuanshang");
		jieSu.AddComponent<YouXIJieSuan>();
		// JIESU is switched off before GameHud runs. That still works, because GameHud looks
		// children up through Transform.
		jieSu.SetActive(false);
		GameHud(ga);
		// PlayManagement is added last, after the board's and the HUD's objects exist.
		ca.AddComponent<PlayManagement>();
	}

	/// <summary>The pre-battle screen: goals, skill slots, bounties.</summary>
	static void ZhanqianZhunbei()
	{
		Camera();
		// "YouXI" under GameAdjust holds both the screen and its pop-ups.
		Transform youXI = Obj(GameObject.Find("GameAdjust").transform, "YouXI").transform;
		Transform zq = Obj(Obj(youXI, "Panel_Zhanqianzhunbei").transform, "zhanqianzhunbei", typeof(XieDaiJiNeng), typeof(SetServerTask)).transform;
		Transform biaoti = Obj(zq, "biaoti", typeof(UIGrid)).transform;
		foreach (string n in new[] { "b", "s", "g" }) Obj(biaoti, n, typeof(UISprite));
		Transform muBiao = Obj(zq, "RenWuMuBiao", typeof(ZhanQIanMuBiao)).transform;
		Obj(muBiao, "fenshu", typeof(UILabel));
		Obj(muBiao, "shouji", typeof(UIGrid));
		Obj(muBiao, "target_wenzi", typeof(UILabel));
		Transform slots = Obj(zq, "xiedaijineng").transform;
		for (int i = 1; i <= 5; i++)
		{
			// Each slot's lock, icon, effect and label start hidden.
			Transform slot = Obj(slots, "jinengchao_" + i, typeof(UISprite), typeof(BoxCollider), typeof(Button_Zhangqin)).transform;
			foreach (string n in new[] { "suo", "Sprite", "tx7.2" }) Obj(slot, n, typeof(UISprite)).SetActive(false);
			Obj(slot, "Label", typeof(UILabel)).SetActive(false);
		}

		// Pop-ups, closed until their buttons open them.
		GameObject skills = Obj(youXI, "Panel_Genghuanjineng_Use", typeof(SetAnimation));
		// The name includes a space before "_use" and has to stay as written.
		GenghuanJineng list = Obj(skills.transform, "jineng_ScrollView _use", typeof(GenghuanJineng)).GetComponent<GenghuanJineng>();
		list.obj_jineng = (GameObject)Resources.Load("UI_prefab1/ZhanQian/jineng");
		Obj(Obj(Obj(list.transform, "Scroll View").transform, "Root").transform, "Table", typeof(UITable));
		GameObject tip = Obj(youXI, "Panel_jinegshuoming_new", typeof(SetAnimation), typeof(BoxCollider));
		Transform tipAll = Obj(tip.transform, "jineng_TIpAll_Use", typeof(JiNengShuoMing)).transform;
		foreach (string side in new[] { "left", "right" })
		{
			Transform t = Obj(tipAll, "jineng_tip" + side + "_Use").transform;
			foreach (string n in new[] { "jinengmingcheng_", "shifouhuode_", "jinengshuoming_", "huodetiaojian_" }) Obj(t, n + side, typeof(UILabel));
			Obj(t, "jinengtubiao_" + side, typeof(UISprite));
		}
		GameObject open = Obj(youXI, "Panel_Kaiqijinengchao_new", typeof(SetAnimation));
		Transform kq = Obj(open.transform, "kaiqijinengchao", typeof(Kaiqijinengchao)).transform;
		Obj(kq, "kaiqijinengchao_Label", typeof(UILabel));
		GameObject kqYes = Obj(kq, "queding", typeof(BoxCollider), typeof(Button_Zhangqin));
		GameObject kqNo = Obj(kq, "quxiao", typeof(BoxCollider));
		GameObject post = Obj(youXI, "Panel_fabuxuanshang_new", typeof(SetAnimation));
		Transform fabu = Obj(post.transform, "fabu").transform;
		Obj(Obj(fabu, "xuanShangJinE_Input", typeof(UIInput), typeof(BoxCollider)).transform, "xuanShangJinE", typeof(UILabel));
		Obj(fabu, "xuanShang", typeof(BoxCollider), typeof(ZQZBButton));
		GameObject revoke = Obj(youXI, "Panel_Chexiaoxuanmshang", typeof(SetAnimation));
		GameObject revokeYes = Obj(Obj(revoke.transform, "chexiaoxuanshang").transform, "cheXiaoqueding", typeof(BoxCollider), typeof(ZQZBButton));
		GameObject bounties = Obj(youXI, "Panel_xuanshangfabu_new", typeof(SetAnimation));
		Xuanshangfabu rows = Obj(bounties.transform, "xuanshangfabu", typeof(Xuanshangfabu), typeof(UIScrollBar)).GetComponent<Xuanshangfabu>();
		rows.obj = (GameObject)Resources.Load("UI_prefab1/ZhanQian/Task");
		rows.GetComponent<UIScrollBar>().value = 0f;
		Obj(Obj(Obj(rows.transform, "xuanshangfabu_Scroll View_Use").transform, "Scroll View", typeof(UIPanel), typeof(UIScrollView)).transform, "Grid", typeof(UIGrid));
		GameObject rowsBack = Obj(rows.transform, "fanhui", typeof(BoxCollider), typeof(ZQZBButton));
		GameObject detail = Obj(youXI, "Panel_xuanshangxiangqing_new", typeof(SetAnimation), typeof(Task));
		Transform xq = Obj(detail.transform, "xuanshangxiangqing", typeof(xuanshangxiangqing)).transform;
		Transform info = Obj(xq, "Info").transform;
		foreach (string n in new[] { "faburen", "mubiaoguanka", "guankawanfa", "xuanshangjine", "fabushijian", "youxiaoshijian " }) Obj(info, n, typeof(UILabel));
		Obj(info, "xuanshangleixing", typeof(UISprite));
		Obj(xq, "queding", typeof(BoxCollider), typeof(LingQuXuanShang));
		// The seven pop-ups are switched off only after all their children and fields are set.
		foreach (GameObject g in new[] { skills, tip, open, post, revoke, bounties, detail }) g.SetActive(false);

		// The screen's buttons; what a button does beyond its scripts is wired here, as the scene does.
		Transform fabuButtons = Obj(zq, "fabuxuanshang_button_Use").transform;
		GameObject postButton = Obj(fabuButtons, "fabuxuanshang", typeof(BoxCollider));
		GameObject revokeButton = Obj(fabuButtons, "cexiaoxuanshang", typeof(BoxCollider));
		// Only the post button shows at first. The revoke button is hidden.
		revokeButton.SetActive(false);
		GameObject listButton = Obj(zq, "lingqurenwu", typeof(BoxCollider), typeof(ZQZBButton));
		GameObject start = Obj(zq, "kaishiyouxi", typeof(BoxCollider), typeof(SetGameXuanShangType), typeof(LoadScene));
		GameObject shop = Obj(zq, "shangcheng_button", typeof(BoxCollider), typeof(LoadScene));
		// Sets the shop button's shangchengState to 1 before it loads the shop.
		shop.GetComponent<LoadScene>().shangchengState = 1;
		UIEventListener.Get(start).onClick = go => go.GetComponent<LoadScene>().LoadYouxi();
		UIEventListener.Get(shop).onClick = go => go.GetComponent<LoadScene>().LoadShangcheng();
		UIEventListener.Get(postButton).onClick = go => post.GetComponent<SetAnimation>().SetTrue();
		UIEventListener.Get(revokeButton).onClick = go => revoke.GetComponent<SetAnimation>().SetTrue();
		UIEventListener.Get(listButton).onClick = go => bounties.GetComponent<SetAnimation>().SetTrue();
		UIEventListener.Get(tip).onClick = go => tip.GetComponent<SetAnimation>().Setfalse();
		// The chained assignment gives the confirm and cancel buttons the same closing handler.
		// Confirm also carries Button_Zhangqin.
		UIEventListener.Get(kqYes).onClick = UIEventListener.Get(kqNo).onClick = go => open.GetComponent<SetAnimation>().Setfalse();
		UIEventListener.Get(revokeYes).onClick = go => revoke.GetComponent<SetAnimation>().Setfalse();
		UIEventListener.Get(rowsBack).onClick = go => bounties.GetComponent<SetAnimation>().Setfalse();
	}

	/// <summary>The shop: under "Main" (the dialogs' parent here) the wallet labels, the item and diamond
	/// tabs with the item rows' table and the carrier billing buttons, the item detail pop-up, the
	/// purchase loading panel and the back button; "AppStore" receives the billing results.</summary>
	static void ShangCheng()
	{
		// The shop's camera is moved back 10 units along z.
		Camera().transform.position = new Vector3(0f, 0f, -10f);
		new GameObject("AppStore").AddComponent<AppStore>();
		// "Main" is the parent under UI Root that the shop's dialogs share.
		GameObject main = Obj(GameObject.Find("UI Root").transform, "Main");
		GameObject shangcheng = Obj(main.transform, "Shangcheng");
		Obj(shangcheng.transform, "Panel");
		Obj(shangcheng.transform, "money", typeof(UILabel));
		Obj(shangcheng.transform, "zuanshi", typeof(UILabel));
		GameObject tip = Obj(shangcheng.transform, "Panel_Jinengshuoming_new", typeof(SetAnimation));
		// A tap on the panel's "jiaceng" layer closes the tip.
		UIEventListener.Get(Obj(tip.transform, "jiaceng", typeof(BoxCollider))).onClick = go => tip.GetComponent<SetAnimation>().Setfalse();
		GameObject shuoming = Obj(tip.transform, "jinengshuoming", typeof(SCjinengshuoming));
		Obj(shuoming.transform, "jinengtubiao", typeof(UISprite));
		foreach (string label in new[] { "mingcheng", "shuliang", "jinengxinxi" }) Obj(shuoming.transform, label, typeof(UILabel));
		tip.SetActive(false);

		GameObject shangdian = Obj(shangcheng.transform, "shangdian");
		ShangDian shop = shangdian.AddComponent<ShangDian>();
		// The item row prefab, its icon and buy button side by side in front of the row.
		shop.daoju_new = (GameObject)Resources.Load("UI_prefab1/ShangCheng/daoju_new");
		// This moves the children of the loaded prefab asset itself. Every row made from it
		// afterwards carries these positions.
		shop.daoju_new.transform.FindChild("jineng").localPosition = new Vector3(-500f, 0f, -1f);
		shop.daoju_new.transform.FindChild("goumai").localPosition = new Vector3(500f, 0f, -1f);
		UIEventListener.Get(Obj(shangdian.transform, "daoju_new", typeof(UISprite), typeof(BoxCollider))).onClick = go => shop.UseDaoju();
		UIEventListener.Get(Obj(shangdian.transform, "zuanshi_new", typeof(UISprite), typeof(BoxCollider))).onClick = go => shop.UseZhanshi();
		// A single column puts the item rows one per line.
		Obj(Obj(Obj(Obj(shangdian.transform, "daoju_ScrollView_Use").transform, "Scroll View").transform, "root").transform, "Table", typeof(UITable)).GetComponent<UITable>().columns = 1;
		GameObject grid = Obj(Obj(Obj(shangdian.transform, "zhuanshi_ScrollView_Use").transform, "Scroll View").transform, "Grid", typeof(UIGrid));
		string[] sms = { "SMS_yueKa", "SMS_1", "SMS_6", "SMS_18", "SMS_30", "SMS_128" };
		// For i = 2 this makes cell "02" holding "SMS_6". Each SMS node carries its own GouMai
		// script and collider.
		for (int i = 0; i < sms.Length; i++) Obj(Obj(grid.transform, "0" + i, typeof(BoxCollider)).transform, sms[i], typeof(UISprite), typeof(BoxCollider), typeof(GouMai));
		GameObject jinbi = Obj(shangdian.transform, "jinbi_ScrollView_Use");
		Obj(Obj(jinbi.transform, "Scroll View").transform, "Grid", typeof(UIGrid));
		// The coin list exists but starts hidden.
		jinbi.SetActive(false);

		LoadScene back = Obj(main.transform, "fanhui", typeof(BoxCollider)).AddComponent<LoadScene>();
		// The back button returns to the scene LoadScene records as the last one.
		UIEventListener.Get(back.gameObject).onClick = go => back.LoadlastScenesName();
	}

	/// <summary>An object under parent (at the top when parent is null), with its components.</summary>
	static GameObject Obj(Transform parent, string name, params System.Type[] components)
	{
		// Unlike MenuNode, this never looks up an existing child. Two calls with the same name
		// make two siblings.
		GameObject g = new GameObject(name, components);
		if (parent != null) g.transform.parent = parent;
		return g;
	}

	/// <summary>A pop-up panel that SetAnimation opens and closes; hidden until opened.</summary>
	static GameObject Panel(Transform parent, string name, params System.Type[] components)
	{
		GameObject g = Obj(parent, name, components);
		// SetAnimation is added after the requested components, and the panel is switched off
		// last.
		g.AddComponent<SetAnimation>();
		g.SetActive(false);
		return g;
	}

	/// <summary>The profile with the skills and strongholds, and the stronghold rewards panel.</summary>
	static void RenWuXInXi()
	{
		Camera();
		// Later parts of this builder reach this root through MenuNode, so it must be made first.
		Transform root = Obj(GameObject.Find("GameAdjust").transform, "RenWuXinXI").transform;
		Transform head = Obj(root, "Touxiang_Use", typeof(UISprite)).transform;
		Obj(head, "mingzi", typeof(UILabel));
		Obj(head, "touXiang", typeof(UISprite));
		Obj(head, "mingziBanckGround");
		Obj(head, "TouXIang_NoName").SetActive(false);
		// The leading "0" is part of the object's name.
		Obj(Obj(root, "0jinbidi_lable_Use").transform, "jinbi", typeof(UILabel));
		Obj(Obj(root, "zhuanshi_lable_Use").transform, "zhuanshi", typeof(UILabel));
		// The monthly-card button sits at y -3000. YueKaTanChuang finds it by name and wires it.
		Obj(root, "yuka", typeof(UISprite), typeof(BoxCollider)).transform.localPosition = new Vector3(0, -3000, 0);
		// The skills in rows of four below the portrait picker's row, the strongholds in a row at the bottom.
		GameObject skills = Obj(root, "jineng_ScrollView _use");
		// Four columns give the skill rows of four.
		Obj(Obj(Obj(skills.transform, "Scroll View").transform, "root").transform, "Table", typeof(UITable)).GetComponent<UITable>().columns = 4;
		skills.transform.localPosition = new Vector3(-312, 200, 0);
		Transform points = Obj(root, "zhanlingjudian").transform;
		Obj(Obj(points, "Scroll View").transform, "Grid", typeof(UIGrid));
		points.localPosition = new Vector3(-200, -450, 0);

		GameObject point = Panel(root, "Panel_judianjiangli_new");
		Transform pointInfo = Obj(point.transform, "judianjiangli").transform;
		Obj(pointInfo, "judianjiangli_huode", typeof(UILabel));
		Obj(pointInfo, "judianjiangli_shijian", typeof(UILabel));

		GameObject tip = Panel(root, "Panel_jinegshuoming_new", typeof(SkillTip));
		Transform tips = Obj(tip.transform, "jineng_TIpAll_Use", typeof(JiNengShuoMing)).transform;
		foreach (string side in new[] { "left", "right" })
		{
			Transform t = Obj(tips, "jineng_tip" + side + "_Use").transform;
			foreach (string label in new[] { "jinengmingcheng_", "shifouhuode_", "jinengshuoming_", "huodetiaojian_" }) Obj(t, label + side, typeof(UILabel));
			Obj(t, "jinengtubiao_" + side, typeof(UISprite));
			// SkillTip is given direct references to both sides, not names to look up.
			if (side == "left") tip.GetComponent<SkillTip>().objleft = t.gameObject; else tip.GetComponent<SkillTip>().objright = t.gameObject;
		}

		GameObject rewards = Panel(root, "Panel_jianglixiangqing_new");
		Transform list = Obj(rewards.transform, "jianglixiangqing").transform;
		// The reward list is given its row prefab as soon as the script is added.
		list.gameObject.AddComponent<jianglixiangqing>().obj = (GameObject)Resources.Load("UI_prefab1/RenWuXinXi/jianglixiangqing");
		Obj(list, "kelingqujiangli_sprite", typeof(UISprite));
		Obj(list, "kelingqujiangli_lable", typeof(UILabel));
		Obj(Obj(Obj(list, "zhanling_Scroll view_Use").transform, "Scroll View").transform, "Grid", typeof(UIGrid));
		// The claimed marker carries its own Onclick script.
		Obj(list, "yilingqu", typeof(BoxCollider), typeof(Onclick));
		GameObject open = Obj(Obj(root, "lingquxiangqing_Button").transform, "Background", typeof(BoxCollider));
		open.transform.localPosition = new Vector3(0, -4000, 0);
		// Opens the stronghold rewards panel.
		UIEventListener.Get(open).onClick = go => rewards.GetComponent<SetAnimation>().SetTrue();

		// The screen script is added only after its children exist, and is then given its two row
		// prefabs.
		RenWuXinXi screen = root.gameObject.AddComponent<RenWuXinXi>();
		screen.obj_zhanlingjudian = (GameObject)Resources.Load("UI_prefab1/RenWuXinXi/zhanlingjudian");
		screen.obj_jineng = (GameObject)Resources.Load("UI_prefab1/RenWuXinXi/jineng");
		// The chained assignment gives both loaded prefabs a 100 by 100 collider. Rows made from
		// them afterwards share that size.
		screen.obj_zhanlingjudian.GetComponent<BoxCollider>().size = screen.obj_jineng.GetComponent<BoxCollider>().size = new Vector3(100, 100, 1);
		GameObject back = Obj(root, "fanhui", typeof(BoxCollider), typeof(LoadScene));
		back.transform.localPosition = new Vector3(0, -5000, 0);
		UIEventListener.Get(back).onClick = go => back.GetComponent<LoadScene>().LoadZhujiemian();
		// This runs after the root exists, so the picker joins it.
		TouXiangPicker();
		// This runs after "yuka" is made at y -3000, so it is found there.
		YueKaTanChuang();
		// One unit a pixel (the game scene's scale), set last so that what is built above keeps its place in pixels.
		GameObject.Find("UI Root").transform.localScale = Vector3.one * (2f / Screen.height);
	}

	/// <summary>The help pages: three pages of the carousel on BangZhu/Center and the page dots.</summary>
	static void BangZhu()
	{
		Camera();
		// BangZhu is top-level, because a null parent leaves the object at the scene root. The
		// 3000 by 2000 collider on Center takes drags over the whole page area.
		Transform center = Obj(Obj(null, "BangZhu").transform, "Center", typeof(UICenterOnChild), typeof(MyScroll), typeof(BoxCollider)).transform;
		center.GetComponent<BoxCollider>().size = new Vector3(3000, 2000, 1);
		// The pages show textures "7", "1" and "2" in that order. Each is placed at x = 1000 × (i
		// − 1), giving -1000, 0 and 1000.
		int[] pages = { 7, 1, 2 };
		for (int i = 0; i < pages.Length; i++)
		{
			GameObject page = Obj(center, pages[i].ToString(), typeof(UITexture), typeof(TextureMove), typeof(global::BangZhu));
			page.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("UI_prefab1/TEXTURE/" + pages[i]);
			page.GetComponent<UITexture>().width = 700;
			page.GetComponent<UITexture>().height = 1244;
			page.transform.localPosition = new Vector3(1000 * (i - 1), 0, 0);
		}
		Transform round = Obj(null, "Round").transform;
		// Seven page dots run from x 30 to x 210 at y -600. "Check" is their shared marker.
		for (int i = 1; i <= 7; i++) Obj(round, i.ToString()).transform.localPosition = new Vector3(30 * i, -600, 0);
		Obj(round, "Check");
	}

	/// <summary>The result screen: the summary of a level with its buttons.</summary>
	static void JieSuanJiemian()
	{
		Camera();
		// The summary is built directly under GameAdjust. The game scene builds the same summary
		// inside its own panel.
		JieSuanPanel(GameObject.Find("GameAdjust").transform);
	}

	/// <summary>The summary of a level (JieSuan): score, bounty poster, reward, stars and level digits,
	/// with its "queding" and "quxiao" buttons.</summary>
	static void JieSuanPanel(Transform parent)
	{
		// MenuNode is used throughout, so the builder reuses paths that already exist under the
		// given parent.
		GameObject jieusuan = MenuNode(parent, "jieusuan", typeof(JieSuan));
		foreach (string l in new[] { "jieusuan_defen", "jieusuan_faburen", "jieusuan_xuanshangjiangli_lable" }) MenuNode(jieusuan.transform, l, typeof(UILabel));
		MenuNode(jieusuan.transform, "jiesuan_xuanshangjiangli_Sprite", typeof(UISprite));
		// The three stars start hidden under xingxingbeijing.
		for (int i = 1; i <= 3; i++) MenuNode(jieusuan.transform, "xingxingbeijing/xing" + i, typeof(UISprite)).SetActive(false);
		// The three level digits b, s and g sit under guankashu.
		foreach (string d in new[] { "b", "s", "g" }) MenuNode(jieusuan.transform, "guankashu/" + d, typeof(UISprite));
		foreach (string b in new[] { "queding", "quxiao" }) MenuNode(jieusuan.transform, b, typeof(BoxCollider), typeof(Button_Jiesuan));
	}

	/// <summary>The game scene's skill bar, help and pause panels, money labels, tutorial layer and the
	/// win, fail, summary and bounty panels under "JIESU" (the board's part makes the bar's slots and JIESU).</summary>
	static void GameHud(GameObject ga)
	{
		// Finds a direct child by name or makes it. It then adds only the components the child
		// lacks, so objects Game already made, such as JN1 or JIESU, are extended and not
		// duplicated. Transform lookup also reaches inactive children.
		System.Func<Transform, string, System.Type[], GameObject> obj = (parent, name, types) =>
		{
			Transform t = parent.FindChild(name);
			GameObject g = t != null ? t.gameObject : new GameObject(name);
			if (t == null) g.transform.parent = parent;
			foreach (System.Type type in types) if (g.GetComponent(type) == null) g.AddComponent(type);
			return g;
		};
		System.Func<Transform, string, GameObject> panel = (parent, name) => obj(parent, name, new[] { typeof(SetAnimation) });
		// Makes the guankashu grid with its b, s and g digit sprites under the given parent.
		System.Action<Transform> digits = (parent) => { obj(parent, "guankashu", new[] { typeof(UIGrid) }); foreach (string d in new[] { "b", "s", "g" }) obj(parent.FindChild("guankashu"), d, new[] { typeof(UISprite) }); };
		Transform root = ga.transform;

		// The bar sits below the board and the pause button above it, out of the way of the board's taps.
		Transform bar = obj(root, "JiNengChao", new[] { typeof(JiNengCao) }).transform;
		bar.localPosition = new Vector3(0, -580, 0);
		// The slots are spaced 110 apart around the middle: JN1 at -220, JN3 at 0, JN5 at 220.
		for (int i = 1; i <= 5; i++) obj(bar, "JN" + i, new[] { typeof(BoxCollider), typeof(JiNengCao) }).transform.localPosition = new Vector3(i * 110 - 330, 0, 0);
		Transform tiShi = obj(bar, "TiShi", new[] { typeof(BoxCollider), typeof(WanFaTS) }).transform;
		tiShi.localPosition = new Vector3(300, 0, 0);
		obj(tiShi, "Sprite", new[] { typeof(UISprite) });
		// The help panel hangs under the bar and is hidden once its button is in place.
		GameObject help = panel(bar, "ChaoZhuoTS");
		obj(help.transform, "Sprite", new[] { typeof(BoxCollider), typeof(OpenChaoZhuoTS) });
		help.SetActive(false);

		Transform ui = obj(root, "UI", new System.Type[0]).transform;
		// The pause button sits at (300, 600).
		obj(ui, "zhanTing", new[] { typeof(BoxCollider), typeof(GameButton) }).transform.localPosition = new Vector3(300, 600, 0);
		GameObject pause = panel(root, "Panel_ZhanTingJieMian");
		obj(pause.transform, "zhanting", new[] { typeof(UISprite) });
		Transform pauseMenu = obj(pause.transform, "ZhanTingJieMian", new System.Type[0]).transform;
		obj(pauseMenu, "tuichu", new[] { typeof(BoxCollider), typeof(Button_Jiesuan) });
		foreach (string b in new[] { "jixuyouxi", "wanfajieshao" })
			UIEventListener.Get(obj(pauseMenu, b, new[] { typeof(BoxCollider), typeof(GameButton) })).onClick = go => pause.GetComponent<SetAnimation>().Setfalse();
		// The rules button also opens the ChaoZhuoTS help.
		pauseMenu.FindChild("wanfajieshao").gameObject.AddComponent<ChaoZhuoTS>();
		pause.SetActive(false);

		obj(obj(root, "0jinbidi_lable_Use", new System.Type[0]).transform, "jinbi", new[] { typeof(UILabel) });
		obj(obj(root, "zhuanshi_lable_Use", new System.Type[0]).transform, "zhuanshi", new[] { typeof(UILabel) });
		obj(root, "SpriteLou", new[] { typeof(UISprite) });
		obj(root, "Top1JiaoXue", new System.Type[0]);
		// A tutorial hint's mask covers the board in front of its tiles and behind the tiles a step lifts;
		// the UI camera's near plane is in front of both.
		for (int i = 1; i <= 3; i++) ((GameObject)Resources.Load("JiaoXue/Prefabs/JX1_" + i)).GetComponent<BoxCollider>().size = new Vector3(4000, 4000, 1000);
		// Camera.main is the tagged "Camera" here.
		UnityEngine.Camera.main.nearClipPlane = -2000f;
		obj(root, "JiaoXue", new[] { typeof(JiaoXue) });
		obj(root, "StartUmeng", new[] { typeof(StartUmeng) });

		// obj finds the inactive JIESU that Game made.
		Transform jieSu = obj(root, "JIESU", new System.Type[0]).transform;
		GameObject win = panel(jieSu, "Panel_Shengli_New");
		Transform shengli = obj(win.transform, "shengli", new[] { typeof(Shengli) }).transform;
		Transform stars = obj(shengli, "xingxingbeijing", new System.Type[0]).transform;
		// The win panel's three stars start hidden.
		for (int i = 1; i <= 3; i++) obj(stars, "xing" + i, new[] { typeof(UISprite) }).SetActive(false);
		foreach (string l in new[] { "defenWZ", "jiangliWZ", "shengli_defen", "shengli_jiangli", "fbrWZ", "fbrXM" }) obj(shengli, l, new[] { typeof(UILabel) });
		obj(shengli, "jinbi", new[] { typeof(UISprite) });
		digits(shengli);
		foreach (string b in new[] { "xiayiguan", "fenxiang", "queding" }) obj(shengli, b, new[] { typeof(BoxCollider), typeof(Button_Jiesuan) });
		win.SetActive(false);

		// The fail panel already exists from Game. It gains SetAnimation here, and shibai gains
		// Shibai.
		GameObject fail = panel(jieSu, "Panel_ShiBai_New");
		Transform shibai = obj(fail.transform, "shibai", new[] { typeof(Shibai) }).transform;
		shibai.GetComponent<Shibai>().obj = (GameObject)Resources.Load("UI_prefab1/ShouJiTS/jiesuanjiemian_Shibai");
		digits(shibai);
		Transform goal = obj(shibai, "RenWuMuBiao", new System.Type[0]).transform;
		obj(obj(goal, "FenShu", new System.Type[0]).transform, "Lable", new[] { typeof(UILabel) });
		obj(goal, "Dacheng", new[] { typeof(UIGrid) });
		foreach (string b in new[] { "tuichu", "fenxiang" }) obj(shibai, b, new[] { typeof(BoxCollider), typeof(Button_Jiesuan) });
		Transform post = obj(shibai, "fabuxuanshang_button_Use", new System.Type[0]).transform;
		// The post button Game made gains a collider and Button_Jiesuan. The revoke button gains
		// only a collider.
		obj(post, "fabuxuanshang", new[] { typeof(BoxCollider), typeof(Button_Jiesuan) });
		obj(post, "cexiaoxuanshang", new[] { typeof(BoxCollider) });
		fail.SetActive(false);

		GameObject summary = panel(jieSu, "Panel_Jiesuan_New");
		// The same summary builder as the result scene, placed inside this panel.
		JieSuanPanel(summary.transform);
		summary.SetActive(false);

		GameObject postPanel = panel(jieSu, "Panel_fabuxuanshang_new");
		Transform postForm = obj(postPanel.transform, "fabuxuanshang", new System.Type[0]).transform;
		obj(obj(postForm, "xuanShangJinE_Input", new[] { typeof(UIInput), typeof(BoxCollider) }).transform, "xuanShangJinE", new[] { typeof(UILabel) });
		foreach (string b in new[] { "fabu", "fanhui" }) obj(postForm, b, new[] { typeof(BoxCollider), typeof(Button_Jiesuan) });
		// Each end panel is switched off, inside JIESU, which is already inactive.
		postPanel.SetActive(false);
	}
}
