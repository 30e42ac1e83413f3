/*
 * Handles the buttons of a logout or exit dialog by their GameObject names, and the Android back
 * key destroys the dialog's parent. "Yes" loads "load"; "No" logs off, erases every PlayerPrefs
 * key and resets login state before loading "load". "IsExit" shows the billing SDK's exit UI and
 * quits, while "NoExit" does nothing.
 */
using UnityEngine;

public class OffLine : MonoBehaviour {

    private windowS currentWIndow;
    enum windowS
    { ExitWindow, dafault };
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Destroy (transform.parent.gameObject);     
            }
         
        }

    }
	void OnClick()
	{
		GetDataInterface net=GameObject.Find("Camera").GetComponent<GetDataInterface>();
        if (gameObject.name == "Yes")
        {
         
            GuoDu.SetScenes("load");
        }
        if (gameObject.name == "No")
        {
			InItRankButton.isDing=false;
			net.Logoff(User.id);
            // DeleteAll erases every saved key, including the "shangcheng" value written by
            // LoadScene.
            PlayerPrefs.DeleteAll();
			User.loginType=0;
			User.isUserLoadByNameFlay=false;
            GuoDu.SetScenes("load");

        }
        //如果当前窗口是退出界面,设置的关闭游戏的内容
        if (gameObject.name == "IsExit")
        {
            CmBillingAndroid.Instance.ExitWithUI();

            Application.Quit();

            currentWIndow = windowS.ExitWindow;
        }

        if (gameObject.name == "NoExit")
        {
        }
	}
}
