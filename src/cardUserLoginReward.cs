/// <summary>
/// One monthly-card login reward from the server: item id and amount.
/// </summary>
public class cardUserLoginReward
{
	public int item;
	public int number;
}
