/*
 * Plays a frame-by-frame animation on this object's UISprite, with a per-frame hold time taken
 * from a table chosen by a two-character key. The key joins RankData.wanfa with the object's name
 * minus "wf". Start builds the table, loads an atlas prefab under the same key and picks the hold
 * array. Update then counts down and steps the sprite name through "1", "2", … before restarting.
 * The key is also stored in one of three static fields, which SetAnimation uses to find and
 * destroy the atlas clone.
 */
using UnityEngine;
using System.Collections.Generic;

public class AtlasTest : MonoBehaviour {

    //战前
    Dictionary<string, int[]> dict;
    int[] holdTimes;

    /// <summary>
    /// Each array holds one value per frame, in tenths of a second; DB1 has seven entries, so
    /// sprites "1" to "7" are shown and the last stays up for 2 seconds.
    /// </summary>
    int[] DB1 = { 2, 1, 1, 2, 1, 1, 20 };
    int[] DB2 = { 2, 5, 5, 1, 1, 1, 1, 20 };
    int[] DB3 = { 2, 5, 2, 2, 20 };
	int[] SX1 = { 2, 2, 5, 2, 20 };
    int[] SX2 = { 2, 2, 2, 5, 2, 2, 5, 2, 2, 20 };
    int[] SX3 = { 2, 2, 2, 2, 5, 2, 2, 5, 2, 20 };
    int[] LX1 = { 2, 2, 5, 1, 1, 20 };
    int[] LX2 = { 2, 1, 2, 5, 5, 1, 1, 20 };
    int[] LX3 = { 2, 1, 5, 2, 5, 5, 2, 2, 1, 20 };
    int[] PW1 = { 2, 2, 5, 2, 20 };
    int[] PW2 = { 2, 2, 5, 2, 5, 2, 2, 5, 2, 20 };
    int[] PW3 = { 2, 2, 5, 2, 5, 2, 5, 2, 2, 20 };
    int[] WY1 = { 5, 2, 5, 1, 1, 20 };
    int[] WY2 = { 2, 2, 2, 5, 2, 2, 5, 2, 20 };
    int[] WY3 = { 2, 5, 2, 5, 2, 5, 5, 2, 2, 20 };

	float speed = 1;
	int i = 1;
    float time;
    int num = 0;
    // Use this for initialization
    void Start()
    {
        dict = new Dictionary<string, int[]>();
        dict.Add("11", DB1);
        dict.Add("12", DB2);
        dict.Add("13", DB3);
        dict.Add("21", SX1);
        dict.Add("22", SX2);
        dict.Add("23", SX3);
        dict.Add("31", LX1);
        dict.Add("32", LX2);
        dict.Add("33", LX3);
        dict.Add("41", PW1);
        dict.Add("42", PW2);
        dict.Add("43", PW3);
        dict.Add("51", WY1);
        dict.Add("52", WY2);
        dict.Add("53", WY3);
        LoadAtlas();

        string key1 = RankData.wanfa.ToString();//什么玩法
        string key2 = gameObject.name.Replace("wf", string.Empty);//1 2 3
        string key = key1 + key2;
        // The indexer throws KeyNotFoundException for any combination outside the fifteen keys,
        // for example wanfa 6 or a name "wf4".
        holdTimes = dict[key];
        // Update's first step shows sprite "1" again and reloads holdTimes[0], so the first frame
        // stays up for twice its value; with DB1 that is 0.4 s.
        time = holdTimes[num] / 10.0f;
        gameObject.GetComponent<UISprite>().spriteName = (num + 1).ToString();
    }
    void Update()
    {
        time -= Time.deltaTime;
        // Frame num+1 is shown for holdTimes[num]/10 seconds, then num advances.
        if (time <= 0 && num<holdTimes.Length)
        {
            gameObject.GetComponent<UISprite>().spriteName = (num + 1).ToString();
            // speed scales only the holds set here, not the first countdown set in Start.
            time = holdTimes[num] / 10.0f * speed;
            num++;
        }
        // Once the last frame's hold runs out, the cycle restarts at sprite "1" with a fixed
        // 1-second hold instead of holdTimes[0].
        if(num>=holdTimes.Length && time <= 0)
        {
            time = 1;
            num = 0;
			gameObject.GetComponent<UISprite>().spriteName = (num+1).ToString();
        }
    }
    void LoadAtlas()
    {
        string key1 = RankData.wanfa.ToString();//什么玩法
        string key2 = gameObject.name.Replace("wf", string.Empty);//1 2 3
        string key = key1 + key2;

        // The clone is parented to this object, so it goes away with it; its name is key +
        // "(Clone)", which is what SetAnimation looks up.
        GameObject atlas = Instantiate(Resources.Load("UI_prefab1/UI_TS/" + key)) as GameObject;
        gameObject.GetComponent<UISprite>().atlas = atlas.GetComponent<UIAtlas>();
		GetDataInterface.ClearUnusedResource();
        atlas.transform.parent = transform;
        if (key2 == "1")
        {
            wanfa1 = key;
        }
        if (key2 == "2")
        {
            wanfa2 = key;
        }
        if (key2 == "3")
        {
            wanfa3 = key;
        }
    }
    /// <summary>
    /// Holds the most recent key for each name suffix; a later AtlasTest with the same suffix
    /// overwrites it.
    /// </summary>
    public static string wanfa1;
    public static string wanfa2;
    public static string wanfa3;
}
