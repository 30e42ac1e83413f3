/*
 * Toggles the active state of jiaceng2222 under Panel_Zhuejiemian_Use on each click, finding it in
 * Start or on the first click.
 */
using UnityEngine;

public class caidan_SetAnimation : MonoBehaviour {

	private GameObject jiaceng2222;




	void Start () {
		if(jiaceng2222==null)
		{
			jiaceng2222=GameObject.Find("Panel_Zhuejiemian_Use").transform.FindChild("jiaceng2222").gameObject;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnClick()
	{
		if(jiaceng2222==null)
		{
			jiaceng2222=GameObject.Find("Panel_Zhuejiemian_Use").transform.FindChild("jiaceng2222").gameObject;
		}
		if(jiaceng2222.activeSelf)
		{
			jiaceng2222.SetActive(false);
		}
		else
		{
			jiaceng2222.SetActive(true);
		}
	}

}
