/*
 * Opens and closes a pop-up by playing the "UI_Tanchu_New" clip on its last child not named
 * "jiaceng". Opening plays forward at double speed; closing plays backward from 0.2 s. state is 0
 * when idle, 1 when open and 2 when closing; while closing, Update hides the panel once the clip
 * time reaches 0 or if there is no enabled Animation. The "ChaoZhuoTS(Clone)" pop-up sets
 * PlayManagement.isZhuanTing for its lifetime, and on close destroys itself and the atlas clones
 * named by AtlasTest.wanfa1–3.
 */
using UnityEngine;

public class SetAnimation : MonoBehaviour {

    GameObject obj;
    public string clickObjName;
    Animation an;
    int state = 0 ;//空闲0  打开1  关闭2

    void Start()
    {
        // The help pop-up is instantiated, so Start already sees it named "(Clone)".
        if (gameObject.name == "ChaoZhuoTS(Clone)")
        {
            PlayManagement.isZhuanTing = true;
        }
    }
    void OnDestroy()
    {
        PlayManagement.isZhuanTing = false;
    }
	void Update () 
    {
        if (state == 2)
        {
            if(an != null)
            {
                if(an["UI_Tanchu_New"].time == 0)
                {
                    if(gameObject.name == "ChaoZhuoTS(Clone)")
                    {
                        Destroy(GameObject.Find(AtlasTest.wanfa1 + "(Clone)"));
                        Destroy(GameObject.Find(AtlasTest.wanfa2 + "(Clone)"));
                        Destroy(GameObject.Find(AtlasTest.wanfa3 + "(Clone)"));
                        Destroy(gameObject);
                    }
                    gameObject.SetActive(false);
                }
            }
            if (an == null || !an.enabled)
            {
                if (gameObject.name == "ChaoZhuoTS(Clone)")
                {
                    Destroy(gameObject);
                    Resources.UnloadUnusedAssets();
                }
                gameObject.SetActive(false);
            }
        }
	}

    public void SetTrue()
    {
        // Nothing opens while an object named "ZhanQIanTS" exists.
        if(GameObject.Find("ZhanQIanTS")!=null)
        {
            return;
        }
        gameObject.SetActive(true);

        FindObj();

		//播放音效
        if (state != 1)
        {
            try
            {
                if (an.transform.name == "shengli")
                {
                    PlaySoundEffect.PlaySoundAction(23, false, 1);
                }
                else if (an.transform.name == "shibai")
                {
                    PlaySoundEffect.PlaySoundAction(10, false, 1);
                }
                else
                {
                    PlaySoundEffect.PlaySoundAction(2, false, 1);
                }
            }
            catch { }
        }

        if(an!=null)
        an["UI_Tanchu_New"].speed=2;

        state = 1;
    }
    public void Setfalse()
    {
        if(an != null)
        {
            // Starting at 0.2 s with speed -1 runs the clip back to time 0, which Update waits
            // for.
            an["UI_Tanchu_New"].time = 0.2f;
            an["UI_Tanchu_New"].speed = -1f;
            an.Play();
        }

        state = 2;
    }
    void FindObj()
    {
        string s = gameObject.name;
        string[] ss = s.Split('_');
        // The last qualifying child wins: with children "jiaceng", "bg", "win", obj is "win".
        for(int i = 0;i<transform.childCount;i++)
        {
            Transform t = transform.GetChild(i);
            if (t.gameObject.name.ToString() != "jiaceng")
                obj = t.gameObject;
        }
        an = obj.GetComponent<Animation>();

    }
}
