using UnityEngine;

/// <summary>
/// When the scale tween ends, shows the "tx8.1-2" child effect.
/// </summary>
public class YouXi_FX : MonoBehaviour {

	// Use this for initialization
	void Start () {
		TweenScale tw=gameObject.GetComponent<TweenScale>();
		EventDelegate.Add(tw.onFinished,OnFinished);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnFinished()
	{
		gameObject.transform.FindChild("tx8.1-2").gameObject.SetActive(true);
	}
}
