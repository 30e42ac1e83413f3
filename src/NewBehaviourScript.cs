using UnityEngine;

/// <summary>
/// Empty component; Unity still calls its Start and Update every frame.
/// </summary>
public class NewBehaviourScript : MonoBehaviour 
{

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
