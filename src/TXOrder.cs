using UnityEngine;

/// <summary>
/// Component with empty Start and Update methods. It does nothing while attached.
/// </summary>
public class TXOrder : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () {
	}
}
