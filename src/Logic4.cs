/*
 * Runs drag-to-swap input and match resolution for a tile board whose tiles sit in the flat list
 * PlayManagement.squares at index x + y * PlayManagement.line. A left press picks a tile and holds
 * off matching (ise false). Dragging over a tile in the same row or column swaps both the list
 * entries and the xy fields, saves each moved tile's starting cell in breakUpobj and lists the
 * tile in breakOBJ. Release schedules check, which clears whatever PlayManagement.squares2 holds
 * through xiao. examineSquare then scans columns and rows for runs of three or more, kills and
 * scores them and rechecks after a delay, or, when nothing matched, moves each breakOBJ tile back
 * to its saved cell. Invoke timers (Check1Miao2, examineSquare, check) carry control between
 * frames, and each Invoke is preceded by a CancelInvoke of the same name so that only one call of
 * each is pending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps most of its drag state in static fields, so all instances share one clickSquare, one
/// breakOBJ and one set of drag flags; the grid and the timers come from the PlayManagement base.
/// </summary>
public class Logic4 : PlayManagement
{
    /// <summary>
    /// When set, the next ClickSquare call clears it and runs examineSquare at once and again one
    /// second later.
    /// </summary>
    public static bool isJianche;
    /// <summary>
    /// Tile most recently swapped into during the drag; check acts only while both it and
    /// clickSquare are set.
    /// </summary>
    GameObject currentSquare;

    /// <summary>
    /// Screen position of the left press. Subtracting the current pointer position gives fx and fy:
    /// a positive fx means the pointer moved left, and a positive fy means it moved down.
    /// </summary>
    private static float downX;
    private static float downY;
    private static float moveX;
    private static float moveY;
    /// <summary>
    /// Last pair swapped by a drag, clicked tile first.
    /// </summary>
    public static GameObject obj1;
    public static GameObject obj2;
    /// <summary>
    /// Copy of GameControl.isQiangZhiJiaoHuan taken at the press, so the release still clears
    /// breakOBJ for a forced-swap press even if the flag has changed since.
    /// </summary>
    bool isJNQZJH;
    bool isQZJH;
    /// <summary>
    /// Last hovered object that has a PlaySquare; a hit on anything else leaves the earlier value
    /// in place, so the drag keeps comparing against that tile.
    /// </summary>
    GameObject obj;
    /// <summary>
    /// Seconds after a press before Check1Miao2 ends the drag and puts unmatched tiles back.
    /// </summary>
    float shiXiao = 1.6f;
    void Start()
    {
        // Stores the scene object named Camera in the shared PlayManagement.ca.
        PlayManagement.ca = GameObject.Find("Camera").GetComponent<Camera>();
    }

    void Update()
    {
    }

    /// <summary>
    /// Tiles moved during the current drag, each with its starting cell saved in breakUpobj;
    /// examineSquare, Check1Miao and Check1Miao2 use this list to undo swaps that made no match.
    /// </summary>
    public static List<GameObject> breakOBJ = new List<GameObject>();
    /// <summary>
    /// True from a left press until release, or until Check1Miao2 or a blocked move ends the drag.
    /// </summary>
    private static bool isMove = false;
    /// <summary>
    /// Tile under the left press; while it is non-null examineSquare returns early, so no scan runs
    /// mid-drag.
    /// </summary>
    public static GameObject clickSquare = null;
    /// <summary>
    /// False while the left button is held; examineSquare does nothing until the release sets it
    /// back.
    /// </summary>
    public static bool ise = true;
    /// <summary>
    /// Set by the first swap of a drag, so no new press starts until resetmiao clears it in
    /// Check1Miao2.
    /// </summary>
    static bool checkmiao=false;
    public void testUU()
    {
        // First call after 5 seconds, then one call every 2 seconds.
        InvokeRepeating("CheckJianCha", 5f,2);
    }
    void CheckJianCha()
    {
        // a starts at -1, so it equals Count - 1 only when every square is in a state other than
        // invalid; with 30 squares all valid, a ends at 29 and the scan runs.
        int a = -1;
        for (int i = 0; i < PlayManagement.squares.Count; i++)
        {
            PlaySquare ps = PlayManagement.squares[i].GetComponent<PlaySquare>();
            if (ps.GetST() != PlaySquare.PlaySquareST.invalid)
            {
                a++;
            }
        }
        if (a == PlayManagement.squares.Count - 1)
        {
            examineSquare();
        }
    }

    public void resetmiao()
    {
        checkmiao = false;
    }
    /// <summary>
    /// Handles one frame of pointer input, so it has to run every frame to follow a drag. The
    /// left-button path goes through press, hover and release in that order, and each step returns
    /// at the first blocking condition.
    /// </summary>
    public void ClickSquare()
    {
        if (isJianche)
        {
            // The flag is cleared first, so these scans come from one call only.
            isJianche = !isJianche;
            Invoke("examineSquare", 1f);
            examineSquare();
        }
        // Input is ignored while stopTime is above 1, while YouXIJieSuan.z is non-zero or while
        // IsSouPin is set.
        if (PlayManagement.stopTime > 1)
        {
            return;
        }
        if (YouXIJieSuan.z != 0)
        {
            return;
        }
        if (YouXIJieSuan.IsSouPin == true)//搜频时不能点击
        {
            return;
        }
        // A right click on a tile turns it into a baoZha tile directly, before the isOperation
        // check, so it works even when normal moves are off.
        if (Input.GetMouseButtonDown(1))
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                clickSquare = hit.collider.gameObject;
                if (clickSquare.GetComponent<PlaySquare>() != null)
                    clickSquare.GetComponent<PlaySquare>().SetJN(PlaySquare.PlaySquareJN.baoZha);
            }
        }

        if (!PlayManagement.isOperation)
        {
            return;
        }
        if (!checkmiao && !isMove && Input.GetMouseButtonDown(0))
        {
            // A press is refused while squares2 still holds tiles waiting to be cleared.
            if (PlayManagement.squares2.Count > 0)
            {
                return;
            }
            if (PlayManagement.isZhuanTing)
            {
                return;
            }
            PlayManagement.isDuSU = false;
            
            // isMove is set before the raycast, so a press that hits no tile still marks a drag;
            // the hover step also needs clickSquare, and the release resets isMove.
            isMove = true;
            downX = Input.mousePosition.x;
            downY = Input.mousePosition.y;

            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {                
                clickSquare = hit.collider.gameObject;
                PlaySquare ps1 = clickSquare.GetComponent<PlaySquare>();                
                // A hit on something without a PlaySquare ends the press. In tutorial levels 5, 11
                // and 17 it may advance the JiaoXue step: at JiaoXueIndex 2, or 2 or 3 for levels
                // 11 and 17.
                if (ps1 == null)
                {
                    clickSquare = null;
                    //间接检测教学模式
                    if (RankData.jiaochengIndex > 0)//进入教学模式
                    {
                        JiaoXue jx = (JiaoXue)FindObjectOfType(typeof(JiaoXue));
                        switch (RankData.jiaochengIndex)
                        {
                            case 5:
                                if (jx.JiaoXueIndex == 2)
                                {
                                    jx.CheckJX();
                                }
                                break;
                            case 11:
                                if (jx.JiaoXueIndex == 2 || jx.JiaoXueIndex == 3)
                                {
                                    jx.CheckJX();
                                }
                                break;
                            case 17:
                                if (jx.JiaoXueIndex == 2 || jx.JiaoXueIndex == 3)
                                {
                                    jx.CheckJX();
                                }
                                break;
                        }
                    }
                    return;
                }
                // Tiles carrying maoQiu, duSu or shuTeng, and dead tiles, cannot be picked up; the
                // drag ends here.
                if (ps1.GetJN() == PlaySquare.PlaySquareJN.maoQiu ||
                    ps1.GetJN() == PlaySquare.PlaySquareJN.duSu ||
                    ps1.GetJN() == PlaySquare.PlaySquareJN.shuTeng
                    || ps1.GetST() == PlaySquare.PlaySquareST.die)
                {
                    clickSquare = null;
                    isMove = false;
                    return;
                }

                if (GameControl.isMoFaChui && ps1.GetST() != PlaySquare.PlaySquareST.invalid)
                {
                    CheckMoFaChui(clickSquare);
                }
                // From here the drag is live. Matching is held off, any pending scan is dropped,
                // and Check1Miao2 is restarted so the board is put back shiXiao seconds after the
                // press if nothing matched.
                ise = false;
                Debug.Log("clickSquare name :" + PlayManagement.squares.IndexOf(clickSquare));//点击方块
                CancelInvoke("examineSquare");
                CancelInvoke("Check1Miao2");
                Invoke("Check1Miao2", shiXiao);//方块归位.防止有方块没移动
                breakOBJ.Clear();
                isJNQZJH = GameControl.isQiangZhiJiaoHuan;
                if (!GameControl.isQiangZhiJiaoHuan)
                {
                    // Saves the tile's start cell so that a failed move can return it there.
                    ps1.breakUpobj = ps1.xy;
                }
                else
                {
                }
                // With an item active, CheckDaoJu sets clickSquare to null, which ends the press
                // here without a normal drag.
                CheckDaoJu(clickSquare, null);
                if (clickSquare == null)
                {
                    isMove = false;
                    return;
                }
                if (!GameControl.isQiangZhiJiaoHuan)
                {
                    breakOBJ.Add(clickSquare);
                    if (ps1.GetST() == PlaySquare.PlaySquareST.die)
                    {
                        isMove = false;
                    }
                }
            }
        }

        // Runs on every frame of the drag; the tile under the pointer becomes the swap target once
        // it differs from clickSquare.
        if (isMove && clickSquare != null)
        {
            moveX = Input.mousePosition.x;
            moveY = Input.mousePosition.y;
            // Pressing at x=200 and now being at x=180 gives fx=20, which is above 14 and reads as
            // a move left.
            float fx = downX - moveX;
            float fy = downY - moveY;

            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                GameObject hitObj = hit.collider.gameObject;
                PlaySquare ps = hitObj.GetComponent<PlaySquare>();
                if (ps != null)
                {
                    obj = hit.collider.gameObject;
                }
                else { }

                if (!obj.Equals(clickSquare))
                {
                    if (ps != null && ps.GetST() == PlaySquare.PlaySquareST.die)
                    {
                        // Hovering over a dead tile drops the clicked tile, and the drag stops
                        // updating until release.
                        clickSquare = null;
                        return;
                    }
                    // A rope between the two tiles ends the drag without a swap.
                    if (CheckShenZi(clickSquare, obj))
                    {
                        isMove = false;
                        return;
                    }

                    if (ps != null && ps.GetST() == PlaySquare.PlaySquareST.normal && clickSquare!=null)
                    {
                        if (ps.GetJN() == PlaySquare.PlaySquareJN.maoQiu ||
                            ps.GetJN() == PlaySquare.PlaySquareJN.duSu ||
                            ps.GetJN() == PlaySquare.PlaySquareJN.shuTeng
                            || ps.GetST() == PlaySquare.PlaySquareST.die)
                        {
                            return;
                        }

                        // A tile whose sprite fillAmount is 0 cannot be swapped.
                        if (obj.GetComponent<UISprite>().fillAmount == 0 || clickSquare.GetComponent<UISprite>().fillAmount == 0)
                        {
                            return;
                        }
                        CheckDaoJu(clickSquare, obj);
                        if (!GameControl.isQiangZhiJiaoHuan)//强制交换
                        {
                            //当该方块与当前操作方块同行或同列时将该方块能否复原判断开启
                            if (obj.GetComponent<PlaySquare>().xy.x == clickSquare.GetComponent<PlaySquare>().xy.x ||
                                obj.GetComponent<PlaySquare>().xy.y == clickSquare.GetComponent<PlaySquare>().xy.y)
                            {
                                // The target's start cell is saved only the first time it joins
                                // breakOBJ, so repeated swaps in one drag still restore it to
                                // where it began.
                                if (!(GameControl.isQiangZhiJiaoHuan||breakOBJ.Contains(obj)))
                                {
                                    breakOBJ.Add(obj);
                                    obj.GetComponent<PlaySquare>().breakUpobj = obj.GetComponent<PlaySquare>().xy;
                                }
                                else { }

                                // From this point no new press is accepted until resetmiao runs.
                                checkmiao = true;
                                currentSquare = obj;//开启后该方块则为选中断的方块

                                PlaySquare temp1 = obj.GetComponent<PlaySquare>();
                                PlaySquare temp2 = clickSquare.GetComponent<PlaySquare>();

                                // These lookups return clickSquare and obj themselves, as long as
                                // both are in the list.
                                GameObject go1 = PlayManagement.squares[PlayManagement.squares.IndexOf(clickSquare)];
                                GameObject go2 = PlayManagement.squares[PlayManagement.squares.IndexOf(obj)];
                                PlayManagement.squareJN(go1,go2);
                                PlayManagement.a1 = go1;
                                PlayManagement.b1 = go2;
                                obj1 = go1;
                                obj2 = go2;
                                // Horizontal movement is checked first: more than 14 pixels on x
                                // picks left or right; otherwise more than 13 on y picks down or
                                // up. Below both thresholds the swap goes ahead without a rope
                                // check. A blocked direction returns with PlayManagement.a1 set to
                                // null and no swap.
                                if (System.Math.Abs(fx) > 14)
                                {
                                    if (fx > 0)
                                    {
                                        if (!chekShengZi(direction.left))
                                        {
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        if (!chekShengZi(direction.right))
                                        {
                                            return;
                                        }
                                    }
                                }
                                else if (System.Math.Abs(fy) > 13)
                                {
                                    if (fy > 0)
                                    {
                                        if (!chekShengZi(direction.down))
                                        {
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        if (!chekShengZi(direction.up))
                                        {
                                            return;
                                        }
                                    }
                                }
                                // Clears the pair read by chekShengZi now that the move is
                                // allowed.
                                PlayManagement.a1 = null;
                                PlayManagement.b1 = null;
                                temp1.SetBox();
                                // Each tile is sent to the other's cell: the clicked tile to the
                                // target's xy, and the target to the clicked tile's xy.
                                go1.GetComponent<PlaySquare>().SetMovePosition(temp1.getXY(temp1.xy, 0, 0));
                                go2.GetComponent<PlaySquare>().SetMovePosition(temp2.getXY(temp2.xy, 0, 0));
                                GameObject go3 = PlayManagement.squares[(int)(temp2.xy.x + temp2.xy.y * PlayManagement.line)];
                                PlayManagement.squares[(int)(temp2.xy.x + temp2.xy.y * PlayManagement.line)] =
                                    PlayManagement.squares[(int)(temp1.xy.x + temp1.xy.y * PlayManagement.line)];
                                PlayManagement.squares[(int)(temp1.xy.x + temp1.xy.y * PlayManagement.line)] = go3;
                                Vector2 v2 = go1.GetComponent<PlaySquare>().xy;
                                go1.GetComponent<PlaySquare>().xy = go2.GetComponent<PlaySquare>().xy;
                                go2.GetComponent<PlaySquare>().xy = v2;
                            }
                            else
                            {
                            }
                        }
                    }                    
                }
            }
        }
        // Release re-enables scans and schedules check after 0.2 seconds instead of resolving the
        // move at once.
        if (isMove && Input.GetMouseButtonUp(0))
        {
            ise = true; 
            if (isJNQZJH)
            {
                breakOBJ.Clear();
            }
            isMove = false;
            CancelInvoke("check");
            Invoke("check", 0.2f);
        }
    }
    /// <summary>
    /// Runs 0.2 seconds after release. If a swap is still open (both tiles set), it calls
    /// SetCheckSameType on both tiles, then CheckJN, and resets the clicked tile's OBJIndex. In
    /// either case xiao then clears whatever squares2 holds.
    /// </summary>
    void check()
    {
        if (currentSquare != null && clickSquare != null)
        {
            PlayManagement.a1 = clickSquare;
            PlayManagement.b1 = currentSquare;
            currentSquare.GetComponent<PlaySquare>().SetCheckSameType();
            clickSquare.GetComponent<PlaySquare>().SetCheckSameType();
            CancelInvoke("examineSquare");
            CheckJN();
            clickSquare.GetComponent<PlaySquare>().OBJIndex = 0;
            CancelInvoke("Check1Miao");
            xiao();
        }
        else
        {
            xiao();
        }
    }
    /// <summary>
    /// Returns true when a rope lies between tiles a and b in the same row or column. The rope is
    /// read from named children of each cell's frame object, which is found by the name kuang
    /// followed by its x and y; a tile at (3,4) gives kuang34. For a move to a lower x, child 14 on
    /// a's frame or child 15 on b's frame blocks it. For a move to a lower y, child 13 on a's frame
    /// or child 12 on b's frame blocks it. This is the same pairing chekShengZi uses.
    /// </summary>
    bool CheckShenZi(GameObject a, GameObject b)
    {
        PlaySquare ps = a.GetComponent<PlaySquare>();
        PlaySquare ps2 = b.GetComponent<PlaySquare>();
        string kuangName = "kuang" + (int)ps.xy.x + (int)ps.xy.y;
        string kuangName2 = "kuang" + (int)ps2.xy.x + (int)ps2.xy.y;
        GameObject kuang = GameObject.Find(kuangName);
        GameObject kuang2 = GameObject.Find(kuangName2);

        if (ps.xy.y == ps2.xy.y)//横向绳子
        {
            if (ps.xy.x > ps2.xy.x)//右往左x
            {
                if (kuang.transform.FindChild("14") != null || kuang2.transform.FindChild("15") != null)
                {
                    return true;
                }
            }
            else
            {
                if (kuang.transform.FindChild("15") != null || kuang2.transform.FindChild("14") != null)
                {
                    return true;
                }
            }
        }
        // Only the column check is inside try; a failing lookup there is logged and the method
        // returns false.
        try
        {
            if (ps.xy.x == ps2.xy.x)//竖向绳子
            {
                if (ps.xy.y > ps2.xy.y)//下往上y
                {
                    if (kuang.transform.FindChild("13") != null || kuang2.transform.FindChild("12") != null)
                    {
                        return true;
                    }
                }
                else
                {
                    if (kuang.transform.FindChild("12") != null || kuang2.transform.FindChild("13") != null)
                    {
                        return true;
                    }
                }
            }
        }
        catch (Exception)
        {
            Debug.Log("该对象下未发现绳子");
        }
        return false;
    }
    /// <summary>
    /// Kills every tile in squares2. If there were any, every square's breakUpobj is zeroed so no
    /// swap is undone. A scan is then scheduled after 1.1 seconds for follow-on matches, tutorials
    /// 5, 11 and 17 advance at JiaoXueIndex 1 or 2, and LianJi and YiBu run. If there were none, a
    /// scan runs after 0.2 seconds. squares2 is emptied in both cases.
    /// </summary>
    void xiao()
    {
        foreach (GameObject go in squares2)
        {
            PlaySquare ps = go.GetComponent<PlaySquare>();
            ps.SetDie();
        }
        
        if (squares2.Count > 0)
        {
            isOneDown = false;
            foreach (GameObject obj in PlayManagement.squares)
            {
                PlaySquare ps = obj.GetComponent<PlaySquare>();
                ps.breakUpobj = Vector2.zero;
            }
            clickSquare = null;
            CancelInvoke("examineSquare");
            Invoke("examineSquare", 1.1f);
            if (RankData.jiaochengIndex > 0)//进入教学模式
            {
                JiaoXue jx = (JiaoXue)FindObjectOfType(typeof(JiaoXue));
                switch (RankData.jiaochengIndex)
                {
                    case 5:
                        if (jx.JiaoXueIndex == 1 || jx.JiaoXueIndex == 2)//1时全关2时关前置
                        {
                            jx.CheckJX();
                        }
                        break;
                    case 11:
                        if (jx.JiaoXueIndex == 1 || jx.JiaoXueIndex == 2)
                        {
                            jx.CheckJX();
                        }
                        break;
                    case 17:
                        if (jx.JiaoXueIndex == 1 || jx.JiaoXueIndex == 2)
                        {
                            jx.CheckJX();
                        }
                        break;
                }

            }
            LianJi();
            YiBu();
        }
        else
        {
            CancelInvoke("examineSquare");
            Invoke("examineSquare", 0.2f);
        }
        squares2.Clear();
    }
    /// <summary>
    /// Turns lsobj into a caiSeNiao tile and adds the matching effect on it; lsobj must be set
    /// before this runs.
    /// </summary>
    void yanshisetjn()
    {
        lsobj.GetComponent<PlaySquare>().SetJN(PlaySquare.PlaySquareJN.caiSeNiao);
        PlaySquare.eff.AddEffects(lsobj.transform, Effects.jiNeng.caiSeNiao);
    }
    static GameObject lsobj;
    /// <summary>
    /// Each tile in squaresJN whose OBJIndex is above 5 becomes baoZha, and its count is reset; the
    /// list is then emptied whether or not any tile qualified.
    /// </summary>
    void CheckJN()
    {
        foreach (GameObject obj in PlayManagement.squaresJN)
        {
            PlaySquare ps = obj.GetComponent<PlaySquare>();
            if (ps.OBJIndex > 5)
            {
                ps.SetJN(PlaySquare.PlaySquareJN.baoZha);
                ps.OBJIndex = 0;
            }
        }
        PlayManagement.squaresJN.Clear();
    }
    int examineCount;
    /// <summary>
    /// Does nothing while a drag holds clickSquare, while the button is down, or while an object
    /// named heiBan exists; examineCount counts every call, including these.
    /// </summary>
    public void examineSquare()
    {
        examineCount++;
        if (clickSquare != null)
        {
            return;
        }
        if (!ise)
        {
            return;
        }
        if (GameObject.Find("heiBan") != null)
        {
            return;
        }

        // shZiNum counts the current run of equal tiles, starting at 1 for the run's first tile.
        int shZiNum = 1;
        PlayManagement.squares2.Clear();
        // Column scan: for each x the loop walks along y, comparing the tile at index i + j * line
        // with the one at j + 1.
        for (int i = 0; i < MapData.line; i++)//纵排查找
        {
            shZiNum = 1;
            for (int j = 0; j < MapData.column - 1; j++)
            {
                int a = i + (j) * PlayManagement.line;
                int b = i + (j + 1) * PlayManagement.line;
                GameObject a1 = PlayManagement.squares[a];
                GameObject b1 = PlayManagement.squares[b];
                bool f = false;
                PlaySquare.PlaySquareJN jn = b1.GetComponent<PlaySquare>().GetJN();
                if (jn == PlaySquare.PlaySquareJN.duSu || jn == PlaySquare.PlaySquareJN.maoQiu || jn == PlaySquare.PlaySquareJN.caiSeNiao)
                {
                    f = true;//特殊技能不会加入动画
                }
                if (a1.GetComponent<UISprite>().fillAmount == 0 || b1.GetComponent<UISprite>().fillAmount == 0)
                {
                    f = true;
                }
                // Two neighbours extend a run when their type and ST match, the type is not die,
                // neither sprite is empty and neither carries a blocking skill. Example: three
                // equal tiles at y 0, 1 and 2 give shZiNum 2 at j=0 and 3 at j=1, which adds all
                // three; a fourth equal tile adds only itself.
                if (a1.GetComponent<PlaySquare>().GetType() == b1.GetComponent<PlaySquare>().GetType() && a1.GetComponent<PlaySquare>().GetST() == b1.GetComponent<PlaySquare>().GetST() && a1.GetComponent<PlaySquare>().GetType() != PlaySquare.PlaySquareType.die
                    && !f && a1.GetComponent<PlaySquare>().GetJN() != PlaySquare.PlaySquareJN.caiSeNiao && a1.GetComponent<PlaySquare>().GetJN() != PlaySquare.PlaySquareJN.maoQiu)
                {
                    shZiNum++;
                    if (shZiNum == 3)
                    {
                        AddSquare2(PlayManagement.squares[i + (j + 1) * PlayManagement.line]);
                        AddSquare2(PlayManagement.squares[i + (j) * PlayManagement.line]);
                        AddSquare2(PlayManagement.squares[i + (j - 1) * PlayManagement.line]);
                    }
                    if (shZiNum > 3)
                    {
                        AddSquare2(PlayManagement.squares[i + (j + 1) * PlayManagement.line]);
                    }
                }
                else
                {
                    if (PlayManagement.squares2.Count>2)
                    {
                        if (clickSquare != null)
                        {
                            if (PlayManagement.squares2.Contains(clickSquare))
                            {
                                a1 = clickSquare;
                            }
                            else
                            {
                                a1 = PlayManagement.squares2[UnityEngine.Random.Range(0, PlayManagement.squares2.Count)];
                            }
                        }
                        else
                        {
                            a1 = PlayManagement.squares2[UnityEngine.Random.Range(0, PlayManagement.squares2.Count)];
                        }
                    }
                    else { PlayManagement.squares2.Clear(); }
                    // A column run of 4 ended by a mismatch turns its last tile (the one at j)
                    // into hengXiao, and a run of 5 or more turns it into caiSeNiao; the count
                    // then restarts.
                    if (shZiNum == 4)
                    {
                        PlayManagement.squares[i + (j) * PlayManagement.line].GetComponent<PlaySquare>().SetJN(PlaySquare.PlaySquareJN.hengXiao);
                    }
                    if (shZiNum >= 5)
                    {
                        PlayManagement.squares[i + (j) * PlayManagement.line].GetComponent<PlaySquare>().SetJN(PlaySquare.PlaySquareJN.caiSeNiao);
                    }
                    shZiNum = 1;
                }
            }
        }
        // Row scan: for each y the loop walks along x. Here the next tile must be in the effective
        // state, instead of sharing the current tile's state.
        for (int j = 0; j < MapData.column - 1; j++)//横排查找
        {
            shZiNum = 1;
            int crossBonus = 0;
            for (int i = 0; i < MapData.line - 1; i++)
            {
                int a = i + (j) * PlayManagement.line;
                int b = i + 1 + (j) * PlayManagement.line;
                GameObject a1 = PlayManagement.squares[a];
                GameObject b1 = PlayManagement.squares[b];
                bool f = false;
                PlaySquare.PlaySquareJN jn = b1.GetComponent<PlaySquare>().GetJN();
                if (jn == PlaySquare.PlaySquareJN.duSu || jn == PlaySquare.PlaySquareJN.maoQiu || jn == PlaySquare.PlaySquareJN.caiSeNiao)
                {
                    f = true;//特殊技能不会加入动画
                }
                if (a1.GetComponent<UISprite>().fillAmount == 0 || b1.GetComponent<UISprite>().fillAmount == 0)
                {
                    f = true;
                }

                if (a1.GetComponent<PlaySquare>().GetType() == b1.GetComponent<PlaySquare>().GetType() && b1.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.effective && !f
                    && a1.GetComponent<PlaySquare>().GetJN() != PlaySquare.PlaySquareJN.caiSeNiao && a1.GetComponent<PlaySquare>().GetJN() != PlaySquare.PlaySquareJN.maoQiu)
                {
                    shZiNum++;
                    // A horizontal run that passes through a tile already taken by the vertical
                    // scan marks a crossing; crossBonus = 3 is then added to the count at three, so an L
                    // or T shape of 3 + 3 gives 6 and passes the > 5 test below.
                    if (PlayManagement.squares2.Contains(a1))
                    {
                        JNOBJ2 = a1;
                        crossBonus = 3;
                    }
                    if (PlayManagement.squares2.Contains(b1))
                    {
                        JNOBJ2 = b1;
                        crossBonus = 3;
                    }
                        if (shZiNum == 3)
                    {
                        shZiNum += crossBonus;
                        AddSquare2(PlayManagement.squares[i + 1 + (j) * PlayManagement.line]);
                        AddSquare2(PlayManagement.squares[i + (j) * PlayManagement.line]);
                        AddSquare2(PlayManagement.squares[i - 1 + (j) * PlayManagement.line]);
                    }
                    if (shZiNum > 3)
                    {
                        AddSquare2(PlayManagement.squares[i + 1 + (j) * PlayManagement.line]);
                    }
                    // At a crossing, the shared tile becomes baoZha; crossBonus is set back to 0 first
                    // so that one crossing makes only one bomb.
                    if (shZiNum > 5 && crossBonus!=0)
                    {
                        crossBonus = 0;
                        try
                        {
                            // If the crossing tile already has a skill, up to three earlier
                            // entries of squares2 are tried for one with normal. An index below
                            // zero throws and is logged, and the bomb then goes on the current
                            // JNOBJ2.
                            if (JNOBJ2.GetComponent<PlaySquare>().GetJN() != PlaySquare.PlaySquareJN.normal)
                            {
                                int m = 0;
                                while (m < 3)
                                {
                                    m++;
                                    GameObject go = PlayManagement.squares2[(PlayManagement.squares2.IndexOf(JNOBJ2)) - m];
                                    if (go.GetComponent<PlaySquare>().GetJN() == PlaySquare.PlaySquareJN.normal)
                                    {
                                        JNOBJ2 = go;
                                        break;
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                            Debug.Log("位移玩法合成爆炸技能失败·····");
                        }
                        JNOBJ2.GetComponent<PlaySquare>().SetJN(PlaySquare.PlaySquareJN.baoZha);
                        JNOBJ2 = null;
                    }
                }
                else
                {
                    if (PlayManagement.squares2.Count > 0)
                    {
                        if (clickSquare != null)
                        {
                            if (PlayManagement.squares2.Contains(clickSquare))
                            {
                                a1 = clickSquare;
                            }
                            else
                            {
                                a1 = PlayManagement.squares2[UnityEngine.Random.Range(0, PlayManagement.squares2.Count)];
                            }
                        }
                        else
                        {
                            a1 = PlayManagement.squares2[UnityEngine.Random.Range(0, PlayManagement.squares2.Count)];
                        }
                    }
                    // A row run of 4 ended by a mismatch puts shuXiao on its last tile,
                    // squares[a], and a run of exactly 5 puts caiSeNiao there. With a crossing the
                    // count can reach 6 or more, which sets neither here.
                    GameObject jnObj= null;
                    if (shZiNum > 3)
                    {
                        jnObj = PlayManagement.squares[a];
                    }

                    if (shZiNum == 4)
                    {
                        jnObj.GetComponent<PlaySquare>().SetJN(PlaySquare.PlaySquareJN.shuXiao);                        
                    }
                    if (shZiNum == 5)
                    {
                        jnObj.GetComponent<PlaySquare>().SetJN(PlaySquare.PlaySquareJN.caiSeNiao);
                    }
                    shZiNum = 1;
                }
            }
        }
        // Matching is done, so the pressed tile is released before scoring.
        clickSquare = null;


        // The per-tile score depends on how many tiles matched in this pass, and it is added once
        // for each of them.
        int score = Numerical.GetCountScore(PlayManagement.squares2.Count);

        // A match kills the tiles and schedules ChekStop after 2 seconds and another scan after
        // 0.5 seconds, for tiles that fall into new runs. It also empties breakOBJ so the matched
        // swaps stay.
        if (PlayManagement.squares2.Count > 0)
        {
            isOneDown = false;
            CancelInvoke("ChekStop");
            Invoke("ChekStop", 2);
            CancelInvoke("Check1Miao");
            breakOBJ.Clear();
            CancelInvoke("examineSquare");
            Invoke("examineSquare", 0.5f);
            for (int i = 0; i < squares2.Count; i++)
            {
                GameObject go = squares2[i];
                go.GetComponent<PlaySquare>().SetDie();
                PlayManagement.SetGameScore(score);
            }
            PlayManagement.squares2.Clear();            
        }
        else
        {
            if (PlayManagement.squares2.Count > 0)
            {
                return;
            }
            else
            {
                // With no match, every tile moved during the drag goes back to its saved cell. A
                // breakUpobj of (0,0) is treated as nothing to restore, and after the move it is
                // set to (-1,-1).
                foreach (GameObject obj in breakOBJ)
                {
                    
                    PlaySquare ps = obj.GetComponent<PlaySquare>();
                    if (ps.breakUpobj.x == 0 && ps.breakUpobj.y == 0)
                    {
                    }
                    else
                    {
                        ps.SetMovePosition(ps.getXY(ps.breakUpobj, 0, 0));
                        // go1 is the tile in its current cell and go2 the tile in the cell it
                        // left; swapping their list entries and xy puts both back. Example: a tile
                        // saved at (2,3) and now at (4,3) swaps with whatever sits at (2,3).
                        GameObject go1 = PlayManagement.squares[(int)(ps.xy.x + ps.xy.y * PlayManagement.line)];
                        GameObject go2 = PlayManagement.squares[(int)(ps.breakUpobj.x + ps.breakUpobj.y * PlayManagement.line)];
                        GameObject go3 = PlayManagement.squares[(int)(ps.xy.x + ps.xy.y * PlayManagement.line)];
                        PlayManagement.squares[(int)(ps.xy.x + ps.xy.y * PlayManagement.line)] = PlayManagement.squares[(int)(ps.breakUpobj.x + ps.breakUpobj.y * PlayManagement.line)];
                        PlayManagement.squares[(int)(ps.breakUpobj.x + ps.breakUpobj.y * PlayManagement.line)] = go3;
                        Vector2 v2 = go1.GetComponent<PlaySquare>().xy;
                        go1.GetComponent<PlaySquare>().xy = go2.GetComponent<PlaySquare>().xy;
                        go2.GetComponent<PlaySquare>().xy = v2;
                        ps.breakUpobj = new Vector2(-1, -1);
                    }
                }
            }
            breakOBJ.Clear();
        }
        PlayManagement.squares2.Clear();
    }

    /// <summary>
    /// Adds a tile only once; otherwise runs that overlap across both scans, such as a crossing's
    /// shared tile, would be killed and scored twice.
    /// </summary>
    void AddSquare2(GameObject obj)
    {
        if (!(PlayManagement.squares2.Contains(obj)))
        {
            PlayManagement.squares2.Add(obj);
        }
    }
    /// <summary>
    /// Applies an active item to the pressed tile. The hammer targets obj through
    /// CheckMoFaChui2(2). The forced swap fills QiangZhiJiaoHuanobj first and QiangZhiJiaoHuanobj2
    /// next, or both when obj2 is given. It clears the second unless it lies within one cell of the
    /// first on both axes: (2,2) with (3,3) stays, while (2,2) with (4,2) is cleared. Either item
    /// sets clickSquare to null, which ends the drag in ClickSquare.
    /// </summary>
    void CheckDaoJu(GameObject obj,GameObject obj2)
    {
        if (GameControl.isMoFaChui)
        {
            GameControl.moFaChuiMuBiao = obj;
            CheckMoFaChui2(2);
            clickSquare = null;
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
                Vector2 v2 = GameControl.QiangZhiJiaoHuanobj.GetComponent<PlaySquare>().xy;
                Vector2 v3 = GameControl.QiangZhiJiaoHuanobj2.GetComponent<PlaySquare>().xy;
                if ((int)Mathf.Abs(v2.x - v3.x) > 1 || (int)Mathf.Abs(v2.y - v3.y) > 1)
                {
                    GameControl.QiangZhiJiaoHuanobj2 = null;
                }

            }
            clickSquare = null;
        }
    }
    /// <summary>
    /// Crossing tile found by the row scan, which becomes the bomb; it is reset to null after use.
    /// </summary>
    GameObject JNOBJ2;
    /// <summary>
    /// Runs shiXiao seconds after a press and ends the drag. If squares2 holds more than two tiles
    /// it stops there, leaving checkmiao set and breakOBJ in place. Otherwise it re-enables presses
    /// and returns each moved tile to its saved cell, the same way examineSquare does.
    /// </summary>
    void Check1Miao2()
    {
       
            currentSquare = null;
            clickSquare = null;
            isMove = false;
        if (PlayManagement.squares2.Count > 2)
        {
            return;
        }
        resetmiao();
        foreach (GameObject obj in breakOBJ)
            {
                PlaySquare ps = obj.GetComponent<PlaySquare>();
                if (ps.breakUpobj.x == 0 && ps.breakUpobj.y == 0)
                {
                }
                else
                {
                    ps.SetMovePosition(ps.getXY(ps.breakUpobj, 0, 0));

                    GameObject go1 = PlayManagement.squares[(int)(ps.xy.x + ps.xy.y * PlayManagement.line)];
                    GameObject go2 = PlayManagement.squares[(int)(ps.breakUpobj.x + ps.breakUpobj.y * PlayManagement.line)];
                    GameObject go3 = PlayManagement.squares[(int)(ps.xy.x + ps.xy.y * PlayManagement.line)];
                    PlayManagement.squares[(int)(ps.xy.x + ps.xy.y * PlayManagement.line)] = PlayManagement.squares[(int)(ps.breakUpobj.x + ps.breakUpobj.y * PlayManagement.line)];
                    PlayManagement.squares[(int)(ps.breakUpobj.x + ps.breakUpobj.y * PlayManagement.line)] = go3;

                    Vector2 v2 = go1.GetComponent<PlaySquare>().xy;
                    go1.GetComponent<PlaySquare>().xy = go2.GetComponent<PlaySquare>().xy;
                    go2.GetComponent<PlaySquare>().xy = v2;

                    ps.breakUpobj = new Vector2(-1, -1);


                }
            }
            breakOBJ.Clear();

    }

    /// <summary>
    /// Like Check1Miao2, but it first requires both tiles of a swap and no heiBan object, and it
    /// calls SetCheckSameType on both before putting moved tiles back; it leaves checkmiao as it
    /// is.
    /// </summary>
    void Check1Miao()
    {       
        if (GameObject.Find("heiBan") != null)
        {
            return;
        }
        if (currentSquare == null || clickSquare == null)
        {
            return;
        }

        currentSquare.GetComponent<PlaySquare>().SetCheckSameType();
        clickSquare.GetComponent<PlaySquare>().SetCheckSameType();

        currentSquare = null;
        clickSquare = null;
        isMove = false;


        foreach (GameObject obj in breakOBJ)
        {
            PlaySquare ps = obj.GetComponent<PlaySquare>();
            if (ps.breakUpobj.x == 0 && ps.breakUpobj.y == 0)
            {
            }
            else
            {
                ps.SetMovePosition(ps.getXY(ps.breakUpobj, 0, 0));

                GameObject go1 = PlayManagement.squares[(int)(ps.xy.x + ps.xy.y * PlayManagement.line)];//操作方块
                GameObject go2 = PlayManagement.squares[(int)(ps.breakUpobj.x + ps.breakUpobj.y * PlayManagement.line)];//被归位的方块
                GameObject go3 = PlayManagement.squares[(int)(ps.xy.x + ps.xy.y * PlayManagement.line)];
                PlayManagement.squares[(int)(ps.xy.x + ps.xy.y * PlayManagement.line)] = PlayManagement.squares[(int)(ps.breakUpobj.x + ps.breakUpobj.y * PlayManagement.line)];
                PlayManagement.squares[(int)(ps.breakUpobj.x + ps.breakUpobj.y * PlayManagement.line)] = go3;

                Vector2 v2 = go1.GetComponent<PlaySquare>().xy;
                go1.GetComponent<PlaySquare>().xy = go2.GetComponent<PlaySquare>().xy;
                go2.GetComponent<PlaySquare>().xy = v2;

                ps.breakUpobj = new Vector2(-1, -1);
            }

        }
        breakOBJ.Clear();


    }

    /// <summary>
    /// Coroutine that waits time seconds, then checks the rope rule for PlayManagement.a1 and b1,
    /// which must be set by then. When the move is blocked, both squares are sent to the positions
    /// of their own xy, so they animate back with no list change. The result is left in
    /// PlayManagement.ismoveEnd.
    /// </summary>
    public IEnumerator DelayToInvokeDo(float time, direction direction, GameObject square, GameObject s2)
    {
        yield return new WaitForSeconds(time);
        PlayManagement.ismoveEnd = chekShengZi(direction);
        if (!PlayManagement.ismoveEnd)
        {
            square.GetComponent<PlaySquare>().SetMovePosition(square.GetComponent<PlaySquare>().getXY(square.GetComponent<PlaySquare>().xy, 0, 0));
            s2.GetComponent<PlaySquare>().SetMovePosition(s2.GetComponent<PlaySquare>().getXY(s2.GetComponent<PlaySquare>().xy, 0, 0));
        }
    }

    /// <summary>
    /// Reads both map layers, mapdata then mapdata2, at the cells of a1 (the moving tile) and b1
    /// (the target). Up is blocked by 12 on the moving cell or 13 on the target, down by 13 or 12,
    /// left by 14 or 15, and right by 15 or 14. A block sets a1 to null and returns false; the
    /// method returns true only when both layers are clear.
    /// </summary>
    private static bool chekShengZi(direction direction)
    {
        PlaySquare p1 = PlayManagement.a1.GetComponent<PlaySquare>();
        PlaySquare p2 = PlayManagement.b1.GetComponent<PlaySquare>();
        int p1x = (int)p1.xy.x;
        int p1y = (int)p1.xy.y;

        int p2x = (int)p2.xy.x;
        int p2y = (int)p2.xy.y;

        for (int i = 0; i < 2; i++)
        {
            int j, k;
            if (i == 0)
            {
                j = MapData.mapdata[p1x, p1y];
                k = MapData.mapdata[p2x, p2y];
            }
            else
            {
                j = MapData.mapdata2[p1x, p1y];
                k = MapData.mapdata2[p2x, p2y];
            }

            switch (direction)
            {
                case direction.up:
                    if (j == 12 || k == 13)
                    {
                        PlayManagement.a1 = null;
                        return false;
                    }
                    break;
                case direction.down:
                    if (j == 13 || k == 12)
                    {
                        PlayManagement.a1 = null;
                        return false;
                    }
                    break;
                case direction.left:
                    if (j == 14 || k == 15)
                    {
                        PlayManagement.a1 = null;
                        return false;
                    }
                    break;
                case direction.right:
                    if (j == 15 || k == 14)
                    {
                        PlayManagement.a1 = null;
                        return false;
                    }
                    break;
                default:
                    break;
            }
        }
        return true;
    }
}
