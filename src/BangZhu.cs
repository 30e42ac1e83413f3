/*
 * On each release of the left mouse button, asks the parent's UICenterOnChild to recenter twice in
 * Update and twice more in LateUpdate, so one release gives four calls in that frame.
 */
using UnityEngine;

public class BangZhu : MonoBehaviour {
	private Vector3 position1;
	 private Vector3 position2;
	// Use this for initialization
	void Start (){
	
	}
	
	// Update is called once per frame
    
	void Update () {
		 
		if (Input.GetMouseButtonUp(0)){
		    position2 = Input.mousePosition;
				transform.parent.GetComponent<UICenterOnChild>().Recenter();
		 		transform.parent.GetComponent<UICenterOnChild>().Recenter();
		        

				}
		  
		}
   void LateUpdate () {

		 
		if (Input.GetMouseButtonUp(0)){
		    position2 = Input.mousePosition;
		     
				transform.parent.GetComponent<UICenterOnChild>().Recenter();
		 		transform.parent.GetComponent<UICenterOnChild>().Recenter();
		 

				}
		  
		}
		


}
