/*
 * On start, lays out objects by name: Grid gets unit scale at y -180, and Scroll View gets a 1066
 * × 1500 panel rect at the origin.
 */
using UnityEngine;

public class testPT : MonoBehaviour
{
	void Start ()
	{
		if (gameObject.name == "Grid") {
		
			transform.localScale = Vector3.one;
			transform.localPosition = new Vector3 (0, -180, 0);
		}
		if (gameObject.name == "Scroll View") {
		
			gameObject.GetComponent<UIPanel> ().SetRect (0, 0, 1066, 1500);
			transform.localPosition = Vector3.zero;
		}
	}

	void Update ()
	{
	}
}
