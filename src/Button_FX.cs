using UnityEngine;

/// <summary>
/// Holds no logic; only the empty Unity callbacks.
/// </summary>
public class Button_FX : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
