/*
 * Handles clicks for the ChaoZhuoTS popup, branching on the clicked object's name. "jiaceng" and
 * "Sprite" close the popup through SetAnimation.Setfalse, and "wf1" to "wf3" open their sibling
 * "Panel" with a copy of their atlas, naming its first child after themselves. Any object under a
 * "Panel" closes that panel. Destroying this object clears YouXIJieSuan.IsSouPin2.
 */
using UnityEngine;

public class OpenChaoZhuoTS : MonoBehaviour {

	private Transform fobj;
	// Use this for initialization
	void Start () {
		fobj = GameObject.Find("JiNengChao").transform;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick(){


		if(this.gameObject.name == "jiaceng"){
			GameObject cztsObj = GameObject.Find("ChaoZhuoTS(Clone)");
			if(cztsObj!= null){
				cztsObj.GetComponent<SetAnimation>().Setfalse();
			}
		}


		if(this.gameObject.name == "Sprite"){
			GameObject czts = GameObject.Find("ChaoZhuoTS");
			// Falls back to the spawned copy that WanFaTS creates.
			if(czts == null) czts = GameObject.Find("ChaoZhuoTS(Clone)");
			czts.GetComponent<SetAnimation>().Setfalse();
		}

		if(this.gameObject.name == "wf1"||this.gameObject.name == "wf2"||this.gameObject.name == "wf3"){
		
			if(this.transform.parent.name != "Panel"){

				this.transform.parent.FindChild("Panel").gameObject.SetActive(true);
				
				this.transform.parent.FindChild("Panel").GetChild(0).GetComponent<UISprite>().atlas = this.gameObject.GetComponent<UISprite>().atlas;
				this.transform.parent.FindChild("Panel").GetChild(0).name = this.gameObject.name;
				this.transform.parent.FindChild("Panel").GetComponent<SetAnimation>().SetTrue();
			}

	
			
		}

		// Checked after the wf branch, so a wf object that sits inside a Panel closes it instead
		// of opening one.
		if(this.transform.parent.name == "Panel"){
			this.transform.parent.GetComponent<SetAnimation>().Setfalse();
		}

	}

	void OnDestroy(){
		YouXIJieSuan.IsSouPin2 = false;
	}
}
