/*
 * Places the skill tip panel at SkillTip.rayObj, which callers set before calling SkillShow. It
 * shows objleft when that object is on the left half of the screen and objright otherwise, hiding
 * the other one.
 */
using UnityEngine;

public class SkillTip : MonoBehaviour
{
    public GameObject objleft;
    public GameObject objright;


    public GameObject SkillObj;
    public static GameObject rayObj;
    RaycastHit hit;

    // Use this for initialization
    void Start () {
       
        
    }
 


    // Update is called once per frame
    void Update () {

       
    }

    public void SkillShow()
    {
        SkillObj = GameObject.Find("RenWuXinXI").transform.FindChild("Panel_jinegshuoming_new").FindChild("jineng_TIpAll_Use").gameObject;
        // Screen x is compared with the integer half-width: on a 1280-wide screen, 639.9 counts as
        // left and 640 as right.
        if (Camera.main.WorldToScreenPoint(rayObj.transform.position).x < Screen.width / 2)
        {
            objleft.SetActive(true);
           
            SkillObj.transform.position = rayObj.transform.position;  
            objright.SetActive(false);
          
        }
        else
        {


            objright.SetActive(true);
      
            SkillObj.transform.position = rayObj.transform.position;  
            objleft.SetActive(false);
     
        }
    }
}
