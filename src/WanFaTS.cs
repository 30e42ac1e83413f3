/*
 * Shows the current mode icon and opens the help popup. Start sets child Sprite to
 * "wan"+RankData.wanfa for values 1 to 5, leaving others unchanged. A click on the object named
 * "TiShi" instantiates ChaoZhuoTS under the bar at zero and plays SetTrue.
 */
using UnityEngine;

public class WanFaTS : MonoBehaviour {
	private Transform popupParent;
	public static GameObject wanfa1;
	public static GameObject wanfa2;
	public static GameObject wanfa3;
	
	// Use this for initialization
	void Start () {
		SetWanFa();
		popupParent = GameObject.Find("JiNengChao").transform;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void SetWanFa(){
		switch(RankData.wanfa){
		case 1:
			this.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "wan"+1;
			break;
		case 2:
			this.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "wan"+2;
			break;
		case 3:
			this.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "wan"+3;
			break;
		case 4:
			this.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "wan"+4;
			break;
		case 5:
			this.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "wan"+5;
			break;
		}
	}
	void OnClick(){
		if(this.gameObject.name == "TiShi"){
			// Each click spawns a new copy, which OpenChaoZhuoTS finds by its "(Clone)" name to
			// close it.
			GameObject go = Object.Instantiate(Resources.Load("UI_prefab1/ChaoZhuoTS/ChaoZhuoTS")) as GameObject;
			go.transform.parent = popupParent;
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;
			go.GetComponent<SetAnimation>().SetTrue();
		}
	}
}
