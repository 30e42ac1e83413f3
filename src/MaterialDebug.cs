/*
 * Main-menu setup. Start shows the monthly card reward panel only in "UI_ZhuJieMian" when both
 * User flags equal 1, then shows either the login or the logout menu entry. SetDL shows the daily
 * login reward panel for a named user whose isSignIn is 1, caching the panel on first use.
 */
using UnityEngine;

public class MaterialDebug : MonoBehaviour {
    GameObject dljl;
	// Use this for initialization
	void Start () {
        if (Application.loadedLevelName == "UI_ZhuJieMian"&&User.isMonthlyUser==1&&User.isTakeRewardMU==1)
        {
            SetYueKaTrue();
        }
        SetZhuXiaoOrDengLu();
	}
	
	// Update is called once per frame
	void Update () {
        
	}
    RaycastHit hit; 
    void SetDL()
    {
        if (User.gameName!=string.Empty && User.isSignIn == 1)
        {
            if(dljl==null)
            {
                // Transform.FindChild reaches inactive children, which GameObject.Find cannot, so
                // the hidden panel is found this way.
                dljl=GameObject.Find("GameAdjust").transform.FindChild("ZhuJieMian").FindChild("Panel_Denglujiangli_new").gameObject;
            }
            dljl.SetActive(true);
        }
    }
    public void SetZhuXiaoOrDengLu()
    {
        // Start calls this in every scene, so a scene without "ZhuJieMian" makes GameObject.Find
        // return null and throws here.
        GameObject deng_Lu = GameObject.Find("ZhuJieMian").transform.FindChild("Panel_Zhuejiemian_Use").FindChild("caidan_button_use").FindChild("c5").FindChild("denglu").gameObject;
        GameObject zhu_Xiao = GameObject.Find("ZhuJieMian").transform.FindChild("Panel_Zhuejiemian_Use").FindChild("caidan_button_use").FindChild("c5").FindChild("zhuxiao").gameObject;

        // loginType 1 shows "zhuxiao"; any other value shows "denglu".
        if (User.loginType == 1)
        {
            zhu_Xiao.SetActive(true);
            deng_Lu.SetActive(false);
        }
        else
        {
            zhu_Xiao.SetActive(false);
            deng_Lu.SetActive(true);
        }
    }

    private void SetYueKaTrue()
    {
        GameObject.Find("ZhuJieMian").transform.FindChild("Panel_Yuekajiangli_new").GetComponent<SetAnimation>().SetTrue();
    }
    private void SetYueKaFalse()
    {
        GameObject.Find("ZhuJieMian").transform.FindChild("Panel_Yuekajiangli_new").GetComponent<SetAnimation>().Setfalse();
    }
}
