/*
 * Runs a drag-and-drop match board. The player lifts a tile that has an empty side and drops it
 * into an empty cell, or into the lowest empty cell of a column. examineSquare and XiaoChu scan
 * the squares list, stored row by row with line cells per row, and use the recursive checkSquare
 * to gather same-type runs into squares3. Runs of three or more score and are cleared, and longer
 * runs give a skill tile. Timers chain these steps, isXiao blocks new scans while a clear is
 * pending, and chuBing refills the top row when few tiles remain.
 */
using UnityEngine;
using System.Collections.Generic;

public class Logic5 : PlayManagement {
    /// <summary>
    /// Square last hovered during a drag. A run that contains it gets its skill on this cell in
    /// XiaoChu; otherwise examineSquare sets it to null.
    /// </summary>
    public static GameObject yidongOBJ;
    public PlaySquare.PlaySquareJN jnIndex;

    /// <summary>
    /// isCheckXiaoChu asks Update for one scan on the next frame; isMove is true from pick-up until
    /// the drag ends.
    /// </summary>
    public static bool isCheckXiaoChu, isMove;

    /// <summary>
    /// Visual clone of the picked tile that follows the cursor; it is destroyed when the tile is
    /// placed.
    /// </summary>
    public static GameObject clickSquare;
    /// <summary>
    /// True while a clear is scheduled, so examineSquare skips new scans; ReSetXiao resets it after
    /// 0.1 s, and XiaoChu resets it at its end.
    /// </summary>
    private bool isXiao = false;
    /// <summary>
    /// Type and skill of the picked tile, kept so the drop can write them into the target cell
    /// after the source cell was emptied.
    /// </summary>
    PlaySquare.PlaySquareType type;
    PlaySquare.PlaySquareJN jn;
    GameObject zhobj;
    /// <summary>
    /// lastEmpty is the last empty cell hovered during the drag and is used by the release
    /// fallback; pickedFrom is the source cell, used as the last choice when a column is full.
    /// </summary>
    PlaySquare lastEmpty, pickedFrom;
    /// <summary>
    /// Size of the run that examineSquare rewarded at once, or -1 when it left the reward to
    /// XiaoChu.
    /// </summary>
    int rewardedCount;
    /// <summary>
    /// Cells of the run being gathered by checkSquare; cleared before each cell is scanned.
    /// </summary>
    public List<GameObject> squares3 = new List<GameObject>();
    /// <summary>
    /// Order in which checkSquare tries neighbours; position i in this array matches the isCheck
    /// flag for that direction.
    /// </summary>
    PlayManagement.direction[] direction = { PlayManagement.direction.up, PlayManagement.direction.down, PlayManagement.direction.left, PlayManagement.direction.right };
    private static float downX, downY ,moveX,moveY;
    public static GameObject shouZhiOBJ = null;
    // Use this for initialization
    void Start() {

        ca = GameObject.Find("Camera").GetComponent<Camera>();
        // Runs the first scan after 3 s; from then on, chuBing checks once per second whether to
        // refill.
        Invoke("examineSquare", 3f);
        InvokeRepeating("chuBing", 3f, 1f);
    }

    // Update is called once per frame
    void Update() {
        // Clears the flag before the scan, so each request runs exactly one scan.
        if (isCheckXiaoChu == true) {
            isCheckXiaoChu = false;
            examineSquare();
        }
    }

