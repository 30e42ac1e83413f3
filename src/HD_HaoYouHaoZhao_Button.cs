/*
 * Handles clicks for the friend panel's buttons by switching on the clicked object's name. Buttons
 * bx1 to bx3 take ids from the parent HD_HaoYouHaoZhao_Friend. They either send a claim through
 * set35 or show a tip through ButtonAll's button7. bx4 sends set43. The other buttons toggle
 * sibling panels, start a share, raise a delete confirmation, or submit a seven-digit id through
 * set38.
 */
using UnityEngine;
using System.Collections.Generic;

public class HD_HaoYouHaoZhao_Button : MonoBehaviour {
    /// <summary>
    /// Looked up in Start and again in OnClick if still null, so an early click still finds it.
    /// </summary>
    ButtonAll ba;
    /// <summary>
    /// Test ids, no longer read: GetHaoZhaoJlId takes the friend row's ids.
    /// </summary>
    int[] jlId = new int[] { 21, 22, 23 }; // 测试用id号

	void Start () {
        ba = GameObject.Find("GameAdjust").transform.FindChild("huoDong/button").GetComponent<ButtonAll>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    static Dictionary<string, int> bz;

    void OnClick()
    {

        if (ba == null)
        {
            ba = GameObject.Find("GameAdjust").transform.FindChild("huoDong/button").GetComponent<ButtonAll>();
        }

        string ButtonName = this.gameObject.name;
        switch (ButtonName)
        {
            case "bx1":
            case "bx2":
            case "bx3":
                string mySprite = GetComponent<UISprite>().spriteName;
                // Only plain box sprites pass: the name must begin with "baoxiang" and be at most
                // nine characters long. For example, "baoxiang2" passes but "baoxianghui" does
                // not.
                if ((mySprite).Substring(0, 8) == "baoxiang" && mySprite.Length<=9)
                {   // 当为宝箱的时候可以打开领取
                    int JlId = transform.parent.GetComponent<HD_HaoYouHaoZhao_Friend>().GetJlId(this.gameObject);
                    string fdId = transform.parent.GetComponent<HD_HaoYouHaoZhao_Friend>().fdId;//fd为friend
                    huoDongOnClick.net.set35(User.id,JlId, int.Parse(transform.parent.GetComponent<HD_HaoYouHaoZhao_Friend>().fdId));
                    // The clicked box is stored in the static HuoDongIndex.clickBX.
                    HuoDongIndex.clickBX = this.gameObject;
                }
                // Names beginning with "baoxianghui" show the tip instead; the length test keeps
                // Substring within range.
                if ((mySprite.Length) >= 11 && mySprite.Substring(0, 11) == "baoxianghui")
                {   // 当为带字的宝箱时，显示提示
                    int jlId = GetHaoZhaoJlId();
                    ba.button7.SetTipShow(true, this.gameObject, jlId.ToString(),User.boxAll);
                }
                break;
            case "bx4":
                huoDongOnClick.net.set43(User.id, int.Parse(this.gameObject.transform.parent.GetComponent<HD_HaoYouHaoZhao_Friend>().fdId));
                HuoDongIndex.clickBX = this.gameObject;
                break;
            case "shanchu": // 删除好友 
                // The confirmation is raised only while clickBX is empty, and this button is then
                // stored there.
                if (HuoDongIndex.clickBX==null)
                {
                    HuoDongIndex.clickBX = this.gameObject;
                   huoDongOnClick.net.SetErr905("501", "删除好友将无法获得其奖励，并且以后无法再次号召该好友，确认删除？");
                }
                break;
            case "HaoZhaoHaoYou":
                StartUmeng.umeng.FenXiang(2);
                break;
            case "HaoYouYingZhao":
                this.transform.parent.FindChild("ShuRuID").gameObject.SetActive(true);
                break;
            case "GuiZhe":
                this.transform.parent.FindChild("HuoDongGuiZhePanel").gameObject.SetActive(true);
                break;
            case "QueDing":
                this.transform.parent.gameObject.SetActive(false);
                break;
            case "fanhui":
                this.transform.parent.gameObject.SetActive(false);
                break;
            case "tijiao":
                string YaoQingMa = this.transform.parent.transform.FindChild("input").GetComponent<UIInput>().value;
                int yaoQingId;
                // Only a seven-character code that parses as an int is sent; "12345" or "12a4567"
                // raise error "500".
                if (YaoQingMa.Length == 7 && int.TryParse(YaoQingMa, out yaoQingId))
                { // 如果是7位的话进行提交
                    huoDongOnClick.net.set38(User.id,yaoQingId);
                }
                else
                {
                    huoDongOnClick.net.SetErr905("500", "好友ID错误，请确认后再次提交");
                }
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Maps the box button's name to the matching entry of the parent row's jlId array.
    /// </summary>
    int GetHaoZhaoJlId()
    {
        string button_Name = this.gameObject.name;
        // "bx2" gives "2", so index 1 of the row's ids.
        int BX_Num = int.Parse(button_Name.Substring(2)) - 1;
        return transform.parent.GetComponent<HD_HaoYouHaoZhao_Friend>().jlId[BX_Num];
    }

    
}
