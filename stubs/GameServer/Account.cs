// Stand-in for the game's server, account part: registering a name and password for a player,
// logging off, the nickname (typed, or "1" for a random one) and the portrait.
using System;
using LitJson;

public partial class GameServer
{
	readonly Random names = new Random();

	bool Taken(Func<Player, bool> holds, Player p)
	{
		foreach (Player a in players.Values) if (a != p && holds(a)) return true;
		return false;
	}

	partial void RegisterAccount()
	{
		Handle(JsonRequestType.JsonRequest_registerInformation, (p, r) =>
		{
			Need(p);
			string zh = (string)r["zh"], mm = (string)r["mm"];
			if (zh == "" || mm == "" || mm != (string)r["qrmm"]) throw new Refusal("302", "账户或者密码不能为空");
			if (Taken(a => a.username == zh, p)) throw new Refusal("302", "账号已存在");
			p.username = zh;
			p.password = mm;
			return new JsonResponse_registerInformation { id = p.id, zh = p.username, mm = p.password };
		});
		Handle(JsonRequestType.JsonRequest_logoff, (p, r) =>
		{
			if (p == null) return new JsonResponse_logoff { id = (int)r["id"] };
			p.token = null;
			return new JsonResponse_logoff { id = p.id, key = p.key };
		});
		Handle(JsonRequestType.JsonRequest_nicheng, (p, r) =>
		{
			Need(p);
			string nc = (string)r["nc"];
			if (nc == "1")
				do nc = "玩家" + names.Next(1000, 10000); while (Taken(a => a.nickname == nc, p));
			else if (Taken(a => a.nickname == nc, p)) throw new Refusal("076", "昵称已存在");
			p.nickname = nc;
			return new JsonResponse_nicheng { nc = p.nickname };
		});
		Handle(JsonRequestType.JsonRequest_submitTaskInformationModification, (p, r) =>
		{
			Need(p).portrait = (int)r["tx"];
			return new JsonResponse_submitTaskInformationModification { cg = 1, tx = p.portrait };
		});
	}
}
