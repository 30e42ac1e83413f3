using UnityEngine;

public class YinXIao : MonoBehaviour {
    public  int type;
    private AudioSource testMusic;
    private string[] musicName = {"两个技能", "五消特效", "传送门", "关卡开启",  "减元素"};
    private System.Collections.Generic.List<AudioSource> musics = new System.Collections.Generic.List<AudioSource>();
	// Use this for initialization
	void Start () {
        testMusic = Resources.Load("music/test1") as AudioSource;
        musics.Clear();
        for (int i = 0 ; i < musicName.Length ; i ++)
        {
            // Loading with "as AudioSource" yields null for clip assets, and the Contains check
            // then lets only one such null into the list.
            AudioSource a = Resources.Load("music/" + musicName[i]) as AudioSource;
            // Skips duplicates so each source is stored once.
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
        int i = type;
        // Clicks are dispatched on type, but cases 0 and 1 currently do nothing.
        switch (i)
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
