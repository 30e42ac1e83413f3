using UnityEngine;

public class HD_CDKey_Main : MonoBehaviour {

	// Use this for initialization
    public HD_CDKey_Main() { }
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

    public void SetWeiXin(string info)
    {
        // info is added after the fixed prefix; a null info throws on ToString.
        this.transform.FindChild("weixin").GetComponent<UILabel>().text = "微信号" + info.ToString();
    }
}
