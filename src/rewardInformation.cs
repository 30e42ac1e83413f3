/// <summary>
/// One bounty task from the server; fbs and yxsj are times as digit strings.
/// </summary>
public class rewardInformation
{
	public int xsbh;
	public int lx;
	public string fbr;
	public int je;
	public int gkh;
	public string fbs;
	public string yxsj;
}
