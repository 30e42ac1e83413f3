/// <summary>
/// Nested message of JsonHttp's Person sample classes; a struct so a new array's elements can be filled directly.
/// </summary>
public struct PersonMessage
{
	public string PM1;
	public string PM2;
}
