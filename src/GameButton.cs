/*
 * Handles the in-game pause button and the buttons on the pause panel, and keeps the shared
 * PlayManagement.isZhuanTing flag in step with them. Pausing opens the panel cached in Start;
 * continuing or opening the rules clears the flag.
 */
using UnityEngine;


public class GameButton : MonoBehaviour {

    private GameObject zhanTingJieMian;
	// Use this for initialization
	void Start () {


        // Found through FindChild, which also finds the panel while it is inactive.
        zhanTingJieMian = GameObject.Find("GameAdjust").transform.FindChild("Panel_ZhanTingJieMian").gameObject;


    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnDestroy()
    {
        // Clears the pause flag when this button goes away, for example on a scene change, so a
        // later scene does not start paused.
        PlayManagement.isZhuanTing = false;
    }

    void OnClick()
    {

        
        if (this.gameObject.name == "zhanTing")
        {
            zhanTingJieMian.GetComponent<SetAnimation>().SetTrue();
            PlayManagement.isZhuanTing = true;
        }
        if (this.gameObject.name == "jixuyouxi")
        {
            PlayManagement.isZhuanTing = false;
            
        }

        if (this.gameObject.name == "wanfajieshao")
        {
            PlayManagement.isZhuanTing = false;
            
        }




    }

}
