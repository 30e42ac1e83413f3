/*
 * Shows a reward panel. SetFenXiang writes the two counts as "*n" labels and puts the claim button
 * into one of three looks. FindLQButton looks up the child widgets lazily. It runs in Start and
 * again at the top of SetFenXiang, so a call made before Start still finds them. Pressing A
 * applies 8, 9 and state 1.
 */
using UnityEngine;

public class HD_FenXiang_Main : MonoBehaviour {

    UILabel jbLabel, zsLabel, button_Wz;
    UISprite button_Di,button_Mb;
	// Use this for initialization
    public HD_FenXiang_Main() { }
	void Start () {
        FindLQButton();
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.A))
        {
            SetFenXiang(8, 9,1);
        }
	}

    /// <summary>
    /// bt 1 disables the collider and uses "anniu_hui". bt 2 enables it with "anniu_huang". bt 3
    /// disables it with "anniu_huang" and shows mb. Any other value updates only the counts.
    /// </summary>
    public void SetFenXiang(int jbNum, int zsNum, int bt)
    {
        FindLQButton();
        jbLabel.text = "*" + jbNum.ToString();
        zsLabel.text = "*" + zsNum.ToString();
        switch (bt)
        {
            case 1:
                ButtonState1();
                break;
            case 2:
                ButtonState2();
                break;
            case 3:
                ButtonState3();
                break;
            default:
                break;
        }
    }

    void ButtonState1()
    {
        // The collider is on the di sprite's parent, LingQuJiangLi, so disabling it stops clicks.
        button_Di.transform.parent.GetComponent<BoxCollider>().enabled = false;
        button_Di.spriteName = "anniu_hui";
        button_Mb.enabled = false;
        button_Wz.text = "不可领取";
    }
    void ButtonState2()
    {
        button_Di.transform.parent.GetComponent<BoxCollider>().enabled = true;
        button_Di.spriteName = "anniu_huang";
        button_Mb.enabled = false;
        button_Wz.text = "领取奖励";
    }
    void ButtonState3()
    {
        button_Di.transform.parent.GetComponent<BoxCollider>().enabled = false;
        button_Di.spriteName = "anniu_huang";
        button_Mb.enabled = true;
        button_Wz.text = "已领取";
    }
    void FindLQButton()
    {
        // jbLabel alone marks whether all five lookups, which are done together, have run.
        if (jbLabel==null)
        {
            jbLabel = this.transform.FindChild("jinbi/Label").GetComponent<UILabel>();
            zsLabel = this.transform.FindChild("zuanshi/Label").GetComponent<UILabel>();

            button_Wz = this.transform.FindChild("LingQuJiangLi/wz").GetComponent<UILabel>();
            button_Di = this.transform.FindChild("LingQuJiangLi/di").GetComponent<UISprite>();
            button_Mb = this.transform.FindChild("LingQuJiangLi/mb").GetComponent<UISprite>();
        }
    }
}
