using UnityEngine;

public class XuanShang_Button : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Intentionally does nothing on click.
	/// </summary>
	private void OnClick()
	{
	}
}
