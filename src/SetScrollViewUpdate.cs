using UnityEngine;

public class SetScrollViewUpdate : MonoBehaviour {

    float Screenwidth;
    UIScrollView sv;
    bool upStart;
	// Use this for initialization
	void Start () {
        Screenwidth = Screenwidth;
        sv = gameObject.GetComponent<UIScrollView>();
        sv.ResetPosition();
        // The scroll position is reset again 0.1 s later, after the contents have been laid out.
        Invoke("ScrollReposition",0.1f);
	}
	
	// Update is called once per frame
	void Update () {

	}
    void ScrollReposition()
    {
        sv.ResetPosition();
        upStart = true;
    }
}
