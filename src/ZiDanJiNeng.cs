using UnityEngine;

/// <summary>
/// End-of-level skill shot that flies to a target tile; for now it only stores the target.
/// </summary>
public class ZiDanJiNeng : MonoBehaviour
{
	private GameObject muBiao;

	public void SetMuBiao(GameObject target)
	{
		muBiao = target;
	}
}
