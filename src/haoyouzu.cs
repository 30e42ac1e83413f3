/// <summary>
/// One invited friend from the server: id, avatar, name, three box states and diamonds.
/// </summary>
public class haoyouzu
{
	public int id;
	public int icon;
	public string nickname;
	public int box1;
	public int box2;
	public int box3;
	public int dimond;
}
