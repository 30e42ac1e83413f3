/*
 * Handles the nickname dialog. Several buttons share this script and its static fields. "QueDing"
 * submits the typed name and "SuiJi" asks the server for a random one. Every instance checks the
 * input each frame, weighting characters and rejecting listed punctuation. Server replies come
 * back through the static flag requestName, and SetDuiHuaKuang closes the dialog and shows the
 * name under the avatar.
 */
using UnityEngine;

public class MingZi : MonoBehaviour {

    // Use this for initialization
    public static UILabel Uname = null;  
    private GetDataInterface gd;
    public static GameObject objName;
    public static UILabel gameName;
    private static GameObject queDingButton;
    private UIInput inputName;
    private string oldName = " ";
    /// <summary>
    /// Set to 2 for a typed name and to 1 for a random request before each call to setGameName.
    /// </summary>
    public static int numState = 0;
    /// <summary>
    /// Set elsewhere when a name arrives; the next Update copies User.gameName into the label and
    /// clears the flag.
    /// </summary>
    public static bool requestName = false;
    public static bool requestName2 = false; 
    
    
    void Start () {
        inputName = GameObject.Find("GameAdjust").transform.FindChild("DengLu").FindChild("Panel_MingZi_New").transform.FindChild("Name").FindChild("Sprite").GetComponent<UIInput>();
        objName = GameObject.Find("GameAdjust").transform.FindChild("DengLu").FindChild("Panel_MingZi_New").gameObject;
		gd = GameObject.Find("Camera").GetComponent<GetDataInterface>();
		Uname = GameObject.Find("Panel_MingZi_New").transform.FindChild("Name").FindChild("Label").GetComponent<UILabel>();
        gameName = GameObject.Find("mingzi").GetComponent<UILabel>();
        if (this.gameObject.name == "QueDing")
        {
            // Only the "QueDing" instance stores itself, so SetActive has no button until that
            // object has started, and the resulting exception is swallowed.
            queDingButton = this.gameObject;
        }

    }
	
	// Update is called once per frame
	void Update () {
        if (requestName)
        {
            Uname.text = User.gameName.ToString();
            requestName = false;
        }
		GetInputInfo ();
	}

	private void  OnClick(){
		if (this.gameObject.name.ToString () == "QueDing") {	

                // This check counts characters, while GetInputInfo limits the weighted length to
                // 10. Texts longer than 12 are neither sent nor reported.
                if (Uname.text.Length < 3)
                {
                    GetDataInterface gt = FindObjectOfType(typeof(GetDataInterface)) as GetDataInterface;
                    if (gt != null)
                    {
                        gt.SetErr905("302", "昵称长度小于3");
                    }
                    return;
                }
                if (Uname.text.Length >= 3 && Uname.text.Length <= 12)
                {
                    numState = 2;
                    string temptxt = Uname.text.ToString();
                    temptxt = temptxt.Trim();
                    gd.setGameName(User.id, temptxt);

                    SetActive(false);
                }
		}
		if (this.gameObject.name.ToString () == "SuiJi") {	


            // requestName2 blocks further random requests for 2 s; the string "1" is what this
            // request sends.
            if (!requestName2)
            {
                numState = 1;
                gd.setGameName(User.id, "1");
                requestName2 = true;
                Invoke("resetre",2);
            }
		}
	}

    private void resetre()
    {
        requestName2 = false;
    }

    /// <summary>
    /// 名字按键是否能被响应
    /// </summary>
    /// <param name="isToActive"></param>
    public static void SetActive(bool isToActive)
    {
        try
        {
            queDingButton.GetComponent<BoxCollider>().enabled = isToActive;
        }
        catch
        {
        }
    }

    /// <summary>
    /// 设置头像下面那个框是否显示
    /// </summary>
    /// <param name="isToActive"></param>
    public static void SetDuiHuaKuang(bool isToActive,string name)
    {
        // Passing true does nothing. Passing false switches the avatar to its named state, hides
        // the dialog and writes the name.
        if (!isToActive)
        {
            try
            {
                gameName = GameObject.Find("mingzi").GetComponent<UILabel>();
                GameObject.Find("Touxiang_Use").transform.FindChild("TouXIang_NoName").gameObject.SetActive(false);
                GameObject.Find("Touxiang_Use").transform.FindChild("mingziBanckGround").gameObject.SetActive(true);
                GameObject.Find("Touxiang_Use").GetComponent<UISprite>().enabled = true;
                objName.SetActive(isToActive);
                gameName.text = name;
            }
            catch { }
        }
    }

    //获取玩家输入的昵称是否合法
    public void GetInputInfo()
    {

        // oldName starts as a single space, so the first check always runs, even for an empty
        // field.
        if (inputName.value.ToString()== oldName)
        {
            return;
        }


        string temp = inputName.value.ToString();
        int nameLength = inputTest(temp);
        // 100 is the special-character result. Because it is above 10, the branch below also
        // restores the last accepted text.
        if (nameLength == 100)
        {
            gd.SetErr905("302", "昵称含有特殊字符");
        }
        if (nameLength <= 10)
        {
            Uname.text = temp;
         

            oldName = temp;
        }
        else
        {
   
            Uname.text = oldName;
            inputName.value = oldName;
         
        }
    }

    //测试用户名是否含有特殊字符
    private int inputTest(string text)
    {
        int nameLength = 0;
        for (int i = 0; i < text.Length; i++)
        {
            string curStr = text.Substring(i, 1);//用循环截取每一个字符
            System.Text.RegularExpressions.Regex zw = new System.Text.RegularExpressions.Regex("^[一-龥]+$");//检查是不是汉字

            // Characters in the range 一 to 龥 count 2 and all others count 1. Example: "张三ab" gives
            // 2+2+1+1 = 6, within the limit of 10.
            if (zw.IsMatch(curStr))//如果是汉字
            {
                nameLength = nameLength + 2;//则长度加2
            }
            else //如果不是汉字
            {
                if ("[`~!@#$%^&*()+=|{}':;',//[//].<>/?~！@#￥%……&*（）——+|{}【】‘；：”“’。，、？]".IndexOf(curStr) > -1)
                {
                    return 100;
                }
                nameLength = nameLength + 1;//则长度加1
            }
        }
        return nameLength;
    }
}