    /// <summary>
    /// Besides the check, a null or non-tile argument ends the drag by clearing isMove. Once the
    /// clone has been destroyed, this returns false.
    /// </summary>
    private bool CheckclickSquare(GameObject c) {

        if (c != null && c.GetComponent<PlaySquare>() != null) {
            return true;
        }

        isMove = false;
        return false;

    }
    //拖动图标
    public void ClickSquare() {
        // Pick-up phase, which runs only on the frame the button goes down while no drag is
        // active.
        if (!isMove && Input.GetMouseButtonDown(0)) {
            // Ignores input once both the time and the step counter are at or below zero.
            if (RankData.shiJian <= 0 && RankData.buShu <= 0) {
                return;
            }

            // Tutorial cleanup: in level 14, a tap while the JX9_2 hint is on screen removes the
            // hint and ends the tutorial.
            if (RankData.rank == 14) {
                GameObject hint = GameObject.Find("JX9_2(Clone)");
                if (hint != null) {
                    Destroy(GameObject.Find("JX9_2(Clone)"));
                  
                     Destroy(GameObject.Find("juQing"));
                     RankData.jiaochengIndex = -1;
                }
            }
            isDuSU = false;
            // In tutorial step 3, the tutorial advances by calling CheckJX when its index is 2.
            switch (RankData.jiaochengIndex) {
                case 3:
                    JiaoXue j = FindObjectOfType(typeof(JiaoXue)) as JiaoXue;
                    if (j.JiaoXueIndex == 2) {
                        j.CheckJX();
                    }
                    break;
            }
            isMove = true;
            downX = Input.mousePosition.x;
            downY = Input.mousePosition.y;

            Ray ray = UnityEngine.Camera.main.ScreenPointToRay(Input.mousePosition); // 从摄像机发出到点击坐标的射线  

            RaycastHit mOut;

            if (Physics.Raycast(ray, out mOut)) {  //判断是否点击到场景里的物体  
                shouZhiOBJ = null;
                GameObject obj = mOut.collider.gameObject;
                PlaySquare ps = obj.GetComponent<PlaySquare>();
                //不是空 并且不是 无效
                if (CheckclickSquare(obj) && ps.GetST() == PlaySquare.PlaySquareST.effective && GetOBJOK(obj)) {
                    if (ps.GetJN() != PlaySquare.PlaySquareJN.shuTeng &&
                        ps.GetJN() != PlaySquare.PlaySquareJN.duSu &&
                        ps.GetJN() != PlaySquare.PlaySquareJN.maoQiu) {
                        pickedFrom = obj.GetComponent<PlaySquare>();
                        // The clone becomes the dragged image; its collider is off so the drag
                        // raycasts hit the board cells under it.
                        clickSquare = Instantiate(obj) as GameObject;
                        clickSquare.GetComponent<BoxCollider>().enabled = false;
                        clickSquare.transform.parent = obj.transform.parent;
                        clickSquare.transform.localScale = Vector3.one;
                        PlaySquare ps2 = obj.GetComponent<PlaySquare>();

                        // Empties the source cell at once, setting its skill to wu and its state
                        // to invalid; the skill is saved in jn first and the type in type.
                        jn = ps2.GetJN();
                        ps2.SetJN(PlaySquare.PlaySquareJN.wu);
                        ps2.SetST(PlaySquare.PlaySquareST.invalid);

                        type = ps2.GetType();
                        LianJi();
                        YiBu();

                        if (RankData.rank == 15) {

                            RankData.jiaochengIndex = -1;
                            Destroy(GameObject.Find("JX15_1(Clone)"));
                            Destroy(GameObject.Find("juQing"));
                        }
                        if (RankData.rank == 14) {
                            Destroy(GameObject.Find("JX9_1(Clone)"));
                            Destroy(GameObject.Find("juQing"));
                        }
                    }
                }

            }
        }
        //放开后移动图标
        if (isMove && clickSquare != null) {
            // Drag phase, which runs every frame while a clone exists.
            Ray ray = UnityEngine.Camera.main.ScreenPointToRay(Input.mousePosition); // 从摄像机发出到点击坐标的射线  
            RaycastHit mOut;
            if (Physics.Raycast(ray, out mOut)) {  //判断是否点击到场景里的物体  
                GameObject obj = mOut.collider.gameObject;
                PlaySquare ps2 = obj.GetComponent<PlaySquare>();
                // Over a button the drag ends; on release the fallback below still places the tile.
                if (ps2 == null) {
                    isMove = false;
                } else {
                    yidongOBJ = obj;
                    // Remembers an empty cell under the cursor for the release fallback.
                    if (ps2.GetST() == PlaySquare.PlaySquareST.invalid) {
                        lastEmpty = ps2;
                    }
                    // The clone follows the cursor only over filled cells above the bottom row
                    // whose sprite fill is above zero; elsewhere it stays where it was.
                    if (ps2.GetST() != PlaySquare.PlaySquareST.invalid && ps2.xy.y > 0 && obj.GetComponent<UISprite>().fillAmount > 0) {
                        zhobj = obj;
                        clickSquare.transform.position = ca.ScreenToWorldPoint(Input.mousePosition);
                    }
                }
            }
        }

        // Release: schedules a scan 0.3 s later to match the tile just dropped.
        if (isMove && Input.GetMouseButtonUp(0) && CheckclickSquare(clickSquare)) {
            Invoke("examineSquare", 0.3f);
            isMove = false;
            Ray ray = UnityEngine.Camera.main.ScreenPointToRay(Input.mousePosition); // 从摄像机发出到点击坐标的射线  
            RaycastHit mOut;
            if (Physics.Raycast(ray, out mOut)) {  //判断是否点击到场景里的物体  
                GameObject obj = mOut.collider.gameObject;
                if (obj == null || obj.GetComponent<PlaySquare>() == null) {
                    return;
                }
                // Cleared here so the fallback below skips a release that landed on a tile.
                lastEmpty = null;

                PlaySquare ps = obj.GetComponent<PlaySquare>();

                // Empty target: the saved type and skill go straight into it.
                if (obj != clickSquare && ps.GetST() == PlaySquare.PlaySquareST.invalid) {

                    ps.SetST(PlaySquare.PlaySquareST.effective);
                    ps.GetComponent<UISprite>().enabled = true;
                    ps.SetType(type);
                    ps.SetJN(jn);
                    Destroy(clickSquare);
                } else if (obj != clickSquare && ps.GetST() == PlaySquare.PlaySquareST.effective) {
                    // Dropping onto a filled cell puts the tile in the lowest empty cell of that
                    // column, scanning i upward. Index = i * line + x, e.g. line 7, x 2, i 3 gives
                    // 23. A full column sends the tile back to the cell it was picked from.
                    for (int i = 0; i <= column; i++) {
                        PlaySquare p = i < column ? squares[i * line + (int)ps.xy.x].GetComponent<PlaySquare>() : pickedFrom;
                        if (p.GetST() == PlaySquare.PlaySquareST.invalid) {
                            p.SetST(PlaySquare.PlaySquareST.effective);
                            p.GetComponent<UISprite>().enabled = true;
                            p.SetType(type);
                            p.SetJN(jn);
                            Destroy(clickSquare);
                            break;
                        }
                    }



                }


            }
        }
        // Fallback placement, reached when the release branch neither placed the tile nor
        // returned, for example when the ray hit nothing or the drag had already ended over a
        // non-tile. The tile drops to the lowest empty cell in the column of the last empty cell
        // hovered; if that cell is filled by now, nothing is placed.
        if (Input.GetMouseButtonUp(0)) {
            if (lastEmpty == null) {
                return;
            }

            if (lastEmpty.GetST() != PlaySquare.PlaySquareST.effective) {
                for (int i = 0; i < column; i++) {
                    PlaySquare p = squares[i * line + (int)lastEmpty.xy.x].GetComponent<PlaySquare>();
                    if (p.GetST() == PlaySquare.PlaySquareST.invalid) {
                        p.SetST(PlaySquare.PlaySquareST.effective);
                        p.GetComponent<UISprite>().enabled = true;
                        p.SetType(type);
                        p.SetJN(jn);

                        Destroy(clickSquare);
                        break;
                    }

                }

            }
            lastEmpty = null;
        }
    }

