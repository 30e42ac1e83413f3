using UnityEngine;

public class HD_FenXiang_Button : MonoBehaviour {

	// Use this for initialization
    public HD_FenXiang_Button() { }
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnClick()
    {
        // The action depends on the GameObject name, so renaming the button makes a click do
        // nothing.
        string ButtonID = this.gameObject.name;
        if (ButtonID == "LingQuJiangLi")
        {
            huoDongOnClick.net.set31(User.id,5);
        }
        if (ButtonID == "FenXiang")
        {
            StartUmeng.umeng.FenXiang(1);
        }
    }
}
