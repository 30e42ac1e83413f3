// Stand-in for the game's server, the pre-battle screen's part: the skill slots (readyBattle, openSkillSlot)
// and the bounties (releaseReward, revocateReward, rewardInformation by page, AcceptTask).
using System;
using System.Collections.Generic;
using LitJson;

public partial class Player
{
	/// <summary>Skill slots open; the rest can be bought one by one, in order.</summary>
	public int openSlots = 2;
	/// <summary>The bounty this player has posted (0: none) and the one accepted last.</summary>
	public int posted, accepted;
}

public partial class GameServer
{
	/// <summary>Skill slots of the pre-battle screen.</summary>
	public const int Slots = 5;
	/// <summary>Bounty rows a page of the list holds.</summary>
	public const int BountyPage = 5;
	/// <summary>How long a bounty stays valid, in milliseconds.</summary>
	public const long BountyTime = 24L * 3600 * 1000;

	/// <summary>The bounties posted by players, oldest first.</summary>
	public readonly List<rewardInformation> bounties = new List<rewardInformation>();
	int nextBounty = 1;

	static int SlotPrice(int slot) { return 100 * slot; }

	static long Now() { return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds; }

	static void Pay(Player p, int currency, int price)
	{
		if ((currency == 31 ? p.diamond : p.gold) < price) throw new Refusal("052", currency == 31 ? "钻石不足" : "元素币不足");
		if (currency == 31) p.diamond -= price; else p.gold -= price;
	}

	rewardInformation Bounty(int xsbh)
	{
		rewardInformation b = bounties.Find(x => x.xsbh == xsbh);
		if (b == null) throw new Refusal("052", "悬赏任务不存在");
		return b;
	}

	partial void RegisterBattle()
	{
		Handle(JsonRequestType.JsonRequest_readyBattle, (p, r) =>
		{
			Need(p);
			skillSlot[] slots = new skillSlot[Slots];
			for (int i = 0; i < slots.Length; i++) slots[i] = new skillSlot { bh = i + 1, zt = i < p.openSlots ? 1 : 2, jg = SlotPrice(i + 1), hblx = 32 };
			return new JsonResponse_readyBattle { jnc = slots, trys = p.trys };
		});
		Handle(JsonRequestType.JsonRequest_openSkillSlot, (p, r) =>
		{
			Need(p);
			int slot = (int)r["jncbh"];
			if (slot != p.openSlots + 1) throw new Refusal("052", "该技能槽不能开启");
			if ((int)r["hblx"] != 32 || (int)r["jg"] != SlotPrice(slot)) throw new Refusal("052", "价格不符");
			Pay(p, 32, SlotPrice(slot));
			p.openSlots = slot;
			return new JsonResponse_openSkillSlot { jbs = p.gold, zss = p.diamond };
		});
		Handle(JsonRequestType.JsonRequest_releaseReward, (p, r) =>
		{
			Need(p);
			int money = (int)r["jbs"];
			if (p.posted != 0) throw new Refusal("052", "已有发布的悬赏");
			Pay(p, 32, money);
			rewardInformation b = new rewardInformation { xsbh = nextBounty++, lx = 2, fbr = p.nickname, je = money, gkh = (int)r["gkh"], fbs = Now().ToString(), yxsj = BountyTime.ToString() };
			bounties.Add(b);
			p.posted = b.xsbh;
			return new JsonResponse_releaseReward { xsbh = b.xsbh, jbs = p.gold };
		});
		Handle(JsonRequestType.JsonRequest_revocateReward, (p, r) =>
		{
			Need(p);
			rewardInformation b = Bounty((int)r["xsbh"]);
			if (b.xsbh != p.posted) throw new Refusal("052", "悬赏任务不存在");
			bounties.Remove(b);
			p.posted = 0;
			p.gold += b.je;
			return new JsonResponse_revocateReward { gb = p.gold };
		});
		// A negative page asks for the player's own bounty; page 0 or more for that page of the level's bounties.
		Handle(JsonRequestType.JsonRequest_rewardInformation, (p, r) =>
		{
			Need(p);
			int page = (int)r["ys"], level = (int)r["gkh"];
			if (page < 0) return new JsonResponse_rewardInformation { xs = bounties.FindAll(b => b.xsbh == p.posted).ToArray() };
			List<rewardInformation> onLevel = bounties.FindAll(b => b.gkh == level);
			int from = (Math.Max(page, 1) - 1) * BountyPage;
			return new JsonResponse_rewardInformation { xs = onLevel.GetRange(Math.Min(from, onLevel.Count), Math.Max(0, Math.Min(BountyPage, onLevel.Count - from))).ToArray() };
		});
		Handle(JsonRequestType.JsonRequest_AcceptTask, (p, r) =>
		{
			Need(p);
			rewardInformation b = Bounty((int)r["xsbh"]);
			p.accepted = b.xsbh;
			return new JsonResponse_AcceptTask { id = p.id, xsbh = b.xsbh };
		});
	}
}
