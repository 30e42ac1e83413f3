/*
 * Drives a monthly sign-in calendar. SetQinDao loads a state (status code, days signed, make-up
 * days left, reset time in milliseconds), then marks each signed day cell under "Table" and places
 * a marker on the latest one. It also sets both buttons and shows the reset time. LingQuQianDao
 * then advances one day at a time and updates the same counters. SetQinDao must run before
 * LingQuQianDao, because only it looks up the table.
 */
using UnityEngine;
using LitJson;
using System;

public class HD_QianDao_Main : MonoBehaviour 
{
    
    public int canSignDay=0;                // 补签天数
    public int signDayCurrent=0;            // 已签到
    /// <summary>
    /// Status code read by SetQianDaoAndBuQian: 2 enables the sign button, 1 and 3 disable it, and
    /// 3 also shows the signed label. Any other value leaves the button as it was.
    /// </summary>
    public int isSingn=0;                   // 是否签到

    private Transform tb;                   //表对象
    /// <summary>
    /// Marker instance created once by createHead and afterwards only moved between day cells.
    /// </summary>
    private Transform head;                 //头对象
    /// <summary>
    /// Both buttons are found by child name on first use and cached.
    /// </summary>
    private GameObject signButton;
    private GameObject bqButton;
    // Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Key A loads a fixed state: status 2, 23 days signed, 3 make-up days and a millisecond
        // reset stamp. Key B performs one sign-in.
        if (Input.GetKeyDown(KeyCode.A))
        {
            SetQinDao(2, 23, 3, "1370838759000");
        }
        if (Input.GetKeyDown(KeyCode.B))
        {
            LingQuQianDao();
        }
	}

    public void SetQinDao(int isSingnIn, int currentdays, int canSingnDays, string stopTime)
    {
        // Counts above 30 return before any state changes.
        if (currentdays > 30)
        {
            return;
        }

        if (tb==null)
        {
            tb=transform.FindChild("Table");
        }
        canSignDay = canSingnDays;
        signDayCurrent = currentdays;
        isSingn = isSingnIn;

        // Day cells are children named by their 1-based number. With currentdays 23, this loop
        // marks cells 1 to 23.
        for (int i = 0; i < signDayCurrent; i++)
        {
            int num = i+1;
            GameObject obj = tb.FindChild(num.ToString()).gameObject;
            
            // Days 5, 10, 20 and 28 are chest cells, shown opened. Every other day gets the lit
            // coin sprite.
            switch (num)
            {
                case 5:
                case 10:
                case 20:
                case 28:
                    bxState(obj, 1);
                    break;
                default:
                    jbState(obj, 1);
                    break;
            }
        }
        // With zero days signed, no marker is placed.
        if (signDayCurrent>0&&signDayCurrent<=30)
        {
            GameObject trueObj = tb.FindChild(signDayCurrent.ToString()).gameObject;
            if (head == null)
            {
                createHead(trueObj);
            }
            else
            {
                head.GetComponent<HD_QianDao_Head>().SetPositon(trueObj);
            }
        }
        SetQianDaoAndBuQian(canSignDay, isSingn);

        SetStopTime(stopTime);
    }
    /// <summary>
    /// Returns early only when no make-up days remain and the status is 1 or 3. Otherwise it marks
    /// the next day.
    /// </summary>
    public void LingQuQianDao()
    {        
        //可补签天数为0  且  已签到状态等于1或者3（已领取）不做任何操作
        if (canSignDay<1)
        {
            if (isSingn ==1 || isSingn ==3)
            {
                return;
            }
        }
        // The cell is found by the incremented count, so from 23 the marker moves to cell 24.
        signDayCurrent +=1;
        GameObject obj =tb.FindChild(signDayCurrent.ToString()).gameObject;
        if (head == null)
        {
            createHead(obj);
        }
        else
        {            
            head.GetComponent<HD_QianDao_Head>().SetPositon(obj);
        }

        switch (signDayCurrent)
        {
            case 5:
            case 10:
            case 20:
            case 28:
                // Chest days also get an effect prefab parented to that cell at unit scale and
                // zero offset.
                GameObject effect = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI_prefab1/HuoDong/baoxiang_Tx"));
                effect.transform.parent = transform.FindChild("Table").FindChild(signDayCurrent.ToString());
                effect.transform.localScale = Vector3.one;
                effect.transform.localPosition = Vector3.zero;
                bxState(obj, 1);
                break;
            default:
                jbState(obj, 1);
                break;
        }
        // Status 2 means today's sign-in is used, so it becomes 3. Any other status uses up a
        // make-up day instead: status 3 with 2 make-up days leaves 1.
        if (isSingn == 2)
        {
            isSingn = 3;
        }
        else
        {
            canSignDay -= 1;
        }
        SetQianDaoAndBuQian(canSignDay, isSingn);
    }

    //可补签天数和（签到、补签）状态修改
    private void SetQianDaoAndBuQian(int subDays, int sign)
    {
        transform.FindChild("tianshu").GetComponent<UILabel>().text = "当前可补签" + subDays + "天";
        switch (sign)
        {
            case 1:
                SetQdButtonState(1);
                break;
            case 2:
                SetQdButtonState(2);
                break;
            case 3:
                SetQdButtonState(3);
                break;
        }
        // The make-up button is enabled only when the status is 1 or 3 and at least one make-up
        // day remains. Every other combination disables it.
        if (sign > 0)
        {
            if (sign == 1 || sign == 3)
            {
                if (subDays > 0)
                {
                    SetBqButtonState(2);
                }
                else
                {
                    SetBqButtonState(1);
                }
            }
            else
            {
                SetBqButtonState(1);
            }
        }
        else
        {
            SetBqButtonState(1);
        }
    }
    
    //创建头
    private void createHead( GameObject obj)
    {
        // Once the marker exists, further calls do nothing.
        if (head==null)
        {
            head = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI_prefab1/HuoDong/HD_Qd"))).transform;
            head.parent = obj.transform;
            head.transform.localScale = Vector3.one;
            head.transform.localPosition = Vector3.zero;
        }
    }
    //表上：（背景颜色始终灰色）金币  0为不亮 1为亮
    private void jbState(GameObject obj,int stateNum)
    {
        if (stateNum ==0)
        {
            obj.GetComponent<UISprite>().spriteName = "jinbi11";
        }
        if (stateNum == 1)
        {
            obj.GetComponent<UISprite>().spriteName = "dian";
        }
    }
    //表上：宝箱开启或未开启
    private void bxState(GameObject obj,int stateNum)
    {
        string name =obj.GetComponent<UISprite>().spriteName;
        // The last character of the current sprite name is carried over as the suffix of the new
        // sprite name in both states.
        string num =name.Substring(name.Length-1,1);

        // State 0 makes the chest cell clickable again; state 1 disables its collider.
        if (stateNum == 0)
        {
            obj.GetComponent<UISprite>().spriteName = "baoxiang" + num;
            obj.GetComponent<BoxCollider>().enabled = true;
        }
        if (stateNum == 1)
        {
            obj.GetComponent<UISprite>().spriteName = "baoxiangkaiqi" +num;
            obj.GetComponent<BoxCollider>().enabled = false;
        }
    }
    //（签到）按钮的状态
    private void SetQdButtonState(int stateNum)
    {
        if (signButton == null)
        {
            signButton = transform.FindChild("qiandao").gameObject;
        }
        // Cases 1 and 3 both disable clicks and use anniu_hui. Case 3 also shows the mengban
        // overlay and the 已签到 text. Case 2 enables clicks with anniu_hong.
        switch (stateNum)
        {
            case 1:
                signButton.GetComponent<BoxCollider>().enabled = false;
                signButton.transform.FindChild("di").GetComponent<UISprite>().spriteName = "anniu_hui";
                signButton.transform.FindChild("mengban").gameObject.SetActive(false);
                signButton.transform.FindChild("Label").GetComponent<UILabel>().text = "签到";
                break;
            case 2:
                signButton.GetComponent<BoxCollider>().enabled = true;
                signButton.transform.FindChild("di").GetComponent<UISprite>().spriteName = "anniu_hong";
                signButton.transform.FindChild("mengban").gameObject.SetActive(false);
                signButton.transform.FindChild("Label").GetComponent<UILabel>().text = "签到";
                break;
            case 3:
                signButton.GetComponent<BoxCollider>().enabled = false;
                signButton.transform.FindChild("di").GetComponent<UISprite>().spriteName = "anniu_hui";
                signButton.transform.FindChild("mengban").gameObject.SetActive(true);
                signButton.transform.FindChild("Label").GetComponent<UILabel>().text = "已签到";
                break;
        }
    }
    //（补签）按钮的状态
    private void SetBqButtonState(int stateNum)
    {
        if (bqButton == null)
        {
            bqButton = transform.FindChild("buqian").gameObject;
        }
        // Cases 1 and 3 are identical; only case 2 enables the make-up button.
        switch (stateNum)
        {
            case 1:
                bqButton.GetComponent<BoxCollider>().enabled = false;
                bqButton.transform.FindChild("bj").GetComponent<UISprite>().spriteName = "anniu_hui";
                break;
            case 2:
                bqButton.GetComponent<BoxCollider>().enabled = true;
                bqButton.transform.FindChild("bj").GetComponent<UISprite>().spriteName = "anniu_huang";
                break;
            case 3:
                bqButton.GetComponent<BoxCollider>().enabled = false;
                bqButton.transform.FindChild("bj").GetComponent<UISprite>().spriteName = "anniu_hui";
                break;
        }
    }

    //截止时间
    public void SetStopTime(string  stampMs)
    {
        // Integer division drops the milliseconds, so 1370838759000 becomes 1370838759 seconds.
        long seconds=long.Parse(stampMs)/1000;        
        DateTime dt = StampToDateTime(seconds.ToString());

        string monthS = dt.Month.ToString();
        string dayS = dt.Day.ToString();
        string hourS = dt.Hour.ToString();
        
        string strTime = "签到信息于" + monthS +"月" + dayS+"日"+hourS+"点重置";
        transform.FindChild("Table/jieZhiShiJian").GetComponent<UILabel>().text = strTime;
    }
    //时间戳转化成C#时间
    private DateTime StampToDateTime(string timeStamp)
    {
        // The epoch base is converted to local time, so the month, day and hour shown are local.
        DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        // Appending seven zeros multiplies by 10,000,000, the number of 100-nanosecond ticks per
        // second, so 1370838759 becomes 13708387590000000 ticks.
        long lTime = long.Parse(timeStamp + "0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        return dateTimeStart.Add(toNow);
    }
}
