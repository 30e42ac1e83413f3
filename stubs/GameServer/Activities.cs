// The server stand-in's answers for the events panel: share reward, prize wheel, activity points and
// chests, 30-day sign-in, gift codes, summoned friends, the 7-day login reward and the monthly card.
// Rewards come from the game's own tables (GameData/hd/ChestReward, ActiveRating, config/GameDetal).
using System;
using System.Collections.Generic;
using System.Xml;
using LitJson;
using UnityEngine;

public partial class Player
{
	/// <summary>Today's counts ("share", "draw", "sign", "reward", "card", "chest1".."chest5"), for the day in countDay.</summary>
	public Dictionary<string, int> counts = new Dictionary<string, int>();
	public DateTime countDay, rewardDay;
	/// <summary>Days in a row the login reward was taken; days signed in signMonth.</summary>
	public int streak, signs, signMonth;
	/// <summary>The day the monthly card runs out: 30 days after it was bought.</summary>
	public DateTime cardEnd = DateTime.Today.AddDays(30);
	/// <summary>Who this player answered the summons of, the players who answered this one's, and what they owe it.</summary>
	public int inviter, rebate;
	public List<int> friends = new List<int>();
	public bool[] opened = new bool[3];
	public HashSet<string> codesUsed = new HashSet<string>();
}

public partial class GameServer
{
	/// <summary>Days the server's calendar runs ahead of the machine's (a test moves to the next day with it).</summary>
	public int daysAhead;
	/// <summary>Gift codes and their reward {item, number}; one is made at start.</summary>
	public readonly Dictionary<string, int[]> codes = new Dictionary<string, int[]>();
	/// <summary>The wheel's ten prizes {item, number}, in the order of its slots.</summary>
	public static readonly int[][] prizes = { new[] { 32, 2888 }, new[] { 1, 1 }, new[] { 2, 5 }, new[] { 32, 1888 }, new[] { 3, 2 }, new[] { 4, 2 }, new[] { 5, 3 }, new[] { 6, 1 }, new[] { 7, 3 }, new[] { 32, 1288 } };
	static readonly int[] friendChestLevels = { 0, 5, 10 };
	readonly System.Random dice = new System.Random();

	DateTime Today() { return DateTime.Today.AddDays(daysAhead); }

	int CardDays(Player p) { return Math.Max(0, (p.cardEnd - Today()).Days); }

	int Count(Player p, string key)
	{
		if (p.countDay != Today()) { p.counts.Clear(); p.countDay = Today(); }
		int n;
		return p.counts.TryGetValue(key, out n) ? n : 0;
	}

	void Add(Player p, string key) { p.counts[key] = Count(p, key) + 1; }

	static void Give(Player p, int item, int number)
	{
		if (item == 32) p.gold += number;
		else if (item == 31) p.diamond += number;
		else { int n; p.items.TryGetValue(item, out n); p.items[item] = n + number; }
	}

	static List<XmlElement> Rows(string table, string node)
	{
		XmlDocument xml = new XmlDocument();
		xml.LoadXml(((TextAsset)Resources.Load(table)).text.Trim());
		List<XmlElement> rows = new List<XmlElement>();
		foreach (XmlElement e in xml.DocumentElement.SelectNodes(node)) rows.Add(e);
		return rows;
	}

	static XmlElement Chest(int id) { return Rows("GameData/hd/ChestReward", "row").Find(r => r.GetAttribute("id") == id.ToString()); }

	static void GiveChest(Player p, int id)
	{
		XmlElement row = Chest(id);
		for (int i = 1; i <= 5; i++)
			if (row.GetAttribute("item" + i + "id") != "-1") Give(p, int.Parse(row.GetAttribute("item" + i + "id")), int.Parse(row.GetAttribute("number" + i)));
	}

	/// <summary>Today's activity task counts, in the rows of ActiveRating after its first, and the points they earn.</summary>
	int[] Tasks(Player p, out int points)
	{
		int[] done = { 1, Count(p, "share"), Count(p, "draw"), Count(p, "sign"), Count(p, "reward") };
		List<XmlElement> rows = Rows("GameData/hd/ActiveRating", "row");
		points = 0;
		for (int i = 1; i < rows.Count; i++) if (done[i - 1] >= int.Parse(rows[i].GetAttribute("target"))) points += int.Parse(rows[i].GetAttribute("reward"));
		return done;
	}

