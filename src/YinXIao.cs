using UnityEngine;

public class YinXIao : MonoBehaviour {
    public  int type;
    private AudioClip testMusic;
    private string[] musicName = {"两个技能", "五消特效", "传送门", "关卡开启",  "减元素"};
    private System.Collections.Generic.List<AudioClip> musics = new System.Collections.Generic.List<AudioClip>();
	// Use this for initialization
	void Start () {
        testMusic = Resources.Load("music/test1") as AudioClip;
        musics.Clear();
        for (int i = 0 ; i < musicName.Length ; i ++)
        {
            // The sound assets are clips; a missing one loads as null, and the Contains check then
            // lets only one such null into the list.
            AudioClip a = Resources.Load("music/" + musicName[i]) as AudioClip;
            // Skips duplicates so each clip is stored once.
            if (!musics.Contains(a))
            {
                musics.Add(a);
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	}
    void OnGUI()
    {
    }
    void OnClick()
    {
        // Clicks are dispatched on type, but cases 0 and 1 currently do nothing.
        switch (type)
        {
            case 0:
                {
                    break;
                }
            case 1:
                {
                    break;
                }
        }
    }
}
