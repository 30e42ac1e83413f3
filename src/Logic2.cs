/*
 * Handles taps for a board mode where a tap clears the tapped square and every square connected to
 * it through matching neighbours. ClickSquare is polled and accepts at most one tap per second. It
 * raycasts to the square, runs the tutorial and item hooks, and flood-fills matches into the
 * shared PlayManagement.squares2 list through checkSquare. It kills and scores the group when it
 * holds two or more squares, then lets CheckJiNeng start a bonus effect based on group size.
 * squares2 and the per-square isCheck flags are working state that must be cleared after each tap,
 * which the normal path does. While the level is finished, it only counts calls so it can remove a
 * hint object.
 */
using UnityEngine;
using System.Collections.Generic;

public class Logic2 : PlayManagement
{
    /// <summary>
    /// Shared across instances; set on an accepted press and cleared on release or when the press
    /// is rejected.
    /// </summary>
    static bool isMove = false;
    static GameObject clickSquare;
    static float downX;
    static float downY;
    static float moveX;
    static float moveY;

    private Effects eff;
    /// <summary>
    /// Looked up by name the first time CheckJiNeng runs with a large enough group, and reused
    /// afterwards.
    /// </summary>
    GameObject faSheQiDian;
    /// <summary>
    /// Rebuilt by CheckJiNeng on each large clear: squares with no skill and no state, away from
    /// the bottom and top rows.
    /// </summary>
    List<GameObject> keXiao = new List<GameObject>();