	/// <summary>The id a player gives friends to answer a summons with: seven digits.</summary>
	public static int PublicId(Player p) { return 1000000 + p.id; }

	int Passed(Player p) { int n = 0; foreach (char c in p.map ?? "") if (c != '1' && c != '2') n++; return n; }

	int FriendChest(Player f, int k) { return f.opened[k] ? 3 : Passed(f) >= friendChestLevels[k] ? 2 : 1; }

	Player Friend(Player p, int fid)
	{
		Player f;
		if (!p.friends.Contains(fid) || !players.TryGetValue(fid, out f)) throw new Refusal("500", "没有这个好友");
		return f;
	}

	/// <summary>Days of this month up to today that can be signed (the chart has 30).</summary>
	int SignableDays(Player p)
	{
		int month = Today().Year * 100 + Today().Month;
		if (p.signMonth != month) { p.signMonth = month; p.signs = 0; }
		return Math.Min(Today().Day, 30);
	}

	partial void RegisterActivities()
	{
		codes[Guid.NewGuid().ToString("N")] = new[] { 32, 1000 };
		foreach (string code in codes.Keys) Console.WriteLine("[server] gift code " + code);

		Func<Player, JsonData, object> login = handlers[(int)JsonRequestType.JsonRequest_Login];
		Handle(JsonRequestType.JsonRequest_Login, (p, r) =>
		{
			JsonResponse_Login reply = (JsonResponse_Login)login(p, r);
			Player a = players[reply.id];
			if (a.rewardDay < Today().AddDays(-1)) a.streak = 0;
			reply.ts = a.streak + 1;
			reply.rqd = a.rewardDay == Today() ? 0 : 1;
			reply.yqd = a.monthly == 1 && Count(a, "card") == 0 ? 1 : 0;
			reply.yts = CardDays(a);
			return reply;
		});
		Handle(JsonRequestType.JsonRequest_Test15, (p, r) => new JsonResponse_Test15 { fid = PublicId(Need(p)) });
		Handle(JsonRequestType.JsonRequest_getReward, (p, r) =>
		{
			if (Need(p).rewardDay == Today()) throw new Refusal("500", "今日登录奖励已领取");
			List<XmlElement> rows = Rows("GameData/config/GameDetal", "REWARD");
			XmlElement row = rows[p.streak % rows.Count];
			p.streak++; p.rewardDay = Today(); Add(p, "reward");
			normalLoginReward gift = new normalLoginReward { item = int.Parse(row.GetAttribute("itemid")), number = int.Parse(row.GetAttribute("number")) };
			Give(p, gift.item, gift.number);
			return new JsonResponse_getReward { cg = 1, jl = new[] { gift } };
		});
		Handle(JsonRequestType.JsonRequest_getCarUserReward, (p, r) =>
		{
			if (Need(p).monthly != 1 || CardDays(p) <= 0 || Count(p, "card") > 0) throw new Refusal("500", "今日月卡奖励已领取");
			Add(p, "card");
			Give(p, 31, Yuekajiangli.shuliang_yueka);
			return new JsonResponse_getCarUserReward { cg = 1, jl = new[] { new cardUserLoginReward { item = 31, number = Yuekajiangli.shuliang_yueka } } };
		});
		Handle(JsonRequestType.JsonRequest_Test9, (p, r) =>
		{
			if (Count(Need(p), "share") > 0) throw new Refusal("500", "今日分享奖励已领取");
			Add(p, "share"); Give(p, 32, 288); Give(p, 31, 10);
			return new JsonResponse_Test9 { jl = Items(p) };
		});
		Handle(JsonRequestType.JsonRequest_Test10, (p, r) => new JsonResponse_Test10 { id = Need(p).id, draw = Count(p, "draw"), share = Count(p, "share"), sign = Count(p, "sign") });
		Handle(JsonRequestType.JsonRequest_Test11, (p, r) =>
		{
			if (Count(Need(p), "draw") > 0)
			{
				if (p.diamond < 20) throw new Refusal("500", "钻石不足，请充值后再试");
				p.diamond -= 20;
				if (p.inviter != 0) p.rebate += 2;
			}
			Add(p, "draw");
			int no = dice.Next(1, prizes.Length + 1);
			Give(p, prizes[no - 1][0], prizes[no - 1][1]);
			return new JsonResponse_Test11 { no = no, jl = Items(p) };
		});
		Handle(JsonRequestType.JsonRequest_Test12, (p, r) =>
		{
			int points;
			int[] done = Tasks(Need(p), out points);
			List<string> box = new List<string>();
			for (int id = 1; id <= 5; id++) box.Add(Count(p, "chest" + id) > 0 ? "3" : points >= int.Parse(Chest(id).GetAttribute("target")) ? "2" : "1");
			return new JsonResponse_Test12 { id = p.id, status = points + "#" + string.Join("#", Array.ConvertAll(done, d => d.ToString())), box = string.Join("#", box.ToArray()) };
		});
		Handle(JsonRequestType.JsonRequest_Test13, (p, r) =>
		{
			int no = (int)r["no"], fid = (int)r["fid"], points;
			Tasks(Need(p), out points);
			if (fid == 0)
			{
				if (Count(p, "chest" + no) > 0 || points < int.Parse(Chest(no).GetAttribute("target"))) throw new Refusal("500", "宝箱还不能打开");
				Add(p, "chest" + no);
			}
			else
			{
				Player f = Friend(p, fid);
				if (no < 21 || no > 23 || FriendChest(f, no - 21) != 2) throw new Refusal("500", "宝箱还不能打开");
				f.opened[no - 21] = true;
			}
			GiveChest(p, no);
			return new JsonResponse_Test13 { jl = Items(p) };
		});
		Handle(JsonRequestType.JsonRequest_Test14, (p, r) =>
		{
			string code = (string)r["code"];
			if (!codes.ContainsKey(code) || !Need(p).codesUsed.Add(code)) throw new Refusal("500", "验证码无效或已使用");
			Give(p, codes[code][0], codes[code][1]);
			return new JsonResponse_Test14 { jl = Items(p) };
		});
		Handle(JsonRequestType.JsonRequest_Test16, (p, r) =>
		{
			Player q = null;
			foreach (Player a in players.Values) if (PublicId(a) == (int)r["fid"] && a != Need(p)) q = a;
			if (q == null || p.inviter != 0) return new JsonResponse_Test16 { flag = 0 };
			p.inviter = q.id; q.friends.Add(p.id);
			Give(p, 32, 1288);
			return new JsonResponse_Test16 { flag = 1 };
		});
		Handle(JsonRequestType.JsonRequest_Test17, (p, r) =>
		{
			int days = SignableDays(Need(p));
			DateTime next = new DateTime(Today().Year, Today().Month, 1).AddMonths(1);
			return new JsonResponse_Test17 { flag = Count(p, "sign") > 0 ? 7 : 1, signday = p.signs, countday = days - p.signs, endtime = (long)(next.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalMilliseconds };
		});
		Handle(JsonRequestType.JsonRequest_Test18, (p, r) =>
		{
			int missed = SignableDays(Need(p)) - p.signs - (Count(p, "sign") > 0 ? 0 : 1);
			if ((int)r["type"] == 1 ? Count(p, "sign") > 0 : missed <= 0) throw new Refusal("500", "今天没有可签到的天数");
			if ((int)r["type"] == 1) Add(p, "sign");
			p.signs++;
			int chest = Array.IndexOf(new[] { 5, 10, 20, 28 }, p.signs);
			if (chest >= 0) GiveChest(p, 11 + chest); else Give(p, 32, 100);
			return new JsonResponse_Test18 { jl = Items(p) };
		});
		Handle(JsonRequestType.JsonRequest_Test19, (p, r) =>
		{
			List<haoyouzu> fd = new List<haoyouzu>();
			foreach (int id in Need(p).friends)
			{
				Player f = players[id];
				fd.Add(new haoyouzu { id = f.id, icon = f.portrait, nickname = f.nickname, box1 = FriendChest(f, 0), box2 = FriendChest(f, 1), box3 = FriendChest(f, 2), dimond = f.rebate });
			}
			return new JsonResponse_Test19 { fd = fd.ToArray(), friend = p.inviter != 0 ? 1 : 0 };
		});
		Handle(JsonRequestType.JsonRequest_Test20, (p, r) => new JsonResponse_Test20 { flag = Need(p).friends.Remove((int)r["delid"]) ? 1 : 0 });
		Handle(JsonRequestType.JsonRequest_Test21, (p, r) =>
		{
			Player f = Friend(Need(p), (int)r["fid"]);
			Give(p, 31, f.rebate); f.rebate = 0;
			return new JsonResponse_Test21 { jl = Items(p) };
		});
	}
}
