using UnityEngine;

public class HD_StopClick : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {

	}

    /// <summary>
    /// Only toggles this object's active state; it is private and not called here.
    /// </summary>
    private void SetObjState(bool state)
    {
        gameObject.SetActive(state);
    }
}