    static GameObject thisSquare;
    /// <summary>
    /// Tap lock: 0 means a new press is accepted; it is set to 1 on a press and reset by ResetTime
    /// one second later.
    /// </summary>
    int time = 0;
    /// <summary>
    /// Counts ClickSquare calls while the level is finished; only rank 4 uses it.
    /// </summary>
    int endFrames = 0;//关卡5计时
    // Use this for initialization
    void Start()
    {
        ca = GameObject.Find("Camera").GetComponent<Camera>();
        eff = GameObject.Find("Camera").GetComponent<Effects>();

    }
    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// 重置时间
    /// </summary>
    void ResetTime()
    {
        time = 0;
    }
    public void ClickSquare()
    {
        // Once the level is finished, no input is read. For rank 4, the 300th call in this state
        // removes the hint object and the juQing object, but only if the hint still exists; later
        // calls pass 300 and do nothing.
        if (YouXIJieSuan.z != 0 || YouXIJieSuan.IsSouPin)
        {
            if(RankData.rank==4)
            {
                endFrames++;
                if(endFrames==300)
                {
                    GameObject hint = GameObject.Find("JX13_2(Clone)");
                    if (hint != null)
                    {
                        Destroy(hint);
                        Destroy(GameObject.Find("juQing"));
                    }
                }
            }
            return;
        }
        if (!isOperation)
        {
            return;
        }

        if (time == 0 && !isMove && Input.GetMouseButtonDown(0))
        {
            // The lock is taken before the isZhuanTing check, so even a rejected press blocks taps
            // for a second. CancelInvoke keeps only one ResetTime pending.
            time++;
            CancelInvoke("ResetTime");
            Invoke("ResetTime", 1);
            if (isZhuanTing)
            {
                return;
            }
            isDuSU = false;
            isMove = true;
            downX = Input.mousePosition.x;
            downY = Input.mousePosition.y;
            //判断点击的方块
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                clickSquare = hit.collider.gameObject;

                PlaySquare ps = clickSquare.GetComponent<PlaySquare>();

                if (ps != null)
                {
                    // Squares with these skills, or in the invalid state, cannot be tapped.
                    if (ps.GetJN() == PlaySquare.PlaySquareJN.shuTeng || ps.GetJN() == PlaySquare.PlaySquareJN.duSu || ps.GetJN() == PlaySquare.PlaySquareJN.maoQiu || ps.GetST() == PlaySquare.PlaySquareST.invalid)
                    {
                        isMove = false;
                        return;
                    }
                    // Tutorial hooks for a tap on a square: lessons 6 and 7 advance at step 1,
                    // lesson 1 at step 2, and lesson 13 at any step.
                    if (RankData.jiaochengIndex > 0)
                    {
                        JiaoXue jx = GameObject.FindObjectOfType(typeof(JiaoXue)) as JiaoXue;
                        switch (RankData.jiaochengIndex)
                        {
                            case 6:
                                if (jx.JiaoXueIndex == 1)
                                {
                                    jx.CheckJX();
                                }
                                break;
                            case 7:
                                if (jx.JiaoXueIndex == 1)
                                {
                                    jx.CheckJX();
                                }
                                break;
                            case 1:
                                if (jx.JiaoXueIndex == 2)
                                {
                                    jx.CheckJX();
                                }
                                break;
                            case 13:
                                jx.CheckJX();
                                break;
                        }
                    }
                }
                else
                {
                    // A hit on something that is not a square may still advance a tutorial step,
                    // but the tap ends here; isMove stays true until the button is released.
                    if (RankData.jiaochengIndex > 0)
                    {
                        JiaoXue jx = GameObject.FindObjectOfType(typeof(JiaoXue)) as JiaoXue;
                        switch (RankData.jiaochengIndex)
                        {
                            case 6:
                                break;
                            case 7:
                                if (jx.JiaoXueIndex == 2)
                                {
                                    jx.CheckJX();
                                }
                                break;
                            case 1:
                                if (jx.JiaoXueIndex != 2)
                                {
                                    jx.CheckJX();
                                }
                                break;
                            case 13:
                                if (jx.JiaoXueIndex == 2)
                                {
                                    jx.CheckJX();
                                }
                                break;
                        }
                    }
                    return;
                }

                if (GameControl.isMoFaChui && ps.GetST() != PlaySquare.PlaySquareST.invalid)
                {
                    this.CheckMoFaChui(clickSquare);
                }
                this.CheckDaoJu(clickSquare, null);

                // Only objects whose name starts with s are cleared; other objects have already
                // been offered to the item hooks and stop here.
                if (clickSquare.name.Substring(0, 1) != "s")
                {
                    return;
                }
                if (ps.GetST() == PlaySquare.PlaySquareST.die)
                {
                    isMove = false;
                    return;
                }
                else
                {
                    // The tapped square is added first, so every group counts it; checkSquare then
                    // adds each connected match.
                    squares2.Add(clickSquare);

                    checkSquare(clickSquare, direction.up);
                    checkSquare(clickSquare, direction.down);
                    checkSquare(clickSquare, direction.left);
                    checkSquare(clickSquare, direction.right);

                    // The score is computed once from the group size and passed to SetGameScore
                    // once per square in the group; a group of one is neither scored nor killed.
                    int score = Numerical.GetCountScore(squares2.Count);
                    if (squares2.Count >= 2)
                    {

                        this.LianJi();
                        isOneDown2 = false;
                        for (int i = 0; i < squares2.Count; i++)
                        {
                            PlaySquare ps1 = squares2[i].GetComponent<PlaySquare>();
                            ps1.SetDie();
                            PlayManagement.SetGameScore(score);
                            // Reset so the next flood fill can walk these squares again. Flags are
                            // only ever set on squares that are in squares2, so this loop reaches
                            // all of them; a single-square group sets none.
                            for (int j = 0; j < ps1.isCheck.Length; j++)
                            {
                                ps1.isCheck[j] = false;
                            }
                        }
                    }
                }

                // Runs before the clear because CheckJiNeng reads the group size from squares2.
                CheckJiNeng();
                PlayManagement.squares2.Clear();
            }
        }
        if (isMove && Input.GetMouseButtonUp(0))
        {
            isMove = false;
        }
    }
    private void checkSquare(GameObject obj, direction d)
    {
        try
        {
            Vector2 xy = obj.GetComponent<PlaySquare>().xy;
            int i = 0;

            switch (d)
            {
                case direction.up:
                    if (obj.GetComponent<PlaySquare>().isCheck[0])
                    {
                        break;
                    }
                    // Row column-2 is the highest row searched; at the top or bottom edge, the
                    // vertical step becomes a sideways search from the same square.
                    if (xy.y == PlayManagement.column - 2)
                    {
                        this.checkSquare(obj, direction.left);
                        this.checkSquare(obj, direction.right);
                    }
                    else
                    {
                        i = PlayManagement.squares.IndexOf(obj);
                        GameObject obj2 = PlayManagement.squares[i + PlayManagement.line];
                        if (obj.GetComponent<PlaySquare>().GetType() == obj2.GetComponent<PlaySquare>().GetType() && obj2.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.effective)
                        {
                            AddSquare(obj2);
                            obj.GetComponent<PlaySquare>().isCheck[0] = true;
                            checkSquare(obj2, direction.up);
                            this.checkSquare(obj2, direction.left);
                            this.checkSquare(obj2, direction.right);
                        }
                    }
                    break;
                case direction.down:
                    if (obj.GetComponent<PlaySquare>().isCheck[1])
                    {
                        break;
                    }
                    if (xy.y == 0)
                    {
                        this.checkSquare(obj, direction.left);
                        this.checkSquare(obj, direction.right);
                    }
                    else
                    {
                        i = PlayManagement.squares.IndexOf(obj);
                        GameObject obj2 = PlayManagement.squares[i - PlayManagement.line];
                        if (obj.GetComponent<PlaySquare>().GetType() == obj2.GetComponent<PlaySquare>().GetType() && obj2.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.effective)
                        {
                            AddSquare(obj2);
                            obj.GetComponent<PlaySquare>().isCheck[1] = true;
                            checkSquare(obj2, direction.down);
                            this.checkSquare(obj2, direction.left);
                            this.checkSquare(obj2, direction.right);
                        }
                    }
                    break;
                case direction.left:
                    if (obj.GetComponent<PlaySquare>().isCheck[2])
                    {
                        break;
                    }
                    // Left and right stop at the row edges instead of wrapping into the
                    // neighbouring row.
                    if (xy.x == 0)
                    {
                        break;
                    }
                    i = PlayManagement.squares.IndexOf(obj);
                    GameObject obj3 = PlayManagement.squares[i - 1];
                    if (obj.GetComponent<PlaySquare>().GetType() == obj3.GetComponent<PlaySquare>().GetType() && obj3.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.effective)
                    {
                        AddSquare(obj3);
                        obj.GetComponent<PlaySquare>().isCheck[2] = true;
                        checkSquare(obj3, direction.up);
                        checkSquare(obj3, direction.down);
                        checkSquare(obj3, direction.left);
                    }

                    break;
                case direction.right:
                    if (obj.GetComponent<PlaySquare>().isCheck[3])
                    {
                        break;
                    }
                    if (xy.x == PlayManagement.line - 1)
                    {
                        break;
                    }
                    i = PlayManagement.squares.IndexOf(obj);
                    GameObject obj4 = PlayManagement.squares[i + 1];
                    if (obj.GetComponent<PlaySquare>().GetType() == obj4.GetComponent<PlaySquare>().GetType() && obj4.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.effective)
                    {
                        AddSquare(obj4);
                        obj.GetComponent<PlaySquare>().isCheck[3] = true;
                        checkSquare(obj4, direction.up);
                        checkSquare(obj4, direction.down);
                        checkSquare(obj4, direction.right);
                    }

                    break;
            }
        }
        catch (System.Exception)
        {
            // Any exception, such as an index outside squares, ends this branch of the search;
            // matches already added stay in squares2.
            Debug.Log("err   qqqq");
        }
    }
    /// <summary>
    /// Keeps squares2 free of duplicates, since the search can reach one square along several
    /// paths.
    /// </summary>
    private void AddSquare(GameObject obj)
    {
        if (!squares2.Contains(obj))
        {
            squares2.Add(obj);
        }
    }
    /// <summary>
    /// Records targets the same way as the swipe logic: the isMoFaChui target is set and
    /// CheckMoFaChui2(2) runs, and the isQiangZhiJiaoHuan slots fill in order, with a second target
    /// more than one cell away on either axis dropped. No board recheck is scheduled here.
    /// </summary>
    private void CheckDaoJu(GameObject obj, GameObject obj2)
    {
        if (GameControl.isMoFaChui)
        {
            GameControl.moFaChuiMuBiao = obj;
            this.CheckMoFaChui2(2);

        }

        if (GameControl.isQiangZhiJiaoHuan)
        {
            if (obj2 != null)
            {
                GameControl.QiangZhiJiaoHuanobj = obj;
                GameControl.QiangZhiJiaoHuanobj2 = obj2;
            }
            else if (GameControl.QiangZhiJiaoHuanobj == null)
            {
                GameControl.QiangZhiJiaoHuanobj = obj;
            }
            else
            {
                GameControl.QiangZhiJiaoHuanobj2 = obj;
            }

            if (GameControl.QiangZhiJiaoHuanobj2 != null)
            {
                Vector2 xy1 = GameControl.QiangZhiJiaoHuanobj.GetComponent<PlaySquare>().xy;
                Vector2 xy2 = GameControl.QiangZhiJiaoHuanobj2.GetComponent<PlaySquare>().xy;

                int dx = (int)Mathf.Abs(xy1[0] - xy2[0]);

                int dy = (int)Mathf.Abs(xy1[1] - xy2[1]);

                if (dx > 1 || dy > 1)
                {
                    GameControl.QiangZhiJiaoHuanobj2 = null;
                }
            }
        }
    }

    /// <summary>
    /// Picks a bonus effect by how many squares the tap cleared: 13 to 20 runs CheckJN1, 21 to 30
    /// runs CheckJN2, and 31 or more runs CheckJN3. Example: a group of 25 runs only CheckJN2.
    /// Fewer than 13 does nothing.
    /// </summary>
    private void CheckJiNeng()
    {
        int count = PlayManagement.squares2.Count;
        if (count < 13)
        {
            return;
        }
        keXiao.Clear();
        foreach (GameObject obj in PlayManagement.squares)
        {
            PlaySquare ps = obj.GetComponent<PlaySquare>();
            // Candidates exclude the bottom row and row column-1.
            if (ps.GetJN() == PlaySquare.PlaySquareJN.none
                && ps.GetST() == PlaySquare.PlaySquareST.none
                && ps.xy.y > 0 && ps.xy.y < PlayManagement.column - 1)
            {
                keXiao.Add(obj);
            }
        }
        if (faSheQiDian == null)
        {
            faSheQiDian = GameObject.Find("zidanFaShe");
        }
        if (count >= 13 && count <= 20)
        {
            CheckJN1();
        }
        if (count >= 21 && count <= 30)
        {
            CheckJN2();
        }
        if (count >= 31)
        {
            CheckJN3();
        }
    }

    /// <summary>
    /// Restarts a repeating FaZiDan call that fires after 1 second and then every 0.2 seconds;
    /// cancelling first stops a second trigger from stacking another repeat.
    /// </summary>
    private void CheckJN1()
    {
        int z = UnityEngine.Random.Range(0, keXiao.Count);
        GameObject obj = keXiao[z];

        CancelInvoke("FaZiDan");
        InvokeRepeating("FaZiDan", 1f, 0.2f);
    }
    private void CheckJN2()
    {
        for (int i = 0; i < PlayManagement.line; i++)
        {
            if (i % 2 == 0)
            {
                PlaySquare ps = PlayManagement.squares[PlayManagement.line + i].GetComponent<PlaySquare>();
                ps.SetJN(PlaySquare.PlaySquareJN.shuXiao);
                ps.SquareTime = 0;
                ps.SetDie();
            }
        }
    }
    /// <summary>
    /// Kills every square in squares2, then empties the list.
    /// </summary>
    private void DieSquares2()
    {
        foreach (GameObject obj in PlayManagement.squares2)
        {
            PlaySquare ps = obj.GetComponent<PlaySquare>();
            ps.SetDie();
        }
        PlayManagement.squares2.Clear();
    }
    /// <summary>
    /// Kills every square on the board whose state is none.
    /// </summary>
    private void CheckJN3()
    {
        foreach (GameObject obj in PlayManagement.squares)
        {
            PlaySquare ps = obj.GetComponent<PlaySquare>();

            if (ps.GetST() == PlaySquare.PlaySquareST.none)
            {
                ps.SetDie();
            }
        }
    }
}
