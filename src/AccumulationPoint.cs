/// <summary>
/// Holds one map's income record: map number, income hours, two timer values and last-harvest
/// reason, all set by the constructor; the reward is static and shared.
/// </summary>
public class AccumulationPoint {
	
	public int mapNumber; //地图编号
	public int diamondHours;//收益时间
	public static int diamondWard;//奖励
	public int countTime1; //开始计时
	public int countTime2; //开始计时
	public int st;//上次收获原因
	public AccumulationPoint(int mapNumber ,int diamondHours ,int countTime1 ,int countTime2 ,int st)
	{
		this.mapNumber = mapNumber;
		this.diamondHours = diamondHours;
		this.countTime1 = countTime1;
		this.countTime2 = countTime2;
		this.st = st;
	}
	
}
