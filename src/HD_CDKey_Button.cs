/*
 * Handles clicks on a code-entry button. On the object named "LingQu" it reads the sibling
 * "Input/Label" text. A 32-character code is sent with the user id through
 * huoDongOnClick.net.set36. Any other length spawns an "err905" prefab under the button, with its
 * errLabel text set.
 */
using UnityEngine;

public class HD_CDKey_Button : MonoBehaviour {

	// Use this for initialization
    public HD_CDKey_Button() { }
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	   
	}

    void OnClick()
    {

        if (this.gameObject.name == "LingQu")
        {
            if (GetString().Length == 32)
            {
                huoDongOnClick.net.set36(User.id, GetString());
            }
            else
            {
                GameObject go = Instantiate(Resources.Load("err905")) as GameObject;
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = new Vector3(0, 0, -1000);
                go.transform.FindChild("errLabel").GetComponent<UILabel>().text = "请输入正确的验证码";
                go.GetComponent<Err905>().errID = "99";
                go.SetActive(true);
                go.transform.parent = this.gameObject.transform;
            }
        }
    }

    string GetString()
    {
        if (this.gameObject.name == "LingQu")
        {
            // Any other object name gets "-1", which can never pass the 32-character check.
            return this.transform.parent.FindChild("Input/Label").GetComponent<UILabel>().text;
        }
        return "-1";
    }
}
