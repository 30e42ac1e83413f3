/*
 * Wires the daily-login reward and monthly-card buttons under GameAdjust, shows the monthly-card
 * badge, and runs the login-reward round trip. A click sends SignIn and one second later requests
 * task data; the public ReceiveDengluJiangli then grants the reward and refreshes the panel.
 * User's static fields carry the state between these steps.
 */
using UnityEngine;

public class ButtonEvent_All : MonoBehaviour {

    private int i;
    GetDataInterface net;
    /// <summary>
    /// Assigning onClick replaces any handler already set on these buttons through UIEventListener.
    /// </summary>
    void Awake()
    {
        //面板上面的登陆奖励按钮
        UIEventListener.Get(GameObject.Find("GameAdjust").transform.FindChild("huoDong/button/Button4/leirong/DengLuJiangLi/Lingqu_Button_Use").gameObject).onClick = DengLuJiangli;

        //输入昵称面板中的确定按钮
        UIEventListener.Get(GameObject.Find("GameAdjust").transform.FindChild("DengLu/Panel_MingZi_New/QueDing").gameObject).onClick = ZhuCheMingZi;

        //月卡领取按钮
        UIEventListener.Get(GameObject.Find("GameAdjust").transform.FindChild("ZhuJieMian/Panel_Yuekajiangli_new/yuekajiangli/Lingqu_Button_Use").gameObject).onClick = Yuekajiangli;
    
    }

    // Use this for initialization
    void Start()
    {
        // Only values 0 and 1 pick a badge sprite; any other value leaves the sprite unchanged.
        if (User.isMonthlyUser == 0)
        {
            GameObject.Find("Touxiang_Use").transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "yueka02";
        }

        if (User.isMonthlyUser == 1)
        {
            GameObject.Find("Touxiang_Use").transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "yueka01";
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //登陆奖励事件
    void DengLuJiangli(GameObject obj)
    {
        // isSignIn 0 means there is nothing to claim; ReceiveDengluJiangli sets it to 0, so repeat
        // clicks after a claim do nothing.
        if (User.isSignIn == 0)
            return;

        GetDataInterface net = (GetDataInterface)FindObjectOfType(typeof(GetDataInterface));

        net.SignIn(User.id);
         // The task request waits one second after SignIn instead of running at once.
         Invoke("SendGetServerTask", 1);
    }

    void SendGetServerTask()
    {
        //登陆奖励的教学事件发生
        if (JiaoXue.randOpenNumber == 7)
        {

            JiaoXue.GetUserJiaoXueStep();

            //调取这个脚本后判断跳转到下一关教学
            JiaoXue.jx.CheckJiemianJiaoXue();

        }

        GetDataInterface net = (GetDataInterface)FindObjectOfType(typeof(GetDataInterface));

        net.Task(User.id, -2, PlayManagement.gameRank);
    }

    //当服务器返回数据，这里接收
    public void ReceiveDengluJiangli()
    {
        User.isSignIn = 0;
        // The reward is granted for signInNumber before it is incremented, then the panel is
        // redrawn with the new count; e.g. 3 grants day 3 and shows 4.
        GameObject.Find("GameAdjust").transform.FindChild("huoDong/button/Button4/leirong/DengLuJiangLi").GetComponent<Denglujiangli>().GetDengLuJiangLi(User.signInNumber, 0);

        //签到奖励领取
        User.signInNumber++;//第几天签到

        GameObject.Find("GameAdjust").transform.FindChild("huoDong/button/Button4/leirong/DengLuJiangLi").GetComponent<Denglujiangli>().SetDenglujiangli(User.signInNumber,User.isSignIn);
        GameObject.Find("GameAdjust").transform.FindChild("huoDong/button/Button4/leirong/DengLuJiangLi").GetComponent<Denglujiangli>().SetLqButtonState(1);
    }

    /// <summary>
    /// 确定昵称
    /// </summary>
    void ZhuCheMingZi(GameObject obj)
    {
    }

    /// <summary>
    /// 月卡奖励领取
    /// </summary>
    void Yuekajiangli(GameObject obj)
    {
        // A request is sent only for a monthly user whose reward is still untaken; the panel
        // closes in every case.
        if (User.isMonthlyUser == 1 && User.isTakeRewardMU == 1)
        {
            GameObject.Find("Camera").GetComponent<GetDataInterface>().MonthlyUser(User.id);
        }
        SetYueKaFalse();
    }

    /// <summary>
    /// 设置每日登陆界面显示
    /// </summary>
    void SetDengLuTrue()
    {
        GameObject.Find("ZhuJieMian").transform.FindChild("Panel_Denglujiangli_new").GetComponent<SetAnimation>().SetTrue();
    }

    /// <summary>
    /// 设置每日登陆界面不显示
    /// </summary>
    void SetDengLuFalse()
    {
        GameObject.Find("ZhuJieMian").transform.FindChild("Panel_Denglujiangli_new").GetComponent<SetAnimation>().Setfalse();
    }


    /// <summary>
    /// 设置月卡显示
    /// </summary>
    void SetYueKaTrue()
    {
        GameObject.Find("ZhuJieMian").transform.FindChild("Panel_Yuekajiangli_new").GetComponent<SetAnimation>().SetTrue();
    }

    /// <summary>
    /// 设置月卡不显示
    /// </summary>
    void SetYueKaFalse()
    {
        GameObject.Find("ZhuJieMian").transform.FindChild("Panel_Yuekajiangli_new").GetComponent<SetAnimation>().Setfalse();
    }

}
