/*
 * Detects a long press on skill entries in the "Table" list. OnPress starts a timer shared through
 * the static pressTime. Once the press has been held for more than a second, Update opens the
 * description panel, fills it from User.propss by the pressed object's name, and places the tip at
 * that entry. The left or right tip is chosen by which half of the screen the entry is in. JNlock
 * stops the timer once the tip is shown and on release, and Button_Zhangqin reads pressTime to
 * ignore the click that ends a long press.
 */
using UnityEngine;

public class GengHuanJiNeng_Button : MonoBehaviour {
    
    bool isPress = false;
    public static float pressTime = 0;
    public static GameObject pressObj;
	public static bool JNlock = true;

	void Start () {
	
	}
	
	void Update () {
        if(isPress)
        {
			// JNlock is set false after the tip appears, so the panel is filled only once per
			// press.
			if(!JNlock)
			{
				return;
			}
            pressTime += Time.deltaTime;
            if(pressTime >1)
            {
                GameObject panel = GameObject.Find("YouXI").transform.FindChild("Panel_jinegshuoming_new").gameObject;

                if (panel != null)
                {
                    panel.SetActive(true);
                    panel.transform.GetComponent<SetAnimation>().SetTrue();
                    GameObject tipLeft = panel.transform.FindChild("jineng_TIpAll_Use").FindChild("jineng_tipleft_Use").gameObject;

                    GameObject tipRight = panel.transform.FindChild("jineng_TIpAll_Use").FindChild("jineng_tipright_Use").gameObject;

                    GameObject tipAll = panel.transform.FindChild("jineng_TIpAll_Use").gameObject;
                    // Entry names are numbers; "07" parses to 7, and ToString drops the zero, so
                    // the lookup key is "7".
                    int type = int.Parse(pressObj.name);
                    Props prop = User.propss[type.ToString()] as Props;
                    tipAll.GetComponent<JiNengShuoMing>().InIt();
                    tipAll.GetComponent<JiNengShuoMing>().Changejinenghsuoming(prop.name, "获得", prop.shuoMing, string.Empty, "ji"+prop.type);

                    Camera c = GameObject.Find("Camera").GetComponent<Camera>();
                    // Entries left of screen centre use the left tip, all others the right one.
                    if (c.WorldToScreenPoint(pressObj.transform.position).x < Screen.width / 2)
                    {
                        //tipLeft和pressObj对齐
                        tipLeft.SetActive(true);
                        tipAll.transform.position = pressObj.transform.position;
                        tipRight.SetActive(false);
						JNlock = false;

                    }
                    else
                    {
                        tipRight.SetActive(true);

                        tipAll.transform.position = pressObj.transform.position;
                        tipLeft.SetActive(false);
						JNlock = false;
                    }
                }
            }
        }
	}
    void OnPress(bool pressState)
    {
		if(transform.parent.gameObject.name != "Table")
		{
			return;
		}
        if (pressState)
        {
		
            pressObj = gameObject;


            isPress = true;
            pressTime = 0;
			JNlock = true;
        }
        else
        {
            isPress = false;
			JNlock = false;
			// Releasing closes the change panel unless the description panel is open.
			if(!GameObject.Find("YouXI").transform.FindChild("Panel_jinegshuoming_new").gameObject.activeSelf)
			{
				GameObject.Find("Panel_Genghuanjineng_Use").GetComponent<SetAnimation>().Setfalse();
			}

        }
    }
}
