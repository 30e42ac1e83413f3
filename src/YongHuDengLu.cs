/*
 * Handles manual account log-in. Start caches the menu buttons and the username and password
 * fields. A click on the "Denglu" object runs LogIn, which checks for empty fields, stores the
 * credentials in User and sends the log-in request. dlSucced runs after success: it sets the
 * avatar for a named or unnamed user, swaps the menu to log-out, hides the dialog, requests item
 * data and loads the "load" scene.
 */
using UnityEngine;

public class YongHuDengLu : MonoBehaviour
{
    private GameObject denglu_Button;
    private GameObject zhuxiao_Button;
    private GameObject loginPanel;
    private UILabel username;
    private UIInput password;
    private GetDataInterface getDataInterface;
    /// <summary>
    /// Set to true when a log-in is sent from this dialog, so other code can tell a manual log-in
    /// apart.
    /// </summary>
    public static bool shoudong = false;

	// Use this for initialization
	void Start ()
	{
	    denglu_Button = GameObject.Find("Panel_Zhuejiemian_Use").transform.FindChild("caidan_button_use").FindChild("c5").FindChild("denglu").gameObject;
        zhuxiao_Button = GameObject.Find("Panel_Zhuejiemian_Use").transform.FindChild("caidan_button_use").FindChild("c5").FindChild("zhuxiao").gameObject;
        loginPanel = GameObject.Find("GameAdjust/DengLu/Panel_yonghudenglu_new").gameObject;
        username = loginPanel.transform.FindChild("yonghudenglu").FindChild("yonghuming").FindChild("Sprite").FindChild("Label").GetComponent<UILabel>();
        password = loginPanel.transform.FindChild("yonghudenglu").FindChild("mima").FindChild("Sprite").FindChild("Label").GetComponent<UIInput>();
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnClick()
    {
        if (this.gameObject.name == "Denglu")
        {
            LogIn();
        }
    }

    GetDataInterface gf;
    public void LogIn()
    {
        gf = GameObject.Find("Camera").GetComponent<GetDataInterface>();

        // The username comes from a label's text and the password from an input's value. If either
        // is empty, error 45 is shown and nothing is sent.
        if (username.text == string.Empty || password.value == string.Empty)
        {

            if (username.text == string.Empty || password.value == string.Empty)
            {
                
                gf.SetErr905("45", "账户或者密码不能为空");
            }
            return;
        }
        
        // GetDataInterface is found on first use and then kept; the gf reference above is used
        // only for the error message.
        if(getDataInterface == null)
        {
            getDataInterface = FindObjectOfType(typeof(GetDataInterface)) as GetDataInterface;

        }

        // User is updated before the request, so the request carries the credentials just typed.
        User.SetLoadUser(username.text, password.value,true);
        User.username = username.text;
        User.password = password.value;
        shoudong = true;
        getDataInterface.log(User.id, User.password, User.username, 1, User.deleteId);
    }

    public void dlSucced()
    {

        // A missing or empty game name shows the unnamed avatar with no name background.
        if (User.gameName == null || User.gameName == string.Empty)
        {
            GameObject.Find("Touxiang_Use").transform.FindChild("TouXIang_NoName").gameObject.SetActive(true);
            GameObject.Find("Touxiang_Use").transform.FindChild("mingziBanckGround").gameObject.SetActive(false);
            GameObject.Find("Touxiang_Use").GetComponent<UISprite>().enabled = false;
        }
        else
        {
            GameObject.Find("Touxiang_Use").transform.FindChild("TouXIang_NoName").gameObject.SetActive(false);
            GameObject.Find("Touxiang_Use").transform.FindChild("mingziBanckGround").gameObject.SetActive(true);
            GameObject.Find("Touxiang_Use").GetComponent<UISprite>().enabled = true;
        }

        // References cached in Start are looked up again if any was destroyed, so this can still
        // run after those objects have been replaced.
        if (denglu_Button == null || zhuxiao_Button == null || loginPanel == null)
        {
            denglu_Button = GameObject.Find("Panel_Zhuejiemian_Use").transform.FindChild("caidan_button_use").FindChild("c5").FindChild("denglu").gameObject;
            zhuxiao_Button = GameObject.Find("Panel_Zhuejiemian_Use").transform.FindChild("caidan_button_use").FindChild("c5").FindChild("zhuxiao").gameObject;
            loginPanel = GameObject.Find("GameAdjust/DengLu/Panel_yonghudenglu_new").gameObject;
            username = loginPanel.transform.FindChild("yonghudenglu").FindChild("yonghuming").FindChild("Sprite").FindChild("Label").GetComponent<UILabel>();
            password = loginPanel.transform.FindChild("yonghudenglu").FindChild("mima").FindChild("Sprite").FindChild("Label").GetComponent<UIInput>();
        }
        denglu_Button.SetActive(false);
        zhuxiao_Button.SetActive(true);
        loginPanel.SetActive(false);
        GetDataInterface gt = FindObjectOfType(typeof(GetDataInterface)) as GetDataInterface;
        gt.GetPropss(User.id);

        Application.LoadLevel("load");
    }
}
