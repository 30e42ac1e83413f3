// Stand-in for the game's server, the level's part: the result of a level (successInformation, and
// rewardSettlement for a bounty level), which also carries the items used. Buying an item (bugStage)
// is the shop's (Shop.cs).
using System;
using LitJson;

public partial class GameServer
{
	/// <summary>Coins given per star for a won level.</summary>
	public const int CoinsPerStar = 50;

	partial void RegisterPlay()
	{
		Handle(JsonRequestType.JsonRequest_successInformation, (p, r) => new JsonResponse_successInformation { jl = Settle(Need(p), r, (int)r["gkbh"]) });
		// A bounty's result, won or lost, settles the bounty the player took.
		Handle(JsonRequestType.JsonRequest_rewardSettlement, (p, r) =>
		{
			if (Need(p).accepted == (int)r["xsbh"]) p.accepted = 0;
			return new JsonResponse_rewardSettlement { jl = Settle(p, r, 0) };
		});
	}

	/// <summary>Takes the items used ("gl") from the player's stock; a score of -1 (a loss or an item
	/// report) gets no reward (item 1, number 0). A won level (rank > 0) keeps its best stars
	/// ("dfxs" = stars + 2, as on the map string) and opens the next one; a win pays coins per star.</summary>
	taskSuccessReward[] Settle(Player p, JsonData r, int rank)
	{
		JsonData gl = r["gl"];
		for (int i = 0; gl != null && i < gl.Count; i++)
		{
			int item = (int)gl[i]["item"], held;
			p.items.TryGetValue(item, out held);
			p.items[item] = Math.Max(0, held - (int)gl[i]["number"]);
		}
		int score = (int)r["df"], stars = (int)r["dfxs"] - 2;
		if (score < 0 || stars <= 0) return new[] { new taskSuccessReward { item = 1, number = 0 } };
		p.trys = Math.Max(p.trys, (int)r["trys"]);
		if (rank > 0 && rank <= p.map.Length)
		{
			char[] map = p.map.ToCharArray();
			if (map[rank - 1] - '0' < stars + 2) map[rank - 1] = (char)('0' + stars + 2);
			if (rank % 66 != 0 && rank < map.Length && map[rank] == '1') map[rank] = '2';
			p.map = new string(map);
		}
		p.gold += CoinsPerStar * stars;
		return new[] { new taskSuccessReward { item = 32, number = CoinsPerStar * stars } };
	}
}
