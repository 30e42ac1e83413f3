using UnityEngine;

/// <summary>
/// staticGlobal is shared by all instances and keeps its value across scene loads.
/// </summary>
public class staticTest : MonoBehaviour
{
	public static int staticGlobal = 10;
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}
}
