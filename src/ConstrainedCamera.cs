/*
 * Follows a target each frame: target position plus offset is clamped per axis into the min–max
 * box, then eased toward by smoothing times frame time.
 */
using UnityEngine;

public class ConstrainedCamera : MonoBehaviour {

    public Transform target; 
    public Vector3 offset;
    public Vector3 min;
    public Vector3 max;

    public float smoothing = 5f; 

    void Start () {
    
    }
	
    /// <summary>
    /// LateUpdate runs after all Update calls, so the target has already moved this frame.
    /// </summary>
    void LateUpdate () {
        Vector3 targetPos = target.position + offset;

        targetPos.x = Mathf.Clamp(targetPos.x, min.x, max.x);
        targetPos.y = Mathf.Clamp(targetPos.y, min.y, max.y);
        targetPos.z = Mathf.Clamp(targetPos.z, min.z, max.z);

        transform.position = Vector3.Lerp(transform.position, targetPos, smoothing * Time.deltaTime);
    }
}
