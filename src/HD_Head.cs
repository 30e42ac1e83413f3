/*
 * Friend head icon that, after SetMoveTarget changes its parent, glides each frame to the new
 * parent's origin.
 */
using UnityEngine;

public class HD_Head : MonoBehaviour {

	Transform m_transform;
	bool moveBool;


	// Use this for initialization
	void Start () {
		m_transform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (moveBool) {
			// Moves at most 3 local units per frame; MoveTowards lands exactly on zero when it is
			// within one step, which ends the movement.
			m_transform.localPosition = Vector3.MoveTowards(m_transform.localPosition,Vector3.zero,3);
			if(m_transform.localPosition == Vector3.zero )
				moveBool = false;
		}
	

	}


	public void SetInfo(string HeadName,string name){
		transform.FindChild ("Sprite").GetComponent<UISprite> ().spriteName =HeadName;
		transform.FindChild ("Label").GetComponent<UILabel> ().text = name;
	}

	/// <summary>
	/// Reparenting keeps the world position, so the icon starts from its old spot and moves into
	/// place.
	/// </summary>
	public void SetMoveTarget(GameObject target){
		transform.parent = target.transform;
		moveBool = true;
	}
}
