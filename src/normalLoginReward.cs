/// <summary>
/// One daily-login reward from the server: item id and amount.
/// </summary>
public class normalLoginReward
{
	public int item;
	public int number;
}
