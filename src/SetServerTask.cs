/*
 * On start, adds a "renwu" marker from Resources beside the "lingqurenwu" button when
 * User.serverTask equals the current rank.
 */
using UnityEngine;

public class SetServerTask : MonoBehaviour {

	// Use this for initialization
	void Start () {
		ServerTaskShow();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	private void ServerTaskShow()
	{
		if(User.serverTask==PlayManagement.gameRank)
		{
			GameObject marker = Instantiate(Resources.Load("renwu")) as GameObject;
			// Parenting to the button's parent places the marker among its siblings at (165, 60),
			// sized 130 by 118.
			marker.transform.parent = this.transform.FindChild("lingqurenwu").parent;
			marker.transform.localScale = new Vector3(1f,1f,1f);
			marker.transform.FindChild("renwu").GetComponent<UISprite>().width=130;
			marker.transform.FindChild("renwu").GetComponent<UISprite>().height=118;
			marker.transform.localPosition =new Vector3(165f,60f,0f);
		}
	}
}
