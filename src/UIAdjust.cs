using UnityEngine;

/// <summary>
/// Empty component on board tiles and goal icons; callers only switch it off.
/// </summary>
public class UIAdjust : MonoBehaviour
{
}
