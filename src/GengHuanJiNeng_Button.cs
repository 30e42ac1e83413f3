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
			if(!JNlock)
			{
				return;
			}
            // Holding longer than 1 second shows the skill tip once; JNlock then stops further
            // counting until the next press.
            pressTime += Time.deltaTime;
            if(pressTime >1)
            {
                GameObject o1 = GameObject.Find("YouXI").transform.FindChild("Panel_jinegshuoming_new").gameObject;

                if (o1 != null)
                {
                    o1.SetActive(true);
                    o1.transform.GetComponent<SetAnimation>().SetTrue();
                    GameObject o2 = o1.transform.FindChild("jineng_TIpAll_Use").FindChild("jineng_tipleft_Use").gameObject;

                    GameObject o3 = o1.transform.FindChild("jineng_TIpAll_Use").FindChild("jineng_tipright_Use").gameObject;

                    GameObject o4 = o1.transform.FindChild("jineng_TIpAll_Use").gameObject;
                    // The pressed item's name is parsed as the skill key into User.propss.
                    int type = int.Parse(pressObj.name);
                    Props prop = User.propss[type.ToString()] as Props;
                    o4.GetComponent<JiNengShuoMing>().InIt();
                    o4.GetComponent<JiNengShuoMing>().Changejinenghsuoming(prop.name, "获得", prop.shuoMing, string.Empty, "ji"+prop.type);

                    Camera c = GameObject.Find("Camera").GetComponent<Camera>();
                    // The tip opens on the side toward the screen center, using the left panel
                    // when the item is in the left half.
                    if (c.WorldToScreenPoint(pressObj.transform.position).x < Screen.width / 2)
                    {
                        //o2和pressObj对齐
                        o2.SetActive(true);
                        o4.transform.position = pressObj.transform.position;
                        o3.SetActive(false);
						JNlock = false;

                    }
                    else
                    {
                        o3.SetActive(true);

                        o4.transform.position = pressObj.transform.position;
                        o2.SetActive(false);
						JNlock = false;
                    }
                }
            }
        }
	}
    void OnPress(bool pressState)
    {
		// Only skill items inside the Table respond to presses.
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
			// A release with no tip showing closes the swap panel.
			if(!GameObject.Find("YouXI").transform.FindChild("Panel_jinegshuoming_new").gameObject.activeSelf)
			{
				GameObject.Find("Panel_Genghuanjineng_Use").GetComponent<SetAnimation>().Setfalse();
			}

        }
    }
}
