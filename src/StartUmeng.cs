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
	/// Opens the UMeng share panel: kind 1 with the game's share text, kind 2 with an invitation carrying the player's ID.
	/// </summary>
	public void FenXiang(int kind)
	{
		UMeng.Social.OpenShare(kind == 2 ? "好友号召，玩家 ID:" + User.publicId : "分享游戏", null);
	}
}
