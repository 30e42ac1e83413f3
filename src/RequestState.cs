using System.Net;

/// <summary>
/// State passed to HttpWebRequest.BeginGetResponse so the callback can reach its request.
/// </summary>
public class RequestState
{
	public HttpWebRequest Request;
}
