using UnityEngine;

public class testcube : MonoBehaviour {

	private Vector3 target;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			// The tapped point at the cube's depth, in world space.
			target = Input.mousePosition;
			target.z = Camera.main.WorldToScreenPoint (this.transform.position).z;
			target = Camera.main.ScreenToWorldPoint (target);
		}
		// The cube drifts toward target at 5 units per second.
		this.transform.position = Vector3.MoveTowards (this.transform.position, target, Time.deltaTime*5);
	}
}
