using UnityEngine;

public class testcube : MonoBehaviour {

	private Vector3 m;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			// The tapped point at the cube's depth, in world space.
			m = Input.mousePosition;
			m.z = Camera.main.WorldToScreenPoint (this.transform.position).z;
			m = Camera.main.ScreenToWorldPoint (m);
		}
		// The cube drifts toward m at 5 units per second.
		this.transform.position = Vector3.MoveTowards (this.transform.position, m, Time.deltaTime*5);
	}
}
