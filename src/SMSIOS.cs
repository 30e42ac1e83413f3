using UnityEngine;

/// <summary>
/// Holds the last string the native side sent through PurchaseInDressUp.
/// </summary>
public class SMSIOS : MonoBehaviour {

	public string receiveString;
	public string receiveString2;
	public string sendString;
	// Use this for initialization
	void Start () 
	{
	}

	// Update is called once per frame
	void Update () 
	{
	}

	private void PurchaseInDressUp(string result)
	{
		receiveString = result;
	}
}
