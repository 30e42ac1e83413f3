/// <summary>
/// Skill constants; WUJIN is the int 0 ("no skill"), so it compares with both PlaySquareJN and PlaySquareST values.
/// </summary>
public static class JiNeng
{
	public const int WUJIN = (int)PlaySquare.PlaySquareJN.wu;
}
