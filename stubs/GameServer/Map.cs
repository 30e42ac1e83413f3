// The server stand-in's level map: the bosses held on map levels (Test6, set28), unlocking a 66-level
// chapter with stars or with 100 diamonds (Test5, set27) and the server's bounty that marks the current level.
using System.Collections.Generic;

/// <summary>A boss on a map level: the player holding it, the score to beat and the reward for beating it.</summary>
public class Boss
{
	public int level, holder, gold, diamond, score;
}

public partial class GameServer
{
	/// <summary>Levels in a chapter; the first level of each chapter stays locked until the chapter is unlocked.</summary>
	public const int ChapterLevels = 66;
	/// <summary>Diamonds that unlock a chapter without the stars.</summary>
	public const int ChapterPrice = 100;

	public readonly List<Boss> bosses = new List<Boss>();

	/// <summary>Stars over the run of cleared levels from the first (map states 3-5 are 1-3 stars).</summary>
	static int Stars(string map)
	{
		int stars = 0;
		foreach (char c in map) { if (c < '3') break; stars += c - '2'; }
		return stars;
	}

	/// <summary>The server's own bounty (type 1, no id of a posted one) on the player's current level, the first open one without stars.</summary>
	static rewardInformation[] ServerTask(Player p)
	{
		int level = p.map.IndexOf('2') + 1;
		if (level == 0) return new rewardInformation[0];
		return new[] { new rewardInformation { xsbh = 0, lx = 1, fbr = "服务器", je = 100, gkh = level, fbs = Now().ToString(), yxsj = BountyTime.ToString() } };
	}

	partial void RegisterMap()
	{
		Handle(JsonRequestType.JsonRequest_Test6, (p, r) =>
		{
			List<JuDianXinXi> winner = new List<JuDianXinXi>();
			foreach (Boss b in bosses)
			{
				Player h;
				if (!players.TryGetValue(b.holder, out h)) continue;
				winner.Add(new JuDianXinXi { gk = b.level, id = h.id, name = h.nickname, logo = h.portrait, jb = b.gold, zs = b.diamond, score = b.score });
			}
			return new JsonResponse_Test6 { winner = winner.ToArray() };
		});
		Handle(JsonRequestType.JsonRequest_Test5, (p, r) =>
		{
			Need(p);
			int first = ((int)r["bh"] - 1) * ChapterLevels, type = (int)r["type"];
			if (first < 1 || first >= p.map.Length) throw new Refusal("400", "没有这个章节");
			int stars = Stars(p.map), min = (int)(first * 3 * 0.85f);
			if (type == 1 && stars < min) throw new Refusal("301", "星星不足");
			if (type == 2)
			{
				if (p.diamond < ChapterPrice) throw new Refusal("302", "钻石不足 请充值");
				p.diamond -= ChapterPrice;
			}
			if (p.map[first] == '1') p.map = p.map.Substring(0, first) + "2" + p.map.Substring(first + 1);
			return new JsonResponse_Test5 { type = type, flag = 1, total = stars, min = min, gold = p.gold, diam = p.diamond, tips = "" };
		});
	}
}
