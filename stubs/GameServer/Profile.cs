// The server stand-in's answers for the profile: the strongholds a player holds, the diamonds they have
// earned since they were last collected, collecting them, and the wallet refresh (Test4).
using System;
using System.Collections.Generic;

public class Stronghold
{
	/// <summary>The stronghold's map number (1-18) and the diamonds it earns an hour.</summary>
	public int map, perHour;
	public DateTime taken, collected;
	public int Earned(DateTime now) { return perHour * (int)(now - collected).TotalHours; }
}

public partial class Player
{
	public List<Stronghold> strongholds = new List<Stronghold>();
}

public partial class GameServer
{
	partial void RegisterProfile()
	{
		Handle(JsonRequestType.JsonRequest_getStrongholdInformations, (p, r) =>
		{
			DateTime now = DateTime.Now;
			int total = 0;
			List<strongholdInformation> jd = new List<strongholdInformation>();
			foreach (Stronghold s in Need(p).strongholds)
			{
				total += s.Earned(now);
				jd.Add(new strongholdInformation { gk = s.map, szs = s.perHour, zsj = ((long)(now - s.taken).TotalMilliseconds).ToString(), ssj = ((long)(now - s.collected).TotalMilliseconds).ToString() });
			}
			return new JsonResponse_getStrongholdInformations { zzs = total, jd = jd.ToArray() };
		});
		Handle(JsonRequestType.JsonRequest_getRewardSubmittedStronghold, (p, r) =>
		{
			DateTime now = DateTime.Now;
			int total = 0;
			foreach (Stronghold s in Need(p).strongholds)
			{
				int earned = s.Earned(now);
				total += earned;
				s.collected = s.collected.AddHours(earned / Math.Max(s.perHour, 1));
			}
			p.diamond += total;
			return new JsonResponse_getRewardSubmittedStronghold { jl = new[] { new strongholdReward { item = 31, number = total } } };
		});
		Handle(JsonRequestType.JsonRequest_Test4, (p, r) => new JsonResponse_Test4 { dj = Items(Need(p)) });
	}
}