    void ReSetXiao() {
        isXiao = false;
    }

    int examineCount = 0;
    /// <summary>
    /// Finds the first run of three or more, starting from every cell except the top row, and
    /// schedules its clearing. For a run of four or more without the dragged tile, the last tile in
    /// squares3 gets its skill at once; otherwise rewardedCount becomes -1 and XiaoChu picks the
    /// tile.
    /// </summary>
    public void examineSquare() {
        examineCount++;
        if (!isXiao) {

            // Skips the last line entries, which form the top row that refreshSquare2 fills, as
            // scan starts.
            for (int i = 0; i < squares.Count - line; i++) {

                squares3.Clear();
                GameObject obj = squares[i];
                if (obj.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.effective) {
                    checkSquare(obj);
                }

                if (squares3.Count >= 3) {


                    int runLength = squares3.Count;


                    if (!squares3.Contains(yidongOBJ)) {
                        yidongOBJ = null;
                    }
                    // Skill by run size: 4 gives baoZha, 5 gives shuXiao, 6 gives hengXiao, and 7
                    // or more clears every effective cell through DieAll. For example, a run of 5
                    // puts shuXiao on squares3[4].
                    if (squares3.Count >= 4 && yidongOBJ == null) {
                        rewardedCount = squares3.Count;
                        PlaySquare ps2 = squares3[squares3.Count - 1].GetComponent<PlaySquare>();
                        if (runLength >= 7) {
                            DieAll(ps2.gameObject);
                        } else if (runLength == 6) {
                            ps2.SetJN(PlaySquare.PlaySquareJN.hengXiao);
                        } else if (runLength == 5) {
                            ps2.SetJN(PlaySquare.PlaySquareJN.shuXiao);
                        } else if (runLength == 4) {
                            ps2.SetJN(PlaySquare.PlaySquareJN.baoZha);
                        }

                    } else {
                        //交换身位 之后 有四个也不用
                        rewardedCount = -1;
                    }
                    // New scans are allowed again after 0.1 s; at 0.2 s XiaoChu clears the run and
                    // a new scan looks for cascades. The loop stops at the first run, so any other
                    // runs wait for those later scans.
                    isXiao = true;
                    Invoke("ReSetXiao", 0.1f);
                    Invoke("XiaoChu", 0.2f);
                    Invoke("examineSquare", 0.2f);

                    break;

                } else {
                    PlayManagement.squares3.Clear();
                }
            }
        }
        // Clears the isCheck flags set by checkSquare on every cell, so the next scan can walk the
        // board again.
        for (int i = 0; i < squares.Count; i++) {
            PlaySquare ps = squares[i].GetComponent<PlaySquare>();
            for (int j = 0; j < ps.isCheck.Length; j++) {
                ps.isCheck[j] = false;
            }
        }
    }

