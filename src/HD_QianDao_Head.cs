/*
 * Sign-in avatar that shows the player's portrait and, after SetPositon, moves to the new parent's
 * origin.
 */
using UnityEngine;

public class HD_QianDao_Head : MonoBehaviour {
	bool movebool;

	// Use this for initialization
	void Start () {
		// The portrait number is used directly as the sprite name.
		transform.FindChild ("Sprite").GetComponent<UISprite> ().spriteName = User.PortraitNumber.ToString ();
	}
	
	// Update is called once per frame
	void Update () {
		// Steps 10 local units per frame toward zero and clears movebool once it arrives.
		if (movebool) {
			transform.localPosition = Vector3.MoveTowards(transform.localPosition,Vector3.zero,10);
			if(transform.localPosition == Vector3.zero )
				movebool = false;
				// While moving, the object is switched off and on every frame.
				gameObject.SetActive(false);
				gameObject.SetActive(true);
			
		}

	
	}
	public void SetPositon(GameObject target){
		transform.parent = target.transform;
		movebool = true;
	}

}
