using System;
using System.IO;
using UnityEngine;
using Xunit;

public class BattleTests : ServerTest
{
	/// <summary>
	/// The base cleanup runs first; the bounty flag and JiNengCao.dic are then reset, since statics
	/// are not cleared between tests.
	/// </summary>
	public override void Dispose() { base.Dispose(); PlayManagement.setXuanshangType(false); JiNengCao.dic = null; }

	/// <summary>Starts the game as a player of the server with this map, then opens the level as the map's button does.</summary>
	Player Start(string map, int level)
	{
		// The map is padded with '1' up to GameServer.Levels characters, so "32" becomes "32"
		// followed by enough '1's to fill that length.
		Player p = SignedIn(new Player { id = 30001, key = "k", nickname = "甲", map = map.PadRight(GameServer.Levels, '1') });
		PlayerPrefs.SetInt("kaiChang", 1);
		ToMenu();
		Open(level);
		return p;
	}

	static void Open(int level)
	{
		PlayManagement.gameRank = level;
		GameObject.Find("Camera").GetComponent<GameData>().GetRankData(GameData.gameDataXML, GameData.gameDataNode);
		Engine.LoadNow("UI_ZhanqianZhunbei");
		Engine.RunFrames(3);
	}

	static GameObject Find(string path) { return GameObject.Find(path); }
	static string Text(string path) { return Find(path).GetComponent<UILabel>().text; }
	static string Sprite(string path) { return Find(path).GetComponent<UISprite>().spriteName; }

	static rewardInformation Bounty(int id, int level, int money)
	{
		// The valid-time field is in milliseconds: 3723000 is 3723 seconds, which the details
		// panel shows as 01:02:03.
		return new rewardInformation { xsbh = id, lx = 2, fbr = "乙" + id, je = money, gkh = level, fbs = "1500000000000", yxsj = "3723000" };
	}

	[Fact]
	public void ScreenShowsTheLevelsGoalsNumberAndSlots()
	{
		Start("32", 2);
		UISprite marker = Find("renwu(Clone)/renwu").GetComponent<UISprite>();
		// Level 2 has a collecting goal: two icons, the first square1 with a count of 12. The
		// single-digit level number uses only the g sprite, and slot 3 can be unlocked while slot
		// 5 stays locked.
		Assert.Equal(new[] { 130, 118 }, new[] { marker.width, marker.height });
		Assert.Equal("消除:", Text("RenWuMuBiao/target_wenzi"));
		Transform icons = Find("RenWuMuBiao/shouji").transform;
		Assert.Equal(2, icons.childCount);
		Assert.Equal("square1", icons.GetChild(0).GetChild(1).GetComponent<UISprite>().spriteName);
		Assert.Equal("12", icons.GetChild(0).FindChild("Label").GetComponent<UILabel>().text);
		Assert.Equal("2", Sprite("biaoti/g"));
		Assert.Null(Find("biaoti/s"));
		Assert.Equal("ji1", Sprite("jinengchao_1/Sprite"));
		Assert.Equal("3", Text("jinengchao_2/Label"));
		Assert.Equal("jiesuo", Sprite("jinengchao_3/suo"));
		Assert.Equal("suo", Sprite("jinengchao_5/suo"));
		Assert.Equal("andi", Sprite("jinengchao_5"));

		// Level 1 has a score goal instead, so the score of 500 shows and the icon list is absent.
		Open(1);
		Assert.Equal("分数:", Text("RenWuMuBiao/target_wenzi"));
		Assert.Equal("500", Text("RenWuMuBiao/fenshu"));
		Assert.Null(Find("RenWuMuBiao/shouji"));
	}

	[Fact]
	public void LongPressShowsTheSkillAndTapEquipsIt()
	{
		Start("2", 1);
		Engine.Click(Find("jinengchao_1"));
		Engine.RunFrames(3);
		Transform table = Find("Panel_Genghuanjineng_Use/jineng_ScrollView _use/Scroll View/Root/Table").transform;
		Assert.Equal(11, table.childCount);
		Assert.False(table.FindChild("55").GetComponent<BoxCollider>().enabled);
		Assert.NotNull(table.FindChild("01/jinengxuanzhong"));
		Assert.Null(table.FindChild("03/jinengxuanzhong"));

		GameObject skill = table.FindChild("03").gameObject;
		// A long press of 60 frames shows the skill's tip, and the press's own release click does
		// not equip it (slot 1 stays ji1); a separate click equips skill 3 and closes the panel.
		skill.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		Engine.RunFrames(60);
		skill.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		skill.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		Assert.Equal("去除元素", Find("jineng_TIpAll_Use").transform.Find("jineng_tipleft_Use/jinengmingcheng_left").GetComponent<UILabel>().text);
		Assert.Equal("ji1", Sprite("jinengchao_1/Sprite"));

		Engine.Click(skill);
		Engine.RunFrames(2);
		Assert.Equal("ji3", Sprite("jinengchao_1/Sprite"));
		Assert.Equal(3, User.propsGrooves[0].daoJuIndex);
		Assert.Null(Find("Panel_Genghuanjineng_Use"));
	}

