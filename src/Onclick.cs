/*
 * Clicking an object named "yilingqu" calls AccumulationWard for User.id through the
 * GetDataInterface found on "Camera".
 */
using UnityEngine;

public class Onclick : MonoBehaviour {

	public static GetDataInterface net;

	void Start () {
		net = GameObject.Find ("Camera").GetComponent<GetDataInterface> ();
	}
	
	void Update () {
	
	}

	void OnClick()
	{
		if (gameObject.name == "yilingqu") {
			net.AccumulationWard(User.id);		
		}
	}
}