    /// <summary>
    /// Slower clear cycle: clearing happens after 1 s and a new scan after 2 s.
    /// </summary>
    public void XiaoChu2() {
        Invoke("XiaoChu", 1.0f);
        Invoke("examineSquare", 2f);
    }
    public void XiaoChu() {
        // In tutorial step 3 or 9, the tutorial advances when its index is 1.
        switch (RankData.jiaochengIndex) {
            case 3:
            case 9:
                JiaoXue j = FindObjectOfType(typeof(JiaoXue)) as JiaoXue;
                if (j.JiaoXueIndex == 1) {
                    j.CheckJX();
                }
                break;
        }

        // runLength keeps the size of the run found for the current cell. In each iteration the cells of
        // the run are added to squares2, so they are removed after the scan.
        int runLength = 1;

        for (int i = 0; i < squares.Count - line; i++) {
            squares3.Clear();
            GameObject obj = squares[i];
            if (obj.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.effective) {
                checkSquare(obj);
            }
            runLength = squares3.Count;
            if (squares3.Count >= 3) {

                // Score is the per-tile value for the run size times the run length; for example,
                // if GetCountScore(4) returned 20, the run would add 80.
                int score = Numerical.GetCountScore(squares3.Count);
                SetGameScore(score * squares3.Count);

                int j = 0;
                foreach (GameObject o in squares3) {
                    squares2.Add(o);
                    if (yidongOBJ != null) {
                        if (squares3.Contains(yidongOBJ)) {
                            j = squares3.Count + 1;
                        } else {
                            j++;
                        }
                    } else {
                        j++;
                    }

                }
            }
            bool checkb = false;
            // When examineSquare left the reward to this method (rewardedCount below 3) and the
            // run has four or more tiles, the second-to-last tile in squares3 becomes yidongOBJ
            // and gets the skill. Otherwise only a run that contains the dragged tile gives one.
            if (runLength > 3 && rewardedCount < 3) {
                yidongOBJ = squares3[squares3.Count - 2];
                checkb = true;
            }
            if ((yidongOBJ != null && squares3.Contains(yidongOBJ)) || checkb) {

                PlaySquare ps2 = squares[squares.IndexOf(yidongOBJ)].GetComponent<PlaySquare>();
                // Same size-to-skill table as in examineSquare.
                if (runLength >= 7) {
                    DieAll(ps2.gameObject);
                } else if (runLength == 6) {
                    ps2.SetJN(PlaySquare.PlaySquareJN.hengXiao);
                } else if (runLength == 5) {
                    ps2.SetJN(PlaySquare.PlaySquareJN.shuXiao);
                } else if (runLength == 4) {
                    ps2.SetJN(PlaySquare.PlaySquareJN.baoZha);
                }

            }


        }


        for (int i = 0; i < squares2.Count; i++) {
            PlaySquare ps2 = squares2[i].GetComponent<PlaySquare>();
            //是树藤
            if (ps2.SquareTime <= 0) {
                if (ps2.GetJN() == PlaySquare.PlaySquareJN.shuTeng) {
                    ps2.SetJN(PlaySquare.PlaySquareJN.wu);
                    Destroy(ps2.gameObject.transform.FindChild("jn").gameObject);
                } else {
                    squares2[i].GetComponent<UISprite>().enabled = false;
                    ps2.SetDie();
                }

            }
        }

        // Emptied so the next XiaoChu starts a fresh batch.
        squares2.Clear();

        isXiao = false;
    }


