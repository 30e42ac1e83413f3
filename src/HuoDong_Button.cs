/*
 * One click handler, whose action depends on the GameObject's name. "huodong" opens the huoDong
 * panel under GameAdjust and disables the colliders of four main-screen controls. "TuiChuHuoDong"
 * checks huoDongOnClick.me.iskai. If it is false, it sets it and tells each ButtonMove in its
 * button list to move. If it is already set, it restores the colliders and hides the panel.
 * "gengduoyouxi" calls ShowMoreGames on CmBillingAndroid.
 */
using UnityEngine;

public class HuoDong_Button : MonoBehaviour {

    /// <summary>
    /// The four controls are found by path under GameAdjust the first time SetObjsState runs, then
    /// cached.
    /// </summary>
    private GameObject head;
    private GameObject jinbi;
    private GameObject zuanshi;
    private GameObject caidan;

    // Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
    void OnClick()
    {
        if (gameObject.name == "huodong")
        {
            SetObjsState(false);
            GameObject.Find("GameAdjust").transform.FindChild("huoDong").gameObject.SetActive(true);
        }
        if (gameObject.name == "TuiChuHuoDong")
        {
            // When iskai is false, a press only sets it and moves the buttons; the panel closes on
            // a later press while iskai stays true.
            if (huoDongOnClick.me.iskai==false)
            {
                huoDongOnClick.me.iskai = true;                
                foreach (GameObject temp in huoDongOnClick.me.huoDongButton)
                {                    
                    temp.GetComponent<ButtonMove>().SetIsMove(true, false, -1, true);
                }
            }
            else
            {
                SetObjsState(true);
                GameObject.Find("GameAdjust").transform.FindChild("huoDong").gameObject.SetActive(false);
            }
        }
        if (gameObject.name == "gengduoyouxi")
        {
            CmBillingAndroid.Instance.ShowMoreGames();
        }
    }

    /// <summary>
    /// Enabling or disabling each control's BoxCollider turns its clicks on or off while the
    /// activity panel is open.
    /// </summary>
    private void SetObjsState(bool stateBool)
    {
        if (head==null)
        {
            head=GameObject.Find("GameAdjust").transform.FindChild("ZhuJieMian/Panel_Zhuejiemian_Use/Touxiang_Use").gameObject;
        }
        if (jinbi==null)
        {
            jinbi=GameObject.Find("GameAdjust").transform.FindChild("ZhuJieMian/Panel_Zhuejiemian_Use/jinbidi_lable_Use").gameObject;
        }
        if (zuanshi == null)
        {
            zuanshi = GameObject.Find("GameAdjust").transform.FindChild("ZhuJieMian/Panel_Zhuejiemian_Use/zhuanshi_lable_Use").gameObject;
        }
        if (caidan == null)
        {
            caidan = GameObject.Find("GameAdjust").transform.FindChild("ZhuJieMian/Panel_Zhuejiemian_Use/caidan_button_use").gameObject;
        }
        if (stateBool)
        {
            head.GetComponent<BoxCollider>().enabled = true;
            jinbi.GetComponent<BoxCollider>().enabled = true;
            zuanshi.GetComponent<BoxCollider>().enabled = true;
            caidan.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            head.GetComponent<BoxCollider>().enabled = false;
            jinbi.GetComponent<BoxCollider>().enabled = false;
            zuanshi.GetComponent<BoxCollider>().enabled = false;
            caidan.GetComponent<BoxCollider>().enabled = false;

        }
    }

}
