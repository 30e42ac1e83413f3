/// <summary>
/// One item count from the server: item type and amount.
/// </summary>
public class stageInformation
{
	public int lx;
	public int sl;
}
