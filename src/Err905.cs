/*
 * Drives a popup message and its Yes and No buttons, with the same component on the popup root and
 * on each button. On the root, Start parses errID and sets up the buttons, labels and background
 * for each code. It sets type to 0, which removes the buttons and makes the popup fade away, or to
 * 1, which keeps it until a button is clicked. On a button, OnClick reads errID from the parent's
 * component, destroys the popup, and starts the follow-up for that code, such as a resend, a scene
 * change or using a skill.
 */
using System;
using LitJson;
using UnityEngine;
using System.Security.Cryptography;

public class Err905 : MonoBehaviour
{
    /// <summary>
    /// 0 = buttons removed and Update fades the popup; 1 = waits for a click. If errID is empty,
    /// Start leaves the value as set beforehand.
    /// </summary>
    public int type;
    public string errID;
    public string errShuoMing;
    /// <summary>
    /// Stops a second Yes click from repeating the follow-up before the deferred Destroy takes
    /// effect.
    /// </summary>
    private bool isOne;
    /// <summary>
    /// Seconds to wait before fading; code 302 sets it to 0 so fading starts on the next frame.
    /// </summary>
    private float time = 1;
    private UIPanel panel;
	void Start ()
	{
      
	    // Labels of nine characters or fewer are centred.
	    if (gameObject.name == "err905(Clone)")
	    {
	        if (transform.FindChild("errLabel").GetComponent<UILabel>().text.Length <= 9)
	        {
	            transform.FindChild("errLabel").GetComponent<UILabel>().alignment=NGUIText.Alignment.Center;
	            transform.FindChild("errLabel").GetComponent<UILabel>().pivot= UIWidget.Pivot.Center;
	        }
	       
	        
	    }
		panel = gameObject.GetComponent<UIPanel>();
		// Buttons stop here, so only the root popup is set up by code.
		if(gameObject.name!="err905(Clone)")return;
		if (errID != string.Empty)
		{
		    // A non-numeric errID throws here and ends Start with the popup unconfigured.
		    int errCode = int.Parse(errID);
            // Default labels are set first, so cases that don't rename the buttons keep these
            // texts.
            transform.FindChild("Yes").gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = "确定";
            transform.FindChild("No").gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = "取消";
		    switch (errCode)
		    {
                case 47:
                case 500:
                    type = 0;
                    Destroy(transform.FindChild("Yes").gameObject);
                    Destroy(transform.FindChild("No").gameObject);
                    break;
		        case 45:
                    type = 0;
                    Destroy(transform.FindChild("Yes").gameObject);
                    Destroy(transform.FindChild("No").gameObject);
		            break;
                case 68:
                    type = 0;
                    Destroy(transform.FindChild("Yes").gameObject);
                    Destroy(transform.FindChild("No").gameObject);
		            transform.FindChild("errBj1").GetComponent<UISprite>().spriteName = "sjkdi";
		            break;
                case 102:
                    type = 1;
                    transform.FindChild("Yes").gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = "是";
                    transform.FindChild("No").gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = "否";
		            break;
                case 301:
                    type = 1;
                    transform.FindChild("Yes").gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = "使用";
                    transform.FindChild("No").gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = "取消";
		            break;
                case 302:
                    type = 0;
                    // Shrinks the background and centres the text, then fades with no delay.
                    transform.FindChild("errBJ").GetComponent<UISprite>().width = 369;
                    transform.FindChild("errBJ").GetComponent<UISprite>().height = 162;
		            transform.FindChild("errLabel").localPosition = Vector3.zero;
                    transform.FindChild("errBj1").localPosition = Vector3.zero;
                    transform.FindChild("errBj1").GetComponent<UISprite>().spriteName = "sjkdi";
                    Destroy(transform.FindChild("Yes").gameObject);
                    Destroy(transform.FindChild("No").gameObject);
                    time = 0;
		            break;
                case 303:
                    type = 0;
                    Destroy(transform.FindChild("Yes").gameObject);
                    Destroy(transform.FindChild("No").gameObject);
		            break;
                case 304:
		            type = 1;
                    // Attaches the component named "OffLine" to the buttons.
                    transform.FindChild("Yes").gameObject.AddComponent("OffLine");
                    transform.FindChild("No").gameObject.AddComponent("OffLine");
		            break;
		        case 305:
		            type = 1;
                    transform.FindChild("Yes").gameObject.AddComponent("OffLine");
		            // After the rename, the Yes checks in OnClick no longer match this button.
		            transform.FindChild("Yes").gameObject.name = "IsExit";
		            break;
                case 306:
                    type = 0;
                    Destroy(transform.FindChild("Yes").gameObject);
                    Destroy(transform.FindChild("No").gameObject);
                    transform.FindChild("errLabel").localPosition = Vector3.zero;
                    transform.FindChild("errBj1").localPosition = Vector3.zero;
                    transform.FindChild("errBj1").GetComponent<UISprite>().spriteName = "sjkdi";
                    // errBJ is hidden here and then destroyed below, because type is 0.
                    transform.FindChild("errBJ").GetComponent<UISprite>().enabled = false;
		            break;
                case 307:
		            type = 1;
                    transform.FindChild("Yes").gameObject.AddComponent("OffLine");
                    transform.FindChild("No").gameObject.AddComponent("OffLine");
		            transform.FindChild("No").gameObject.name = "IsExit";
                    break;
                case 400:
		            type = 1;
                    transform.FindChild("Yes").gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = "重试";
                    transform.FindChild("No").gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = "放弃";
		            break;
                // Unknown codes keep both buttons with the default labels.
                default:
		            type = 1;
		            break;

		    }
		    if (type == 0)
		    {
                Destroy(transform.FindChild("errBJ").gameObject);
		    }

		}
	}
	
