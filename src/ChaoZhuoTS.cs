/*
 * Handles a click: it sets YouXIJieSuan.IsSouPin2 and, only on the object named "wanfajieshao",
 * loads the tips prefab from Resources, puts it under the "JiNengChao" transform that Start
 * cached, and plays its SetAnimation.
 */
using UnityEngine;

public class ChaoZhuoTS : MonoBehaviour {
	private Transform fobj;

	// Use this for initialization
	void Start () {
		fobj = GameObject.Find ("JiNengChao").transform;
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnClick () {
		YouXIJieSuan.IsSouPin2 = true;
		if(gameObject.name == "wanfajieshao"){

			GameObject tips =  Instantiate(Resources.Load("UI_prefab1/ChaoZhuoTS/ChaoZhuoTS")) as GameObject;
			tips.transform.parent = fobj;
			tips.transform.localScale = Vector3.one;
			tips.transform.localPosition = Vector3.zero;
			tips.GetComponent<SetAnimation>().SetTrue();
		}
	}
}
