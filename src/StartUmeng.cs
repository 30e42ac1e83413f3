using UnityEngine;

/// <summary>
/// Share entry point (UMeng); FenXiang kind 1 shares the game, kind 2 invites a friend.
/// </summary>
public class StartUmeng : MonoBehaviour
{
	public static StartUmeng umeng;

	void Awake()
	{
		umeng = this;
	}

	/// <summary>
	/// No share SDK call is wired yet, so this only logs the request.
	/// </summary>
	public void FenXiang(int kind)
	{
		Debug.Log("StartUmeng.FenXiang " + kind);
	}
}
