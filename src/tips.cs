/// <summary>
/// One notice text from the server.
/// </summary>
public class tips
{
	public string content;
}
