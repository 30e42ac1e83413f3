using UnityEngine;

public class JN_Button : MonoBehaviour {

	// Use this for initialization
	void Start (){ 
	}
	
	// Update is called once per frame
	void Update () {
			
	}

	/// <summary>
	/// Clicks on this button have no effect.
	/// </summary>
	void OnClick()
	{

	}
}
