using UnityEngine;

public class NetConnectCheck : MonoBehaviour
{
	public NetConnectCheck ()
	{
	}

	void Start ()
	{
	 
	}
	
	// Update is called once per frame
	void Update ()
	{
	 
	}

	/// <summary>
	/// Returns the enum name, for example "NotReachable", so callers compare strings rather than
	/// enum values.
	/// </summary>
	public static string CheckConnect ()
	{
		// Reports only the kind of reachability available, not whether the server actually
		// answers.
		string strConnect = Application.internetReachability.ToString ();
		return strConnect;
	}
}
