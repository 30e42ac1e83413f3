/*
 * At start, names the child "Sprite" sprite after the logo number of the BossGK on the same
 * object, e.g. logo 12 shows sprite "12".
 */
using UnityEngine;

public class BossGKHead : MonoBehaviour 
{


    private UISprite touxiang;

	// Use this for initialization
	void Start () 
    {

        try
        {
            touxiang = this.transform.FindChild("Sprite").GetComponent<UISprite>();

            touxiang.spriteName = this.transform.GetComponent<BossGK>().logo.ToString();
        }
        catch
        {

            touxiang = this.transform.FindChild("Sprite").GetComponent<UISprite>();

            touxiang.spriteName = this.transform.GetComponent<BossGK>().logo.ToString();
        }

		
	}

	// Update is called once per frame
	void Update () {
	
	}
}