	[Fact]
	public void UnlockingTheNextSlotPaysAndOpensIt()
	{
		Player p = Start("2", 1);
		Engine.Click(Find("jinengchao_3"));
		Engine.RunFrames(2);
		// Opening slot 3 costs 300 gold, taking the player's 1000 down to 700; after 60 frames
		// slot 4 becomes unlockable.
		Assert.Equal("开启第3个技能槽需要消耗300元素币,确认开启?", Text("kaiqijinengchao_Label"));
		Engine.Click(Find("kaiqijinengchao/queding"));
		Assert.True(Engine.RunUntil(() => Find("jinengchao_3/tx7.2") != null, 200));
		Assert.Null(Find("jinengchao_3/suo"));
		Assert.Equal(3, p.openSlots);
		Assert.Equal(700, p.gold);
		Assert.Equal(700, User.money);
		Engine.RunFrames(60);
		Assert.Equal("jiesuo", Sprite("jinengchao_4/suo"));
	}

	[Fact]
	public void PostingABountyShowsCancelAndCancellingGivesTheMoneyBack()
	{
		Player p = Start("2", 1);
		Engine.Click(Find("fabuxuanshang_button_Use/fabuxuanshang"));
		Engine.RunFrames(2);
		// Posting 150 takes it from 1000, leaving 850, and swaps the post button for cancel;
		// cancelling gives the 150 back and clears User.helpMapID.
		Find("xuanShangJinE_Input").GetComponent<UIInput>().value = "150";
		Engine.Click(Find("xuanShang"));
		Assert.True(Engine.RunUntil(() => Find("fabuxuanshang_button_Use/cexiaoxuanshang") != null, 200));
		Assert.Null(Find("fabuxuanshang_button_Use/fabuxuanshang"));
		rewardInformation b = Assert.Single(server.bounties);
		Assert.Equal(1, b.gkh);
		Assert.Equal(150, b.je);
		Assert.Equal(850, p.gold);
		Assert.True(Engine.RunUntil(() => User.money == 850, 100));

		Engine.Click(Find("fabuxuanshang_button_Use/cexiaoxuanshang"));
		Engine.RunFrames(2);
		Engine.Click(Find("cheXiaoqueding"));
		Assert.True(Engine.RunUntil(() => Find("fabuxuanshang_button_Use/fabuxuanshang") != null, 200));
		Assert.Empty(server.bounties);
		Assert.Equal(1000, p.gold);
		Assert.Equal(1000, User.money);
		Assert.Equal(0, PlayerPrefs.GetInt("User.helpMapID"));
	}

	[Fact]
	public void BountyListPagesShowsDetailsAndAcceptsOnlyOnAClearedLevel()
	{
		// Seven bounties on level 1 and one on level 2, so the level 2 list has one row, and its
		// accept is refused with errID 306 because that level is not cleared.
		for (int i = 1; i <= 7; i++) server.bounties.Add(Bounty(i, 1, 100 * i));
		server.bounties.Add(Bounty(8, 2, 50));
		Player p = Start("32", 2);
		Engine.Click(Find("lingqurenwu"));
		Assert.True(Engine.RunUntil(() => Find("Grid") != null && Find("Grid").transform.childCount == 1, 200));
		Engine.Click(Find("Grid/Task/zhuangtai/lingqu"));
		Engine.RunFrames(2);
		Assert.Equal("通过关卡后才可领取悬赏任务", Text("err905(Clone)/errLabel"));
		Assert.Equal("306", Find("err905(Clone)").GetComponent<Err905>().errID);
		Assert.Equal(0, p.accepted);

		Open(1);
		Engine.Click(Find("lingqurenwu"));
		Assert.True(Engine.RunUntil(() => Find("Grid") != null && Find("Grid").transform.childCount == GameServer.BountyPage, 200));
		// Dragging the bar to the bottom asks for the next page until all seven rows are shown;
		// the empty third page stops further requests.
		Find("xuanshangfabu").GetComponent<UIScrollBar>().value = 1f;
		Assert.True(Engine.RunUntil(() => Find("Grid").transform.childCount == 7, 200));
		// Page 3 is empty: the bar stays at the bottom, and no page after it is asked for.
		Engine.RunFrames(50);
		Assert.Equal(3, Xuanshangfabu.requestPageNum);
		Find("xuanshangfabu").GetComponent<UIScrollBar>().value = 0f;
		// Row index 6 is bounty 7, so its details show publisher 乙7 and the amount 700, and
		// accepting it loads the game scene with id 7.
		Engine.Click(Find("Grid").transform.GetChild(6).gameObject);
		Engine.RunFrames(2);
		Assert.Equal("乙7", Text("Info/faburen"));
		Assert.Equal("点爆", Text("Info/guankawanfa"));
		Assert.Equal("700", Text("Info/xuanshangjine"));
		Assert.Equal("01:02:03", Text("Info/youxiaoshijian "));
		Engine.Click(Find("xuanshangxiangqing/queding"));
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "game", 300));
		Assert.Equal(7, p.accepted);
		Assert.Equal(7, PlayManagement.xuanshangId);
	}
}
