/// <summary>
/// One reward (item id and amount) collected from a stronghold.
/// </summary>
public class strongholdReward
{
	public int item;
	public int number;
}