    /// <summary>
    /// Works only outside tutorials (jiaochengIndex -1); fills each empty cell of the top row, the
    /// last line entries, with a random allowed type.
    /// </summary>
    public void refreshSquare2() {
        if (RankData.jiaochengIndex != -1) {
            return;
        }
        for (int i = squares.Count - line; i < squares.Count; i++) {
            GameObject obj = squares[i];
            if (obj.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.invalid) {
                squares[i].GetComponent<UISprite>().enabled = true;
                squares[i].GetComponent<PlaySquare>().SetST(PlaySquare.PlaySquareST.effective);
                squares[i].GetComponent<PlaySquare>().SetType(GetRandomType());
            }

        }

    }

    /// <summary>
    /// Random.Range with ints excludes the upper bound, so any entry of RankData.yuanSu can be
    /// chosen; for example, yuanSu {2, 5} gives type 2 or 5.
    /// </summary>
    private PlaySquare.PlaySquareType GetRandomType() {
        int index = Random.Range(0, RankData.yuanSu.Length);
        return (PlaySquare.PlaySquareType)RankData.yuanSu[index];
    }

    /// <summary>
    /// Recursive flood fill from obj over same-type, effective neighbours, adding each matched pair
    /// to squares3. isCheck[d] is set before following direction d from a cell, so each direction
    /// from each cell is followed at most once, which ends the recursion. The flags stay set until
    /// examineSquare clears them.
    /// </summary>
    private void checkSquare(GameObject obj) {
        for (int i = 0; i < direction.Length; i++) {
            switch (direction[i]) {
                case PlayManagement.direction.up:
                    // Up stops at row column - 2, so cells above that row are never joined to a
                    // run.
                    if (obj.GetComponent<PlaySquare>().xy.y == column - 2 || obj.GetComponent<PlaySquare>().isCheck[0]) {
                        break;
                    }
                    if (obj.GetComponent<PlaySquare>().xy.y < column - 2) {
                        GameObject temp = squares[squares.IndexOf(obj) + line];
                        // Neighbours are found by index (plus or minus line for up and down, plus
                        // or minus 1 for left and right); the coordinate compare rejects a cell
                        // from another column or row.
                        if (obj.GetComponent<PlaySquare>().xy.x != temp.GetComponent<PlaySquare>().xy.x) {
                            break;
                        }
                        if (temp.GetComponent<PlaySquare>().GetST() != PlaySquare.PlaySquareST.effective) {
                            break;
                        }
                        if (temp.GetComponent<PlaySquare>().GetType() == obj.GetComponent<PlaySquare>().GetType()) {
                            obj.GetComponent<PlaySquare>().isCheck[0] = true;
                            checkSquare(temp);
                            AddSquare(temp);
                            AddSquare(obj);
                        }
                    }
                    break;
                case PlayManagement.direction.down:
                    if (obj.GetComponent<PlaySquare>().xy.y == 0 || obj.GetComponent<PlaySquare>().isCheck[1]) {
                        break;
                    }
                    GameObject temp2 = squares[squares.IndexOf(obj) - line];
                    if (obj.GetComponent<PlaySquare>().xy.x != temp2.GetComponent<PlaySquare>().xy.x) {
                        break;
                    }
                    if (temp2.GetComponent<PlaySquare>().GetST() != PlaySquare.PlaySquareST.effective) {
                        break;
                    }
                    if (temp2.GetComponent<PlaySquare>().GetType() == obj.GetComponent<PlaySquare>().GetType()) {
                        obj.GetComponent<PlaySquare>().isCheck[1] = true;
                        checkSquare(temp2);
                        AddSquare(temp2);
                        AddSquare(obj);
                    }
                    break;
                case PlayManagement.direction.left:
                    // Edge cells at x 0 or x line - 1 skip the side that has no neighbour.
                    if (obj.GetComponent<PlaySquare>().xy.x == 0 || obj.GetComponent<PlaySquare>().isCheck[2]) {
                        break;
                    }
                    GameObject temp3 = squares[squares.IndexOf(obj) - 1];
                    if (obj.GetComponent<PlaySquare>().xy.y != temp3.GetComponent<PlaySquare>().xy.y) {
                        break;
                    }
                    if (temp3.GetComponent<PlaySquare>().GetST() != PlaySquare.PlaySquareST.effective) {
                        break;
                    }
                    if (temp3.GetComponent<PlaySquare>().GetType() == obj.GetComponent<PlaySquare>().GetType()) {
                        obj.GetComponent<PlaySquare>().isCheck[2] = true;
                        checkSquare(temp3);
                        AddSquare(temp3);
                        AddSquare(obj);
                    }
                    break;
                case PlayManagement.direction.right:

                    if (obj.GetComponent<PlaySquare>().xy.x == line - 1 || obj.GetComponent<PlaySquare>().isCheck[3]) {
                        break;
                    }
                    GameObject temp4 = squares[squares.IndexOf(obj) + 1];
                    if (obj.GetComponent<PlaySquare>().xy.y != temp4.GetComponent<PlaySquare>().xy.y) {
                        break;
                    }
                    if (temp4.GetComponent<PlaySquare>().GetST() != PlaySquare.PlaySquareST.effective) {
                        break;
                    }
                    if (temp4.GetComponent<PlaySquare>().GetType() == obj.GetComponent<PlaySquare>().GetType()) {
                        obj.GetComponent<PlaySquare>().isCheck[3] = true;
                        checkSquare(temp4);
                        AddSquare(temp4);
                        AddSquare(obj);
                    }
                    break;

            }

        }
    }

