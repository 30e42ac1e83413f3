/// <summary>
/// One item entry (id and amount) in a level or bounty result; a struct so a new array's elements can be filled directly.
/// </summary>
public struct taskSuccessReward
{
	public int item;
	public int number;
}
