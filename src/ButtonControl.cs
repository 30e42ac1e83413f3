/*
 * Drives one level button that has an unlocked child "jihuo" holding three star children, and a
 * locked child "weijihuo". Callers open the level, set its earned stars or play the pass effect.
 * When the jihuo animation finishes, the button's GameObject name is read as the level number and
 * handed to ZhuJieMian.RankDataHuan.
 */
using UnityEngine;

public class ButtonControl : MonoBehaviour {

	// Use this for initialization
	void Start () {

        UIPlayAnimation uipa = transform.FindChild("jihuo").GetComponent<UIPlayAnimation>();
        // Subscribing in Start makes OnFinished run each time the jihuo UIPlayAnimation finishes.
        EventDelegate.Add(uipa.onFinished,OnFinished);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    //动画完成后发送事件
    void OnFinished()
    {
        try
        {
            // A name that is not an integer throws here, and the catch ignores it, so no level
            // data is switched.
            int gk = int.Parse(this.gameObject.name);

            //动画播放完成会执行这个函数
            ZhuJieMian.RankDataHuan(gk);

        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// 设置内容
    /// </summary>
    public void SetGKlevel(int level)
    {
        transform.FindChild("jihuo").gameObject.SetActive(true);
        transform.FindChild("weijihuo").gameObject.SetActive(false);

        gameObject.transform.FindChild("jihuo").FindChild("tx5.6").gameObject.SetActive(false);

        gameObject.transform.FindChild("jihuo").FindChild("xingxing1").gameObject.SetActive(true);
        gameObject.transform.FindChild("jihuo").FindChild("xingxing2").gameObject.SetActive(true);
        gameObject.transform.FindChild("jihuo").FindChild("xingxing3").gameObject.SetActive(true);

        // All stars are shown first, then level 0 hides them all; a negative level leaves all
        // three shown with their current sprites.
        if (level == 0)
        {
            gameObject.transform.FindChild("jihuo").FindChild("xingxing1").gameObject.SetActive(false);
            gameObject.transform.FindChild("jihuo").FindChild("xingxing2").gameObject.SetActive(false);
            gameObject.transform.FindChild("jihuo").FindChild("xingxing3").gameObject.SetActive(false);
        }


        // Each star at a position up to level gets sprite xing03; e.g. level 2 changes stars 1 and
        // 2 and leaves star 3's sprite as it was.
        if (level > 0)
        {
            gameObject.transform.FindChild("jihuo").FindChild("xingxing1").GetComponent<UISprite>().spriteName = "xing03";
        }
        if (level > 1)
        {
            gameObject.transform.FindChild("jihuo").FindChild("xingxing2").GetComponent<UISprite>().spriteName = "xing03";
        }
        if (level > 2)
        {

            gameObject.transform.FindChild("jihuo").FindChild("xingxing3").GetComponent<UISprite>().spriteName = "xing03";
        }
    }

    //打开关卡
    public void OpenGK()
    {
        transform.FindChild("jihuo").gameObject.SetActive(true);
        transform.FindChild("weijihuo").gameObject.SetActive(false);
    }

    /// <summary>
    /// 播放通关动画
    /// </summary>
    public void PassGK(int level)
    {

        //先关闭光圈的动画
        gameObject.transform.FindChild("jihuo").FindChild("tx5.6").gameObject.SetActive(false);
        transform.FindChild("jihuo").gameObject.SetActive(true);
        transform.FindChild("weijihuo").gameObject.SetActive(false);
        gameObject.transform.FindChild("jihuo").FindChild("xingxing1").gameObject.SetActive(true);
        gameObject.transform.FindChild("jihuo").FindChild("xingxing2").gameObject.SetActive(true);
        gameObject.transform.FindChild("jihuo").FindChild("xingxing3").gameObject.SetActive(true);
        // Here earned stars are marked by activating a same-named child inside each star instead
        // of swapping sprites; e.g. level 3 turns on all three.
        if (level > 0)
        {
            gameObject.transform.FindChild("jihuo").FindChild("xingxing1").FindChild("xingxing1").gameObject.SetActive(true);
        }
        if (level > 1)
        {
            gameObject.transform.FindChild("jihuo").FindChild("xingxing2").FindChild("xingxing2").gameObject.SetActive(true);
        }
        if (level > 2)
        {

            gameObject.transform.FindChild("jihuo").FindChild("xingxing3").FindChild("xingxing3").gameObject.SetActive(true);
        }
    }

    public void ChangeScript()
    { }

    
}
