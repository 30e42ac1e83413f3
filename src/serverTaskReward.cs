/// <summary>
/// One item entry (id and amount) in a login reply's reward or item lists.
/// </summary>
public class serverTaskReward
{
	public int item;
	public int number;
}