    /// <summary>
    /// Adds obj only once, so a cell reached from several sides counts one time in the run length.
    /// </summary>
    private void AddSquare(GameObject obj) {
        if (!squares3.Contains(obj)) {
            squares3.Add(obj);
        }
    }

    GameObject InItOBJ(GameObject obj) {
        return GetSquare(obj, "clickSquare");
    }

    /// <summary>
    /// Clones obj at its world position under GameAdjust, names it sname, copies obj's type and
    /// sets scale one.
    /// </summary>
    GameObject GetSquare(GameObject obj, string sname) {
        GameObject res = Instantiate(obj, obj.transform.position, obj.transform.rotation) as GameObject;
        res.name = sname;
        res.GetComponent<PlaySquare>().SetType(obj.GetComponent<PlaySquare>().GetType());
        res.gameObject.transform.parent = GameObject.Find("GameAdjust").transform; res.gameObject.transform.localScale = Vector3.one;
        return res;

    }

    /// <summary>
    /// Plays the caiNiaoXiao effect at osq and kills every effective cell on the board.
    /// </summary>
    void DieAll(GameObject osq) {
        
        PlaySquare.eff.AddEffects(osq.transform, Effects.jiNeng.caiNiaoXiao);
        foreach (GameObject o in squares) {


            PlaySquare ps = o.GetComponent<PlaySquare>();
            if (ps.GetST() == PlaySquare.PlaySquareST.effective) {
                ps.SetDie();
            }
        }
    }
    /// <summary>
    /// Repeats every second: with fewer than 20 effective cells, for example 19, the top row is
    /// refilled and a scan follows 1 s later.
    /// </summary>
    void chuBing() {
        int i = 0;
        foreach (GameObject o in squares) {
            PlaySquare ps = o.GetComponent<PlaySquare>();
            if (ps.GetST() == PlaySquare.PlaySquareST.effective) {
                i++;
            }
        }
        if (i < 20) {
            refreshSquare2();
            Invoke("examineSquare", 1);

        }
    }

