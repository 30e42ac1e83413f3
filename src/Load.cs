/*
 * Runs the loading screen. Start keeps the screen awake, caches the camera, the progress bar and
 * GetDataInterface, restores saved user and version data from PlayerPrefs, and initializes
 * billing. Update advances the bar by 0.01 per frame while isLoad is true and treats the whole
 * percentage as a script: at set percentages it calls a network or data-loading method. Most of
 * these set isLoad false, which freezes the bar until isLoad is true again. At 100 it loads the
 * opening video scene the first time and the main menu after that.
 */
using UnityEngine;
using System;

public class Load : MonoBehaviour {

	UISlider uibar;//进度条
	public GameObject ca;//相机
    public GetDataInterface netData;//网络连接物体
	bool testbb;
	public static int index;
	public static float index2;
    static int testL;
    /// <summary>
    /// Static and initially true, so the bar moves from the first frame; as a static it keeps its
    /// value across scene loads.
    /// </summary>
    public static bool isLoad = true;
	void Start () {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
		ca=GameObject.Find ("Camera");
		uibar=GameObject.Find ("jinDuTiao").GetComponent<UISlider>();
		netData=ca.GetComponent<GetDataInterface>();
		
		getData();

        int j = 0;
        string currentTime = DateTime.Now.ToString();
        string[] ab = currentTime.Split('/');
        string m = string.Empty;
        for(int i = 0; i < ab.Length; i++)
        {
            m += ab[i];
        }

        CmBillingAndroid.Instance.InitializeApp();
    }
    void OnGUI()
    {

    }


    /// <summary>
    /// Resets the bar to 0 and repeats the update check.
    /// </summary>
    void fasong() {
		uibar.value=0;
		netData.CheckUpdate(GetDataInterface.version,GetDataInterface.channel);
	}

	/// <summary>
	/// Example: a value of 0.30 gives percent 30, which calls Groove and stops the bar there. Cases
	/// that leave isLoad alone (32, 35, 50, 70) usually fire for one frame as the bar passes. Case
	/// 10 pauses only when User.id is 0.
	/// </summary>
	void Update () {

        if (isLoad)
        {
            uibar.value += 0.01f;
        }
        staticTest.staticGlobal++;
        int percent=(int)(uibar.value*100);
		if (isLoad) {
			switch (percent) {
                case 1:
                    {
                        isLoad = false;
                        netData.CheckUpdate(GetDataInterface.version, GetDataInterface.channel);
                    }
                    break;
                case 2:
                    break;
                case 5: {
                        isLoad = false;
                        netData.set29(-1, 0);
					}	break;
				case 10: {
                        // A zero id, which is what a missing saved id reads as, deletes all saved
                        // prefs and requests a new id.
                        if (User.id == 0)
                        {
                            PlayerPrefs.DeleteAll();
                            isLoad = false;
                            netData.GetID();

                        }
                    }
					break;
				case 20: {
                        isLoad = false;
                        netData.log(User.id,User.password,User.username,User.loginType,User.deleteId);

                    } break;
				case 30: {
                        isLoad = false;
                        netData.Groove(User.id);
                   
                    } break;
                case 32:
                    {
                        ca.GetComponent<GameData>().GetRankData(GameData.qiandaoXML, GameData.qiandaoNode);
                        ca.GetComponent<GameData>().GetRankData(GameData.priceXML, GameData.priceNode);
                        ca.GetComponent<GameData>().GetRankData(GameData.jiaoxueXML, GameData.jiaoxueNode);
                        netData.Task(User.id, -2, PlayManagement.gameRank);
                    }
                    break;
                case 35:
                    ca.GetComponent<GameData>().GetRankData(GameData.DaoJuXML, GameData.daoJuNode);                  
                    break;
				case 50: {

                        netData.GetAccumulation(User.id);
						
					} break;
				case 60: {
                        isLoad=false;
						netData.set37(User.id);
                        
                    } break;
				case 70: {
                        netData.set28(User.id);
						
					} break;
				case 99:
                    {
                        isLoad = false;
                        netData.set25(User.id);
                        
                    }
					break;
				case 100:
                    {
                        // GetInt returns 0 when the key is absent, so only the first completed
                        // load goes to "KaiChangShiPin".
                        int kaiChang = PlayerPrefs.GetInt("kaiChang");//开场视频只播放一次
                        if (kaiChang == 0)
                        {
                            PlayerPrefs.SetInt("kaiChang", 1);
                            Application.LoadLevel("KaiChangShiPin");
                        }
                        else
                        {
                            Application.LoadLevel("UI_ZhuJieMian");

                        }
                    }
				break;
			}
		}

	}

    void fa() {
		index++;
		netData.Gift(User.id,index,50000000,5);
    }
   
    /// <summary>
    /// Missing int keys read as 0, so a fresh install starts with User.id 0, which takes the new-id
    /// branch at 10 percent.
    /// </summary>
    void getData() {
		GetDataInterface.version = PlayerPrefs.GetInt ("version");
		GetDataInterface.channel = PlayerPrefs.GetInt ("channel");
		User.id = PlayerPrefs.GetInt ("User.id");
		User.password = PlayerPrefs.GetString ("User.password");
		User.money = PlayerPrefs.GetInt ("User.money");
		User.diamond = PlayerPrefs.GetInt ("User.diamond");
		User.username = PlayerPrefs.GetString ("User.username");
		User.loginType = PlayerPrefs.GetInt ("User.loginType");
    }

	void testl(int inde){
	}
    public void ScaleMesh()
    {
        TestLoom.RunAsync(()=>
        {
            TestLoom.QueueOnMainThread(() => 
            {
                return;
            });
            return;
        });
    }

}
