/// <summary>
/// One skill slot from the server: number, open state, price and currency type.
/// </summary>
public class skillSlot
{
	public int bh;
	public int zt;
	public int jg;
	public int hblx;
}
