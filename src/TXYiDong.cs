using UnityEngine;

/// <summary>
/// Lightning effect that flies to a target tile; for now it only stores the target.
/// </summary>
public class TXYiDong : MonoBehaviour
{
	private GameObject muBiao;

	public void SetMuBiao(GameObject target)
	{
		muBiao = target;
	}
}
