/// <summary>
/// One reward entry (item id and amount) from the server.
/// </summary>
public class tips2
{
	public int item;
	public int no;
}
