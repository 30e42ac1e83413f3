/*
 * Handles the Android back key for each scene. On the main menu two presses are needed before the
 * exit dialog. The store returns to the last remembered scene, the game scene opens its pause
 * panel, and the other listed scenes go to the main menu. Scenes not listed ignore the key.
 */
using UnityEngine;
using System.Collections.Generic;

public class Back : MonoBehaviour {
	
	private int backPresses;
	private GetDataInterface gf;//获取后台数据借口脚本
	/// <summary>
	/// Static, so it survives scene loads. It stays null until UI_RenWuXInXi or UI_ZhuJieMian has
	/// started, or until the main menu has handled a back press.
	/// </summary>
	private static string OldScene;
	private static Dictionary<string,int> bq;
	// Use this for initialization
	void Start () {
		string a = Application.loadedLevelName;
		if(a=="UI_RenWuXInXi" || a=="UI_ZhuJieMian")
			OldScene = a;
		gf = GameObject.Find("Camera").GetComponent<GetDataInterface>();
 
	} 
	
	// Update is called once per frame 
        //安卓设备上的返回按键
	void Update () {

        // Other platforms ignore Escape here.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                switch (Application.loadedLevelName)
                {
                    case "UI_ZhuJieMian":
                        {
                            OldScene = Application.loadedLevelName;
                            // The first press only arms the counter; the second calls ExitWithUI
                            // and resets it to 0.
                            if (backPresses < 1)
                            {
                                backPresses++;
                            }
                            else
                            {
                                CmBillingAndroid.Instance.ExitWithUI();
                                backPresses = 0;
                            }
                        } break;
                    case "UI_RenWuXInXi":
                        {
                            GuoDu.SetScenes("UI_ZhuJieMian");
                        } break;
                    case "UI_ZhanqianZhunbei":
                        {
                            GuoDu.SetScenes("UI_ZhuJieMian");
                        } break;
                    case "UI_ShangCheng":
                        {
                            GuoDu.SetScenes(OldScene);
                        } break;
                    case "game":
						GameObject.Find("GameAdjust").transform.FindChild("Panel_ZhanTingJieMian").GetComponent<SetAnimation>().SetTrue();
                        break;
                    case "UI_BangZhu":
						GuoDu.SetScenes("UI_ZhuJieMian");
						 break;
                }
            }
        }
	}
}
