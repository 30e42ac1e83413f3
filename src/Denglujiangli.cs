/*
 * Builds the daily sign-in reward panel and plays the claim animation. Start reads the shared User
 * sign-in count and flag, marks earlier days of the current week, fills the seven slots
 * "1_day_Use" to "7_day_Use" with icons and amounts from one seven-reward page of
 * User.signIntoReward, and sets the claim button. GetDengLuJiangLi must run after that setup. It
 * reads the slot's icon name to choose the flying effect and stores the slot in startObj and
 * claimedSlotName. A second later DelaySetLingQu shows that slot's claimed mark.
 */
using UnityEngine;
using System.Collections.Generic;

public class Denglujiangli : MonoBehaviour
{
    private GameObject startObj;
    private string claimedSlotName;
    // Use this for initialization

    void Start()
    {
        // A count of 0 is reported through the error dialog, but setup still continues with it.
        if (User.signInNumber == 0)
        {
            
            GameObject.Find("Camera").GetComponent<GetDataInterface>().SetErr905("302", "服务器传来的是签到第0天");
        }
        //通过当前天签到次数，设置奖励界面
        SetDenglujiangli(User.signInNumber, User.isSignIn);
        updateSceneDay(User.signInNumber);
        // Flag 1 gives state 2 (yellow, clickable); any other value gives state 1 (grey, collider
        // off).
        if (User.isSignIn == 1)
        {
            SetLqButtonState(2);
        }
        else
        {
            SetLqButtonState(1);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 弹飘动奖励图片
    /// </summary>
    /// <param name="a2"></param>
    public void GetDengLuJiangLi(int day, int a2)
    {
        // Maps the running count onto a weekday slot 1..7: day 15 gives 1, while day 14 gives 0
        // and then 7.
        day = day % 7;
        if (day == 0)
        {
            day = 7;
        }
        string slotName = day + "_day_Use";
     
        GameObject.Find(slotName).transform.FindChild("tx3.3").gameObject.SetActive(false);
        // startObj must be set before the Fly helpers run, because they copy the atlas and sprite
        // from its "Sprite1" and parent the new objects under it.
        startObj = transform.FindChild("Jiangli_ALl_Use").FindChild(slotName).gameObject;
        string spriteName = startObj.transform.FindChild("Sprite1").GetComponent<UISprite>().spriteName;
		if("ji32"==spriteName)//金币
		{
			List<GameObject> gas=new List<GameObject>();
			// Coin and diamond icons spawn a burst of copies whose delays step by 0.1 s from 0, so
			// FlyType reveals them one after another. All copies are built first and then
			// activated together.
			for(float i=0;i<0.9;i+=0.1f)
			{
				gas.Add(Flyjinbi(i));
			}
			for(int i=0;i<gas.Count;i++)
			{
				gas[i].SetActive(true);
			}	
		}
		if("ji31"==spriteName)//钻石
		{
			List<GameObject> gas=new List<GameObject>();
			for(float i=0;i<0.9;i+=0.1f){
				gas.Add(Flyzuanshi(i));
			}
			for(int i=0;i<gas.Count;i++)
			{
				gas[i].SetActive(true);
			}
		}
		// Any other icon is treated as an item and spawns a single copy.
		if(spriteName !="ji32"&&spriteName!="ji31")//道具
		{
			Flyjineng();
		}

        // The slot name is kept for DelaySetLingQu, which marks the slot taken a second later.
        claimedSlotName = slotName;
        // Invoke looks the method up by name, so renaming DelaySetLingQu breaks this without an
        // error. A second claim within the second overwrites claimedSlotName, and both pending
        // calls then mark the later slot.
        Invoke("DelaySetLingQu", 1f);
    }

    /// <summary>
    /// 延时设置 “已领取”
    /// </summary>
    private void DelaySetLingQu()
    {
        try
        {
            // Depth 101 draws the claimed mark above the amount label that SetNum adds at depth
            // 99. If the slot is not found, the exception is swallowed and nothing is marked.
            GameObject.Find(claimedSlotName).transform.FindChild("Sprite2").gameObject.SetActive(true);
            GameObject.Find(claimedSlotName).transform.FindChild("Sprite2").GetComponent<UISprite>().depth = 101;
        }
        catch
        {
        }
    }

    /// <summary>
    /// 设置今天签到次数，显示对应奖励界面
    /// </summary>
    /// <param name="day"></param>
    /// <param name="isSignIn"></param>
    public void SetDenglujiangli(int day, int isSignIn)
    {
        day = day % 7;
        if (day == 0)
        {
            day = 7;
        }
        // Slots before today's slot get the "kelingqu" sprite. With day 9 (slot 2) only slot 1
        // changes; with day 14 (slot 7) slots 1 to 6 change.
        for (int i = 1; i < day; i++)
        {
            string it = i + "_day_Use";
            GameObject.Find(it).GetComponent<UISprite>().spriteName = "kelingqu";
        }

    }

    public void updateSceneDay(int dayCount)
    {
        // A count of 56, or of any multiple of it, reads page 7, which is rewards 49 to 55. A count
        // of 0 gives -1 and a negative index.
        if (dayCount > 56)
            dayCount = (dayCount - 1) % 56 + 1;
        --dayCount;
        // Example: a count of 10 becomes 9, which is page 1, so the slots show rewards 7 to 13. A
        // count of 60 wraps to 4, then 3, which is page 0.
        int page = Mathf.FloorToInt(dayCount / 7);
        int indexb = dayCount % 7;
        for (int i = 0; i < 7; ++i)
        {
            string slotName = (i + 1) + "_day_Use";
            // The icon name is "ji" plus the reward's item id, which GetDengLuJiangLi later
            // matches against "ji32" and "ji31".
            GameObject.Find(slotName).transform.FindChild("Sprite1").GetComponent<UISprite>().spriteName =
                "ji" + User.signIntoReward[i + page * 7].itemid;
            SetNum(GameObject.Find(slotName), User.signIntoReward[i + page * 7].number.ToString());
        }
    }

    /// <summary>
    ///设置显示的数量
    /// </summary>
    private void SetNum(GameObject obj, string num)
    {
        // Each call adds a new label under the slot; this method does not remove labels from
        // earlier calls.
        GameObject temp = Instantiate(Resources.Load("UI_prefab1/template/Label")) as GameObject;
        temp.GetComponent<UILabel>().text = num;
        temp.GetComponent<UILabel>().fontSize = 40;
        temp.transform.parent = obj.transform;
        temp.GetComponent<UILabel>().pivot = UIWidget.Pivot.BottomRight;
        // With a bottom-right pivot, this point is where the label's lower-right corner sits
        // inside the slot.
        temp.transform.localPosition = new Vector3(79, -45, 0);
        temp.transform.localScale = Vector3.one;
        temp.GetComponent<UILabel>().depth = 99;
        temp.name = "xxxx";
    }

    /// <summary>
    /// 生成飘动图片，类型是金币类
    /// </summary>
    private GameObject Flyjinbi(float delayTime)
    {
        GameObject temp = Instantiate(Resources.Load("UI_prefab1/DengluJiangli/jiangli")) as GameObject;
        // The copied atlas and sprite make the copy look like the slot's icon, and FlyType reads
        // that sprite name to pick where the copy flies.
        temp.layer = 11;
        temp.GetComponent<UISprite>().atlas = startObj.transform.FindChild("Sprite1").GetComponent<UISprite>().atlas;
        temp.GetComponent<UISprite>().spriteName = startObj.transform.FindChild("Sprite1").GetComponent<UISprite>().spriteName;
        temp.transform.parent = startObj.transform;
        temp.transform.localScale = Vector3.one;
        temp.transform.localPosition = Vector3.one;
        // FlyType keeps the copy invisible until this delay has counted down.
        temp.GetComponent<FlyType>().delayTime = delayTime;
        return temp;
    }

    /// <summary>
    /// Built the same way as Flyjinbi; the sprite name copied from the slot decides the target in
    /// FlyType.
    /// </summary>
    private GameObject Flyzuanshi(float delayTime)
    {
        GameObject temp = Instantiate(Resources.Load("UI_prefab1/DengluJiangli/jiangli")) as GameObject;
        temp.layer = 11;
        temp.GetComponent<UISprite>().atlas = startObj.transform.FindChild("Sprite1").GetComponent<UISprite>().atlas;
        temp.GetComponent<UISprite>().spriteName = startObj.transform.FindChild("Sprite1").GetComponent<UISprite>().spriteName;
        temp.transform.parent = startObj.transform;
        temp.transform.localScale = Vector3.one;
        temp.transform.localPosition = Vector3.one;
        temp.GetComponent<FlyType>().delayTime = delayTime;
        return temp;
    }

    /// <summary>
    /// 生产飘动图片，类型为道具类
    /// </summary>
    private void Flyjineng()
    {
        GameObject temp = Instantiate(Resources.Load("UI_prefab1/DengluJiangli/jiangli")) as GameObject;
        temp.layer = 11;
        temp.GetComponent<UISprite>().atlas = startObj.transform.FindChild("Sprite1").GetComponent<UISprite>().atlas;
        temp.GetComponent<UISprite>().spriteName = startObj.transform.FindChild("Sprite1").GetComponent<UISprite>().spriteName;
        temp.transform.parent = startObj.transform;
        // Twice the size of the coin and diamond copies. No delay is set, so FlyType does not hide
        // this copy first.
        temp.transform.localScale = new Vector3(2, 2, 1);
        temp.transform.localPosition = Vector3.one;
        temp.SetActive(true);
        GetDataInterface.ClearUnusedResource();
    }


    /// <summary>
    /// 设定领取按钮的状态
    /// </summary>
    /// <param name="num"></param>
    public void SetLqButtonState(int num)
    {
        GameObject LqButton = transform.FindChild("Lingqu_Button_Use").gameObject;
        // Values other than 1 and 2 leave the button unchanged.
        switch (num)
        {
            case 1:
                LqButton.GetComponent<UISprite>().spriteName = "anniu_hui";
                LqButton.GetComponent<BoxCollider>().enabled = false;
                break;
            case 2:

                LqButton.GetComponent<UISprite>().spriteName = "anniu_huang";
                LqButton.GetComponent<BoxCollider>().enabled = true;
                break;
        }
    }
}
