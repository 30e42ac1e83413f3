using UnityEngine;

public class testcube : MonoBehaviour {

	private Vector3 m;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			m = Input.mousePosition;
		}
		// The target is in screen pixels while the move works in world position and writes local
		// position, so the cube drifts toward m at 5 units per second.
		this.transform.localPosition = Vector3.MoveTowards (this.transform.position, m, Time.deltaTime*5);
	}
}
