using UnityEngine;

/// <summary>
/// Spins this object about z at 200 degrees per second, independent of frame rate.
/// </summary>
public class HD_JuHua : MonoBehaviour {
    

    private Transform m_transform;
    
    // Use this for initialization
    void Start () 
    {
        m_transform = transform;
    }
	
	// Update is called once per frame
    void Update()
    {
        m_transform.Rotate(new Vector3( 0, 0, -200 * Time.deltaTime));
    }
}
