/// <summary>
/// One stronghold from the server: map number, income hours, two times (digit strings) and last-harvest state.
/// </summary>
public class strongholdInformation
{
	public int gk;
	public int szs;
	public string zsj;
	public string ssj;
	public int zzt;
}