	void Update ()
	{
	    // Alpha drops 0.02 per frame rather than per second: starting at 1, the popup needs 50
	    // frames after the wait, about 0.83 s at 60 fps.
	    if (gameObject.name != "Yes" && gameObject.name != "No" && type == 0)
	    {
	        if (time>0)
	        {
	            time -= Time.deltaTime;
	        }
	        else if (panel!=null)
	        {
	            panel.alpha-=0.02f;
	            if (panel.alpha<=0)
	            {
	                Destroy(gameObject);
	                Resources.UnloadUnusedAssets();
                  
	            }
	        }
	    }
	}
    void OnClick()
    {
        if (gameObject.name=="Yes"&&!isOne)
        {
			isOne=true;
            // Destroy is deferred to the end of the frame, so the parent's errID is still readable
            // on the next lines.
            Destroy(transform.parent.gameObject);
            Resources.UnloadUnusedAssets();
            int err = int.Parse(gameObject.transform.parent.gameObject.GetComponent<Err905>().errID);
            if (err == 102)
            {
			
                GameObject.Find("CameraE").GetComponent<GetDataInterface>().set27(User.id,PlayManagement.gameRank/66,2);
            }
			
            if(err==316)
            {
                GuoDu.SetScenes("UI_ZhanqianZhunbei");
            }
            // Codes 109 to 133 inclusive reload the Load scene.
            if(err>=109&&err<=133)
            {
                Application.LoadLevel("Load");
            }
            Debug.Log("HttpWebResponseUtility.lastRequest  : " + HttpWebResponseUtility.lastRequest);
            
            // Retry: the send counter is reset before the delayed resend. The No button clears the
            // queue instead.
            if (err == 400)
            {
                GetDataInterface net = FindObjectOfType(typeof (GetDataInterface)) as GetDataInterface;
                net.sendCount = 0;
                net.DelayResendAction();
            }
			
			if(err==301)
			{
				isOne=true;
				// Code 301 has an effect only in the "game" scene.
				if (Application.loadedLevelName == "game")
				{
					try
					{
						Destroy(GameObject.Find("err905(Clone)"));
						Destroy(transform.parent.gameObject);
						Destroy(GameObject.Find("GouMaiYinDao(Clone)"));
                        
					}
					catch (Exception)
					{
					    
					}
					

					
					// If a skill was last clicked, it is used. Otherwise tool 4 or 5 is used,
					// chosen by buShuOrShiJian, and Gift is sent with -1.
					if (JiNengCao.lastJNOBJ != null)
					{
						JiNengCao.lastJNOBJ.GetComponent<JiNengCao>().ShiYongJN(JiNengCao.lastJN);
						Destroy(GameObject.Find("GouMaiYinDao(Clone)"));
					}
					else
					{
					    if (RankData.buShuOrShiJian == 1)
					    {
					        GameObject.Find("JiNengChao").GetComponent<JiNengCao>().JiNengCaoShiYong(4);
					    }
					    else
					    {
					        GameObject.Find("JiNengChao").GetComponent<JiNengCao>().JiNengCaoShiYong(5);
					    }
						GameObject.Find("Camera").GetComponent<GetDataInterface>().Gift(User.id, PlayManagement.gameRank, -1, 2);

					}
				}
				
			}
			
            if(err == 501)
            {
                // The friend id comes from the parent of the last clicked box and must parse as an
                // integer.
                huoDongOnClick.net.set42(User.id, Int32.Parse(HuoDongIndex.clickBX.transform.parent.GetComponent<HD_HaoYouHaoZhao_Friend>().fdId));
            }


        }
		// This branch has no isOne guard.
		if (gameObject.name == "No") 
		{
			Destroy(transform.parent.gameObject);
			Resources.UnloadUnusedAssets();
			int err = int.Parse(gameObject.transform.parent.gameObject.GetComponent<Err905>().errID);
			if (err == 400)
			{
				var net = FindObjectOfType(typeof (GetDataInterface)) as GetDataInterface;				
				net.ClearSendList();
				// For code 400, giving up exits through the billing UI on the load scene, or
				// returns to the pre-battle scene during a game.
				if (Application.loadedLevelName == "load")
				{
					CmBillingAndroid.Instance.ExitWithUI();
				}
				if (Application.loadedLevelName == "game")
				{
					GuoDu.SetScenes("UI_ZhanqianZhunbei");
				}
			}
            // Code 316 goes to the pre-battle scene whichever button is pressed.
            if(err==316)
            {
                GuoDu.SetScenes("UI_ZhanqianZhunbei");
            }

        }

    }
}
