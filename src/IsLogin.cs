/*
 * Switches the main menu between its log-in and log-out buttons and, when either is clicked, opens
 * the matching dialog under "GameAdjust/DengLu".
 */
using UnityEngine;

public class IsLogin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    //服务器取回数据后，用来判断应该显示登录还是注销
    public void SetZhuXiaoOrDengLu(bool isZhuXiao)
    {
        GameObject Denglu = GameObject.Find("ZhuJieMian").transform.FindChild("Panel_Zhuejiemian_Use").FindChild("caidan_button_use").FindChild("c5").FindChild("denglu").gameObject;
        GameObject Zhuxiao = GameObject.Find("ZhuJieMian").transform.FindChild("Panel_Zhuejiemian_Use").FindChild("caidan_button_use").FindChild("c5").FindChild("zhuxiao").gameObject;
        // Only one of the two sibling buttons is active at a time; true shows the log-out one.
        if (isZhuXiao)
        {
            Zhuxiao.SetActive(true);
            Denglu.SetActive(false);
        }
        else
        {
            Zhuxiao.SetActive(false);
            Denglu.SetActive(true);
        }
    }

    private void OnClick()
    {
        // The same script sits on both buttons, and the object name chooses which panel's
        // SetAnimation starts. The parent "DengLu" is activated first so the panel can be found
        // and shown.
        if (this.gameObject.name == "denglu")
        {
            GameObject.Find("GameAdjust").transform.FindChild("DengLu").gameObject.SetActive(true);
            GameObject.Find("GameAdjust").transform.FindChild("DengLu").FindChild("Panel_yonghudenglu_new").gameObject.GetComponent<SetAnimation>().SetTrue();
        }

        if (this.gameObject.name == "zhuxiao")
        {
            GameObject.Find("GameAdjust").transform.FindChild("DengLu").gameObject.SetActive(true);
            GameObject.Find("GameAdjust").transform.FindChild("DengLu").FindChild("Panel_zhuxiao_new").gameObject.GetComponent<SetAnimation>().SetTrue();
        }
    }
}