    /// <summary>
    /// Handles item modes from GameControl. With the hammer active, obj becomes its target and
    /// CheckMoFaChui2(2) runs. With the swap active, obj and obj2 fill both swap slots, or a single
    /// obj fills the first empty slot.
    /// </summary>
    void CheckDaoJu(GameObject obj, GameObject obj2) {
        //魔法锤
        if (GameControl.isMoFaChui) {
            GameControl.moFaChuiMuBiao = obj;
            CheckMoFaChui2(2);
        }
        //交换
        if (GameControl.isQiangZhiJiaoHuan) {
            if (obj2 != null) {
                GameControl.QiangZhiJiaoHuanobj = obj;
                GameControl.QiangZhiJiaoHuanobj2 = obj2;
            } else if (GameControl.QiangZhiJiaoHuanobj == null) {
                GameControl.QiangZhiJiaoHuanobj = obj;
            } else {
                GameControl.QiangZhiJiaoHuanobj2 = obj;
            }

            //判断是否超出范围
            if (GameControl.QiangZhiJiaoHuanobj2 != null) {
                Vector2 x1 = GameControl.QiangZhiJiaoHuanobj.GetComponent<PlaySquare>().xy;
                Vector2 x2 = GameControl.QiangZhiJiaoHuanobj2.GetComponent<PlaySquare>().xy;
                int xx = (int)Mathf.Abs(x1.x - x2.x);
                int xy = (int)Mathf.Abs(x1.y - x2.y);
                if (xx > 1 || xy > 1) {
                    GameControl.QiangZhiJiaoHuanobj2 = null;
                }
            }
        }
    }
    /// <summary>
    /// 判断此砖块前后是否有砖块 
    /// </summary>
    /// <param name="o"></param>
    /// <returns></returns>
    private bool GetOBJOK(GameObject o) {
        // Out-of-range neighbours throw and are caught. Those neighbours, the left side on column 0
        // and the right side on the last column then count as the tile itself, which reads as
        // blocked. Returns true if any side is empty (up also counts as empty when only partly
        // filled).
        int index=squares.IndexOf(o);
        GameObject up, down, left, right;
        try {

            up = squares[index + line];
            if (up.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.invalid || up.GetComponent<UISprite>().fillAmount <1) {
                up = null;
            }
        } catch (System.Exception) {
            up = squares[index];
        }

        try {
            down = squares[index - line];
            if (down.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.invalid) {
                down = null;
            }
        } catch (System.Exception) {
            down = squares[index];
        }

        try {
            if (squares[index].GetComponent<PlaySquare>().xy.x == 0) {
                left = squares[index];
            } else {
                left = squares[index - 1];
                if (left.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.invalid) {
                    left = null;
                }
            }
        } catch (System.Exception) {
            left = squares[index];
        }
        try {
            right = squares[o.GetComponent<PlaySquare>().xy.x == line - 1 ? index : index + 1];
            if (right.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.invalid) {
                right = null;
            }
        } catch (System.Exception) {
            right = squares[index];
        }
        
        if (up == null || down == null || left == null || right == null) {
            return true;
        }
        return false;

    }
}
