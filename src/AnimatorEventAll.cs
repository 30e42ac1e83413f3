/*
 * Toggles this object's active state; Start calls it, so an object that begins active is hidden at
 * once.
 */
using UnityEngine;

public class AnimatorEventAll : MonoBehaviour {
	private Animator animator;
	

	// Use this for initialization
	void Start () {
			SetActive();
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	public void SetActive()
	{
			if(gameObject.activeSelf)
			{
				   
					this.gameObject.SetActive(false);
				
				// A name such as a_xyz gives the part xyz and the child z, the character at index
				// 2.
				string[] nameParts = gameObject.name.Split(new char[] {'_'});
				string receptString = nameParts[1];
				
				Animator childAnimator = gameObject.transform.FindChild(receptString[2].ToString()).GetComponent<Animator>();
				if(childAnimator!=null)
				{

				}
			   
			}else
			{
					gameObject.SetActive(true);

			}
	}
}
