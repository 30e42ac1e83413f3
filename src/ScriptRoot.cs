using UnityEngine;

/// <summary>
/// Hooks that close panels, such as the login reward and monthly card panels, by their scene names.
/// </summary>
public class ScriptRoot : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetDengLuTrue()
    {
    }

    public void SetDengLuFalse()
    {
        // Plays the close animation on the daily sign-in reward panel.
        GameObject.Find("Panel_Denglujiangli_new").GetComponent<SetAnimation>().Setfalse();
    }

    public void SetYueKaFalse()
    {
        // Plays the close animation on the monthly card reward panel.
        GameObject.Find("Panel_Yuekajiangli_new").GetComponent<SetAnimation>().Setfalse();
    }


}
