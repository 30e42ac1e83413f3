/*
 * Shows tutorial overlays whose kind depends on the loaded scene. In the "game" scene it reads
 * square index lists for the tutorial entry matching RankData.jiaochengIndex and, after a delay,
 * runs CheckJX. In CheckJX each JXRankN clears the previous overlay, instantiates a prefab beside
 * a board square and lifts chosen squares above it. In the menu scenes it finds the first map
 * whose User.userMapData value is 2, then shows interface overlays through CheckJiemianJiaoXue,
 * which advances a step counter kept in PlayerPrefs. clearJiaoXueContent undoes the in-game kind
 * and DeleteJieMianJiaoXue the interface kind.
 */
using UnityEngine;
using System.Collections.Generic;
public class JiaoXue : MonoBehaviour
{
    /// <summary>
    /// Step counter for the in-game tutorial. CheckJX increments it before dispatching, so the
    /// first call runs step 1 and each later call runs the next step; nothing here resets it, so
    /// only a new instance starts again at 0.
    /// </summary>
    public int JiaoXueIndex = 0;
    /// <summary>
    /// The single in-game overlay created by addJiaoxue; each step clears it before adding another
    /// because addJiaoxue overwrites the reference.
    /// </summary>
    GameObject jiaoxueObj;
    /// <summary>
    /// Holds the interface overlay for indices below 8. Index 9 goes to jiemianJiaoxueObj2 and
    /// index 8 overlays accumulate in jiemianShangchengList, so DeleteJieMianJiaoXue can destroy
    /// all three kinds.
    /// </summary>
    GameObject jiemianJiaoxueObj;
    List<GameObject> jiemianShangchengList = new List<GameObject>();
    GameObject jiemianJiaoxueObj2;
    /// <summary>
    /// Squares lifted by setObjectToFront; clearJiaoXueContent restores each one and then empties
    /// the list.
    /// </summary>
    public List<GameObject> jiaoxueList = new List<GameObject>();
    /// <summary>
    /// Cached copy of the saved "userJiaoXueStep" value; GetUserJiaoXueStep must run before it is
    /// read, and CheckJiemianJiaoXue writes it back after each advance.
    /// </summary>
    static public int userJiaoXueStep = 0;//界面的教学标志
    /// <summary>
    /// Square indices parsed from the matching tutorial entry. Element 0 is the square the overlay
    /// prefab is placed at, and some ranks lift squares only from element 1 onward.
    /// </summary>
    private int[] elementList1;
    private int[] elementList2;
    /// <summary>
    /// One-based number of the first map whose User.userMapData value is 2, e.g. values {1,1,2,0}
    /// give 3. Because it is static, it keeps its earlier value when no map matches.
    /// </summary>
    public static int randOpenNumber;
    void Start()
    {
        // Set first so other scripts can reach this instance through JiaoXue.jx as soon as Start
        // has run.
        jx = this;
      
        if (Application.loadedLevelName == "game")
        {

            // Only a positive index starts the sequence; the last step of each rank sets it to -1,
            // so a finished tutorial does not start again here.
            if (RankData.jiaochengIndex > 0)
            {
                initElementList();
                // By the time CheckJX runs 2.5 seconds later, initElementList above has already
                // filled elementList1 and elementList2.
                Invoke("CheckJX", 2.5f);

            }
        }
        else if (Application.loadedLevelName == "UI_ZhuJieMian")
        {
            for (int i = 0; i < User.userMapData.Length; i++)
            {
                if (User.userMapData[i] == 2)
                {
                    randOpenNumber = i + 1;
                    break;
                }
            }
            // The whole interface tutorial is skipped when the first open map is number 8.
            if (randOpenNumber != 8)
            {
                GetUserJiaoXueStep();
                CheckJiemianJiaoXue();
            }
        }
        else if (Application.loadedLevelName == "UI_RenWuXInXi")
        {
            Invoke("delayShouRenwuxinxiJiaoxue", 0.5f);
        }
    }
    /// <summary>
    /// Repeats the map scan from Start half a second after this scene loads; on this screen only
    /// step 4 is shown, and it anchors to "Touxiang_Use".
    /// </summary>
    void delayShouRenwuxinxiJiaoxue()
    {
        if (Application.loadedLevelName == "UI_RenWuXInXi")
        {
            for (int i = 0; i < User.userMapData.Length; i++)
            {
                if (User.userMapData[i] == 2)
                {
                    randOpenNumber = i + 1;
                    break;
                }
            }
            GetUserJiaoXueStep();
            if (userJiaoXueStep == 4)
            {
                CheckJiemianJiaoXue();
            }
        }
    }
    /// <summary>
    /// Only saves the value; callers update the static field themselves, as CheckJiemianJiaoXue
    /// does.
    /// </summary>
    static public void SetUserJiaoXueStep(int step)
    {

        PlayerPrefs.SetInt("userJiaoXueStep", step);
    }
    static public void GetUserJiaoXueStep()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts at step 0.
        userJiaoXueStep = PlayerPrefs.GetInt("userJiaoXueStep");
    }
    /// <summary>
    /// Loads the prefab "JiaoXue/Prefabs/jieMian/jiaoxue" followed by the index under the given
    /// parent, at the parent's local origin with unit scale. It then records the object by index so
    /// DeleteJieMianJiaoXue can find it.
    /// </summary>
    public void PlayJieMianJiaoXue(Transform transParent, int index)
    {
        // Resources.Load returns null for a missing path and Instantiate then throws, so every
        // index CheckJiemianJiaoXue passes needs a matching prefab.
        GameObject ui_jiaoxue = Instantiate(Resources.Load("JiaoXue/Prefabs/jieMian/jiaoxue" + index.ToString())) as GameObject;
        ui_jiaoxue.transform.parent = transParent;
        ui_jiaoxue.transform.localScale = Vector3.one;
        ui_jiaoxue.transform.localPosition = Vector3.zero;
        if (index < 8)
        {
            jiemianJiaoxueObj = ui_jiaoxue;

        }else if (index == 8)
        {
            jiemianShangchengList.Add(ui_jiaoxue);
        }else if (index == 9)
        {
            jiemianJiaoxueObj2 = ui_jiaoxue;
            GameObject ji02 = GameObject.Find("ji02");
            if (ji02 != null)
            {
                // Uses ji02's world x and y with z forced to 0, replacing the zero local position
                // set above.
                ui_jiaoxue.transform.position = new Vector3(ji02.transform.position.x, ji02.transform.position.y, 0);
            }
        }

    }
    /// <summary>
    /// Destroys every interface overlay recorded by PlayJieMianJiaoXue and resets the references;
    /// when none exist it does nothing.
    /// </summary>
    public void DeleteJieMianJiaoXue()
    {
        if (jiemianJiaoxueObj != null)
        {
            Destroy(jiemianJiaoxueObj);
            jiemianJiaoxueObj = null;
        }

        if (jiemianJiaoxueObj2 != null)
        {
            Destroy(jiemianJiaoxueObj2);
            jiemianJiaoxueObj2 = null;
        }
        // The list is cleared after destroying its entries so the next step 4 can refill it from
        // empty.
        if (jiemianShangchengList.Count > 0)
        {
            for (int i = 0; i < jiemianShangchengList.Count; i++ )
            {
                Destroy(jiemianShangchengList[i]);
            }
            jiemianShangchengList.Clear();
        }
    }
    /// <summary>
    /// First removes the existing interface overlays. It then shows the overlay for the current
    /// userJiaoXueStep only when randOpenNumber equals that step's map number and the anchor object
    /// exists. On success it shows prefab step+1 and saves step+1, so one call advances at most one
    /// step. Example: step 2 with randOpenNumber 7 shows jiaoxue3 under "jinbidi_lable_Use" and
    /// saves 3. Step 7 and above have no case and show nothing.
    /// </summary>
    public void CheckJiemianJiaoXue()
    {
        DeleteJieMianJiaoXue();
        switch (userJiaoXueStep)
        {
            case 0:
                if (randOpenNumber == 1)
                {
                    GameObject zichan0 = GameObject.Find("jinbidi_lable_Use");
                    if (zichan0 != null)
                    {
                        PlayJieMianJiaoXue(zichan0.transform, userJiaoXueStep + 1);
                        userJiaoXueStep++;
                        SetUserJiaoXueStep(userJiaoXueStep);
                    }
                }
                break;
            case 1:
                if (randOpenNumber == 2)
                {
                    GameObject zichan01 = GameObject.Find("jinbidi_lable_Use");
                    if (zichan01 != null)
                    {
                        PlayJieMianJiaoXue(zichan01.transform, userJiaoXueStep + 1);
                        userJiaoXueStep++;
                        SetUserJiaoXueStep(userJiaoXueStep);
                    }
                }
                break;
            case 2:
                if (randOpenNumber == 7)
                {
                    GameObject zichan = GameObject.Find("jinbidi_lable_Use");
                    if (zichan != null)
                    {
                        PlayJieMianJiaoXue(zichan.transform, userJiaoXueStep + 1);
                        userJiaoXueStep++;
                        SetUserJiaoXueStep(userJiaoXueStep);
                    }
                }
                break;
            case 3:

                if (randOpenNumber == 7)
                {
                    
                    GameObject zichan = GameObject.Find("jinbidi_lable_Use");
                    if (zichan != null)
                    {
                        PlayJieMianJiaoXue(zichan.transform, userJiaoXueStep + 1);
                        userJiaoXueStep++;
                        SetUserJiaoXueStep(userJiaoXueStep);
                    }
                    GameObject touxiang = GameObject.Find("touxiang");
                    if (touxiang != null)
                    {
                        // Gives the "touxiang" sprite depth 20, the same depth setObjectToFront
                        // gives lifted squares.
                        touxiang.transform.GetComponent<UISprite>().depth = 20;
                    }
                }
                break;
            // Steps 5 and 6 both require map 13; each call still advances only one of them.
            case 5:
                if (randOpenNumber == 13)
                {
                    GameObject zichan1 = GameObject.Find("jinbidi_lable_Use");
                    if (zichan1 != null)
                    {
                        PlayJieMianJiaoXue(zichan1.transform, userJiaoXueStep + 1);
                        userJiaoXueStep++;
                        SetUserJiaoXueStep(userJiaoXueStep);
                    }
                }

                break;
            case 6:
                if (randOpenNumber == 13)
                {
                    GameObject zichan2 = GameObject.Find("jinbidi_lable_Use");
                    if (zichan2 != null)
                    {
                        PlayJieMianJiaoXue(zichan2.transform, userJiaoXueStep + 1);
                        userJiaoXueStep++;
                        SetUserJiaoXueStep(userJiaoXueStep);
                    }
                }

                break;
            // Step 4 anchors to "Touxiang_Use" instead of "jinbidi_lable_Use". On success it also
            // adds prefab 9 placed at ji02, and a prefab 8 on each existing object named "ji02" to
            // "ji11".
            case 4:
                if (randOpenNumber == 7)
                {
                    GameObject touxiang = GameObject.Find("Touxiang_Use");
                    if (touxiang != null)
                    {
                        PlayJieMianJiaoXue(touxiang.transform, userJiaoXueStep + 1);
                        userJiaoXueStep++;
                        SetUserJiaoXueStep(userJiaoXueStep);
                    }
                    GameObject ji01 = GameObject.Find("ji01");
                    if (ji01 != null)
                    {
                        ji01.transform.localPosition += new Vector3(0, 0, -10);
                    }

                    // Prefab 9 is added whenever the anchor exists. PlayJieMianJiaoXue then moves
                    // it onto ji02 rather than leaving it at the anchor's origin.
                    if (touxiang != null)
                    {
                        PlayJieMianJiaoXue(touxiang.transform, 9);

                    }

                    for (int i = 2; i < 12; i++)
                    {
                        // PadLeft builds two-digit names: i=2 gives "ji02" and i=11 gives "ji11".
                        // Names not found in the scene are skipped.
                        GameObject shangcheng = GameObject.Find("ji" + i.ToString().PadLeft(2, '0'));
                        if (shangcheng != null)
                        {
                            PlayJieMianJiaoXue(shangcheng.transform, 8);
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Finds the User.jiaoXues entry whose id equals RankData.jiaochengIndex and parses its two
    /// comma-separated fields into int arrays; if several entries match, the last one wins.
    /// Example: "4,12,20" becomes {4,12,20}. int.Parse throws on an empty or non-numeric piece, so
    /// a trailing comma fails. With no match both arrays stay null, and the JXRank methods that
    /// read elementList1[0] need a match.
    /// </summary>
    private void initElementList()
    {
        for (int i = 0; i < User.jiaoXues.Count; i++)
        {
            if (User.jiaoXues[i].id == RankData.jiaochengIndex)
            {
                string[] s1 = User.jiaoXues[i].elementValue1.Split(',');
                string[] s2 = User.jiaoXues[i].elementValue2.Split(',');
                elementList1 = new int[s1.Length];
                elementList2 = new int[s2.Length];
                for (int j = 0; j < s1.Length; j++)
                {
                    elementList1[j] = int.Parse(s1[j]);
                }
                for (int j = 0; j < s2.Length; j++)
                {
                    elementList2[j] = int.Parse(s2[j]);
                }
            }
        }
    }
   
    void Update()
    {
    }
    /// <summary>
    /// Advances the in-game tutorial one step and runs the handler for the current rank. Ranks
    /// outside 1 to 17, including the -1 set when a rank finishes, fall to default and do nothing,
    /// but JiaoXueIndex still increments.
    /// </summary>
    public void CheckJX()
    {
        JiaoXueIndex++;
        switch (RankData.jiaochengIndex)
        {
            case 1:
                JXRank1();
                break;
            case 2:
                JXRank2();
                break;
            case 3:
                JXRank3();
                break;
            case 4:
                JXRank4();
                break;
            case 5:
                JXRank5();
                break;
            case 6:
                JXRank6();
                break;
            case 7:
                JXRank7();
                break;
            case 8:
                JXRank8();
                break;
            case 9:
                JXRank9();
                break;
            case 10:
                JXRank10();
                break;
            case 11:
                JXRank11();
                break;
            case 12:
                JXRank12();
                break;
            case 13:
                JXRank13();
                break;
            case 14:
                JXRank14();
                break;
            case 15:
                JXRank15();
                break;
            case 16:
                JXRank16();
                break;
            case 17:
                JXRank17();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Gives the square depth 20 and moves it by -1000 on local z, then records it so
    /// clearJiaoXueContent can undo both changes. The index must be valid for
    /// PlayManagement.squares.
    /// </summary>
    void setObjectToFront(int index)
    {

        PlayManagement.squares[index].transform.GetComponent<UISprite>().depth = 20;
        PlayManagement.squares[index].transform.localPosition += new Vector3(0, 0, -1000);//元素提前
        jiaoxueList.Add(PlayManagement.squares[index]);//添加到教学列表,教学完毕会返回
    }
    /// <summary>
    /// Sets depth 11 and zeroes local z by adding its negation, e.g. z -1000 becomes 0. This
    /// matches the state before setObjectToFront only for squares that started at depth 11 and z 0.
    /// </summary>
    void setObjectToBack(GameObject go)
    {
        go.transform.GetComponent<UISprite>().depth = 11;//元素返回
        float pz = go.transform.localPosition.z;
        go.transform.localPosition += new Vector3(0, 0, -pz);
    }
    /// <summary>
    /// Holds the instance that ran Start most recently.
    /// </summary>
    public static JiaoXue jx;
    /// <summary>
    /// Static so testtt, invoked later, can reach the "juQing" child found by the latest addJiaoxue
    /// call.
    /// </summary>
    static Transform juQingBox;//教学框对象
    /// <summary>
    /// Runs 0.1 seconds after addJiaoxue. It moves the dialog box under "Top1JiaoXue" and switches
    /// it off and on, so its OnDisable and OnEnable run again under the new parent. If
    /// "Top1JiaoXue" is absent, GameObject.Find returns null and .transform throws.
    /// </summary>
    void testtt()
    {
        if (juQingBox != null)
        {
            juQingBox.parent = GameObject.Find("Top1JiaoXue").transform;
            juQingBox.gameObject.SetActive(false);
            juQingBox.gameObject.SetActive(true);
        }
    }
    //添加教学内容
    void addJiaoxue(int index, string prefabPath)
    {
        // Instantiates the prefab as a sibling of the target square, at the square's local
        // position with unit scale, and keeps it as jiaoxueObj. Any earlier overlay must already
        // be cleared, because the reference is overwritten.
        Object a = Resources.Load(prefabPath);
        GameObject ui_jiaoxue = Instantiate(Resources.Load(prefabPath)) as GameObject;
        ui_jiaoxue.transform.parent = PlayManagement.squares[index].transform.parent;
        // FindChild returns null when the prefab has no "juQing" child, and testtt then skips the
        // move.
        juQingBox = ui_jiaoxue.transform.FindChild("juQing");
        Invoke("testtt", 0.1f);
        ui_jiaoxue.transform.localScale = Vector3.one;
        ui_jiaoxue.transform.localPosition = PlayManagement.squares[index].transform.localPosition;
        jiaoxueObj = ui_jiaoxue;
    }
    //清除教学
    public void clearJiaoXueContent()
    {
        //教学列表中的元素恢复正常
        for (int i = 0; i < jiaoxueList.Count; i++)
        {
            setObjectToBack(jiaoxueList[i]);
        }
        //关闭教学工程
        if (jiaoxueObj != null)
        {
            // DestroyImmediate removes the overlay within this call, before the next step's
            // addJiaoxue creates a new one in the same frame.
            DestroyImmediate(jiaoxueObj);
            jiaoxueObj = null;
        }
        // Emptied after the restore loop so the next step's setObjectToFront calls start a fresh
        // list.
        jiaoxueList.Clear();
        //关闭教学框
        try
        {
            // If "Top1JiaoXue" is missing, Find returns null and .transform throws. Likewise a
            // missing "juQing" makes .gameObject throw. In both cases the catch below logs a
            // message.
            Transform g = GameObject.Find("Top1JiaoXue").transform;

            if (g == null || g.childCount == 0)
            {
                // This return also skips Resources.UnloadUnusedAssets at the end.
                return;
            }

            GameObject jiao = g.FindChild("juQing").gameObject;

            
            if (jiao != null)
                DestroyImmediate(g.FindChild("juQing").gameObject);
        }
        catch (System.Exception)
        {

            Debug.Log("界面教学  无此对象删除");

        }
        // Reached after the dialog box is destroyed or after a caught exception.
        Resources.UnloadUnusedAssets();


    }
    /// <summary>
    /// Three overlay steps at elementList1[0]; only step 2 lifts squares, all of elementList1. Step
    /// 4 ends the rank by setting jiaochengIndex to -1.
    /// </summary>
    private void JXRank1()
    {
        clearJiaoXueContent();
        switch (JiaoXueIndex)
        {
            case 1:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX1_1");
                break;
            case 2:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX1_2");
                for (int i = 0; i < elementList1.Length; i++)
                {
                    setObjectToFront(elementList1[i]);
                }
                break;
            case 3:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX1_3");
                break;
            case 4:
                RankData.jiaochengIndex = -1;
                break;
        }
    }
    /// <summary>
    /// Two steps, each lifting all of elementList1; step 3 ends the rank.
    /// </summary>
    private void JXRank2()
    {
        clearJiaoXueContent();
        switch (JiaoXueIndex)
        {
            case 1:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX2_1");
                for (int i = 0; i < elementList1.Length; i++)
                {
                    setObjectToFront(elementList1[i]);
                }
                break;
            case 2:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX2_2");
                for (int i = 0; i < elementList1.Length; i++)
                {
                    setObjectToFront(elementList1[i]);
                }
                break;
            case 3:
                RankData.jiaochengIndex = -1;
                break;
        }
    }
    /// <summary>
    /// Same pattern as JXRank2 with the JX3 prefabs.
    /// </summary>
    private void JXRank3()
    {
        clearJiaoXueContent();
        switch (JiaoXueIndex)
        {
            case 1:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX3_1");
                for (int i = 0; i < elementList1.Length; i++)
                {
                    setObjectToFront(elementList1[i]);
                }
                break;
            case 2:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX3_2");
                for (int i = 0; i < elementList1.Length; i++)
                {
                    setObjectToFront(elementList1[i]);
                }
                break;
            case 3:
                RankData.jiaochengIndex = -1;
                break;
        }
    }
    /// <summary>
    /// Step 1 lifts elementList1. Step 2 keeps the overlay at elementList1[0] but lifts the squares
    /// in elementList2.
    /// </summary>
    private void JXRank4()
    {
        clearJiaoXueContent();
        switch (JiaoXueIndex)
        {
            case 1:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX4_1");
                for (int i = 0; i < elementList1.Length; i++)
                {
                    setObjectToFront(elementList1[i]);
                }
                break;
            case 2:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX4_2");
                for (int i = 0; i < elementList2.Length; i++)
                {
                    setObjectToFront(elementList2[i]);
                }
                break;
            case 3:
                RankData.jiaochengIndex = -1;
                break;
        }
    }
    /// <summary>
    /// Step 2 shows JX5_2 without lifting any squares; step 3 ends the rank.
    /// </summary>
    private void JXRank5()
    {
        clearJiaoXueContent();
        switch (JiaoXueIndex)
        {
            case 1:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX5_1");
                for (int i = 0; i < elementList1.Length; i++)
                {
                    setObjectToFront(elementList1[i]);
                    jiaoxueList.Add(PlayManagement.squares[elementList1[i]]);
                }
                break;
            case 2:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX5_2");
                break;
            case 3:
                RankData.jiaochengIndex = -1;
                break;
        }
    }
    /// <summary>
    /// A single step lifting elementList1; step 2 ends the rank.
    /// </summary>
    private void JXRank6()
    {
        clearJiaoXueContent();
        switch (JiaoXueIndex)
        {
            case 1:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX6_1");
                for (int i = 0; i < elementList1.Length; i++)
                {
                    setObjectToFront(elementList1[i]);
                }
                break;
            case 2:
                RankData.jiaochengIndex = -1;
                break;
        }
    }
    private void JXRank7()
    {
        clearJiaoXueContent();
        switch (JiaoXueIndex)
        {
            case 1:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX7_1");
                for (int i = 0; i < elementList1.Length; i++)
                {
                    setObjectToFront(elementList1[i]);
                }
                break;
            case 2:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX7_2");
                for (int i = 0; i < elementList2.Length; i++)
                {
                    setObjectToFront(elementList2[i]);
                }
                break;
            case 3:
                RankData.jiaochengIndex = -1;
                break;

        }
    }
    /// <summary>
    /// Lifting starts at index 1, so elementList1[0], where the overlay sits, keeps its normal
    /// depth.
    /// </summary>
    private void JXRank8()
    {
        clearJiaoXueContent();
        switch (JiaoXueIndex)
        {
            case 1:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX8_1");
                for (int i = 1; i < elementList1.Length; i++)
                {
                    setObjectToFront(elementList1[i]);
                }
                break;
            case 2:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX8_2");
                break;
            case 3:
                RankData.jiaochengIndex = -1;
                break;
        }
    }
    private void JXRank9()
    {
        clearJiaoXueContent();
        switch (JiaoXueIndex)
        {
            case 1:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX9_1");
                for (int i = 0; i < elementList1.Length; i++)
                {
                    setObjectToFront(elementList1[i]);
                }
                break;
            case 2:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX9_2");
                for (int i = 0; i < elementList2.Length; i++)
                {
                    setObjectToFront(elementList2[i]);
                }
                break;
            case 3:
                RankData.jiaochengIndex = -1;
                break;
        }
    }
    /// <summary>
    /// Steps 1 and 2 lift elementList1 and elementList2 in turn, step 3 shows only an overlay, and
    /// step 4 ends the rank.
    /// </summary>
    private void JXRank10()
    {
        clearJiaoXueContent();
        switch (JiaoXueIndex)
        {
            case 1:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX10_1");
                for (int i = 0; i < elementList1.Length; i++)
                {
                    setObjectToFront(elementList1[i]);
                }
                break;
            case 2:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX10_2");
                for (int i = 0; i < elementList2.Length; i++)
                {
                    setObjectToFront(elementList2[i]);
                }
                break;
            case 3:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX10_3");
                break;
            case 4:
                RankData.jiaochengIndex = -1;
                break;
        }
    }
    /// <summary>
    /// Like JXRank10, except step 1 leaves elementList1[0] unlifted.
    /// </summary>
    private void JXRank11()
    {
        clearJiaoXueContent();
        switch (JiaoXueIndex)
        {
            case 1:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX11_1");
                for (int i = 1; i < elementList1.Length; i++)
                {
                    setObjectToFront(elementList1[i]);
                }
                break;
            case 2:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX11_2");
                for (int i = 0; i < elementList2.Length; i++)
                {
                    setObjectToFront(elementList2[i]);
                }
                break;
            case 3:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX11_3");
                break;
            case 4:
                RankData.jiaochengIndex = -1;
                break;
        }
    }
    private void JXRank12()
    {

    }
    /// <summary>
    /// One overlay step; steps 2 and 3 both end the rank.
    /// </summary>
    private void JXRank13()
    {
        clearJiaoXueContent();
        switch (JiaoXueIndex)
        {
            case 1:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX13_1");
                for (int i = 0; i < elementList1.Length; i++)
                {
                    setObjectToFront(elementList1[i]);
                }
                break;
            case 2:
                RankData.jiaochengIndex = -1;
                break;
            case 3:
                RankData.jiaochengIndex = -1;
                break;
        }
    }
    /// <summary>
    /// Invoked by name from JXRank14 step 2.
    /// </summary>
    private void add14_2()
    {
        addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX14_2");
    }
    private void JXRank14()
    {
        clearJiaoXueContent();
        switch (JiaoXueIndex)
        {
            case 1:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX14_1");
                for (int i = 1; i < elementList1.Length; i++)
                {
                    setObjectToFront(elementList1[i]);
                    jiaoxueList.Add(PlayManagement.squares[elementList1[i]]);
                }
                break;
            case 2:
                // Shows JX14_2 five seconds later. The clear at the top of this method has already
                // removed step 1's overlay and restored its squares.
                Invoke("add14_2", 5);
                break;
            case 3:
                RankData.jiaochengIndex = -1;
                break;
        }
    }
    private void JXRank15()
    {
        clearJiaoXueContent();
        switch (JiaoXueIndex)
        {
            case 1:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX15_1");
                for (int i = 0; i < elementList1.Length; i++)
                {
                    setObjectToFront(elementList1[i]);
                }
                break;
            case 2:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX15_2");
                for (int i = 0; i < elementList2.Length; i++)
                {
                    setObjectToFront(elementList2[i]);
                }
                break;
            case 3:
                RankData.jiaochengIndex = -1;
                break;
        }
    }
    /// <summary>
    /// Steps 1 and 2 show overlays only, step 3 lifts elementList2, and step 4 ends the rank.
    /// </summary>
    private void JXRank16()
    {
        clearJiaoXueContent();
        switch (JiaoXueIndex)
        {
            case 1:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX16_1");
                break;
            case 2:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX16_2");
                break;
            case 3:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX16_3");
                for (int i = 0; i < elementList2.Length; i++)
                {
                    setObjectToFront(elementList2[i]);
                }
                break;
            case 4:
                RankData.jiaochengIndex = -1;
                break;
        }
    }
    /// <summary>
    /// Step 1 lifts elementList1 from index 1 and step 2 lifts elementList2; steps 3 and 4 both end
    /// the rank.
    /// </summary>
    private void JXRank17()
    {
        clearJiaoXueContent();
        switch (JiaoXueIndex)
        {
            case 1:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX17_1");
                for (int i = 1; i < elementList1.Length; i++)
                {
                    setObjectToFront(elementList1[i]);
                    jiaoxueList.Add(PlayManagement.squares[elementList1[i]]);
                }
                break;
            case 2:
                addJiaoxue(elementList1[0], "JiaoXue/Prefabs/JX17_2");
                for (int i = 0; i < elementList2.Length; i++)
                {
                    setObjectToFront(elementList2[i]);
                    jiaoxueList.Add(PlayManagement.squares[elementList2[i]]);
                }
                break;
            case 3:

                RankData.jiaochengIndex = -1;
                break;
            case 4:
                RankData.jiaochengIndex = -1;
                break;
        }
    }
}
