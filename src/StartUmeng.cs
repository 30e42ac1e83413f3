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
	/// Opens UMeng's share sheet for the kind.
	/// </summary>
	public void FenXiang(int kind)
	{
		UMeng.Social.Share(kind);
	}
}
