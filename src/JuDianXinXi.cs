/// <summary>
/// One boss stronghold from the server: level, holder, avatar, coins, diamonds and score.
/// </summary>
public class JuDianXinXi
{
	public int gk;
	public int id;
	public string name;
	public int logo;
	public int jb;
	public int zs;
	public int score;
}
