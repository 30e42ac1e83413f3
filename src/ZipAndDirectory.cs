using UnityEngine;

public class ZipAndDirectory : MonoBehaviour
{
	public ZipAndDirectory ()
	{
	}

	void Start ()
	{
	 
	}
	
	// Update is called once per frame
	void Update ()
	{
	 
	}

	/// <summary>
	/// Does nothing as written; calling it has no effect.
	/// </summary>
	public void DirectoryToZip ()
	{
	}
}
