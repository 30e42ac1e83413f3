/*
 * Turns mouse presses and drags over the board into chains of matching squares. It draws a circle
 * on each chained square and a line between neighbours, and scores the chain when the button is
 * released. A press starts a chain, and each frame of dragging either adds a nearby square of the
 * same type or backs up one step. On release, a chain of three or more is cleared; CheckJN then
 * upgrades a square or starts a repeating effect, depending on the chain length. The chain lives
 * in the inherited squares2 list and its visuals in the static lianXian list, and both are emptied
 * whenever a drag ends.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;


public class Logic3 : PlayManagement {

    /// <summary>
    /// This is the chain's current tail: drag steps measure distance from it, and backtracking
    /// compares against it.
    /// </summary>
    private GameObject currentSquare;//当前碰到的方块

    /// <summary>
    /// Prefabs for the per-square circle and the connecting line, loaded in Start and instantiated
    /// by AddQuan and AddXian.
    /// </summary>
    private Object quan;
    private Object xian;
  
    private static float downX;
    private static float downY;
    private static float moveX;
    private static float moveY;
    private GameObject lastOBJ;
    /// <summary>
    /// Holds the current chain's circles and lines together. Because it is static, every Logic3
    /// instance shares it. A release deactivates these objects and adds them to recyclingOBJ, while
    /// backtracking destroys them.
    /// </summary>
    public static List<GameObject> lianXian = new List<GameObject>();

    /// <summary>
    /// Static flag that is true between an accepted press and its release; the release branch runs
    /// only while it is set.
    /// </summary>
    private static bool isMove = false;
    private static GameObject clickSquare = null;
    /// <summary>
    /// Loaded lazily the first time CheckJN sees a chain of 9 to 11.
    /// </summary>
    private Object shanDianTX;
    void Start()
    {
        quan = Resources.Load("Squares/quan");
        xian = Resources.Load("Squares/xian");
        // Fills the inherited ca field from the object named Camera; the raycasts below use
        // Camera.main instead.
        ca = GameObject.Find("Camera").GetComponent<Camera>();
    }
    //防止过快的点击方块，屏蔽以下控件时间
    private bool isCaoZuo = false;
    /// <summary>
    /// Invoked one second after a chain clears to lift the isCaoZuo lock, so presses in that second
    /// are ignored.
    /// </summary>
    void Caozuo()
    {
        isCaoZuo = false;
    }
    void Update()
    {
    }
    /// <summary>
    /// Handles one frame of input in stages: a release ends the drag and resolves the chain,
    /// game-state guards stop further handling, a press starts a chain, and while isMove holds the
    /// drag stage extends or shortens it. The drag stage follows the press stage, so both run on
    /// the press frame.
    /// </summary>
    public void ClickSquare()
    {
        #region
        if (isMove && Input.GetMouseButtonUp(0))//  有效碰撞，鼠标抬起
        {
            // Clearing isMove first means later frames skip this branch until a new press is
            // accepted.
            isMove = false;

            //物品效果，合成组队变为天雷地火
            if (gameRank == 2 && GameObject.Find("heiBan") != null)
                if (squares2.Count < 6)
                    squares2.Clear();
            // Together with the rank 2 check above, an existing heiBan object makes rank 2 need 6
            // squares and rank 3 need 9; shorter chains are emptied so scoring is skipped.
            if (gameRank == 3 && GameObject.Find("heiBan") != null)
                if (squares2.Count < 9)
                    squares2.Clear();

            // Chains of fewer than three squares are dropped without scoring.
            if (squares2.Count >= 3)
            {

                if (RankData.jiaochengIndex > 0)
                {//这个判断表示是否有指定的箭头指示
                    // Tutorial steps 8 and 14 need a chain of at least 6 and 9 tiles; other steps
                    // leave minCount at 0 and accept any chain of 3 or more.
                    int minCount = 0;
                    switch (RankData.jiaochengIndex)
                    {
                        case 8: minCount = 6; break;
                        case 14: minCount = 9; break;
                    }
                    if (squares2.Count >= minCount)
                    {
						JiaoXue jx = Object.FindObjectOfType(typeof(JiaoXue)) as JiaoXue;
                        jx.CheckJX();//指示箭头
                    }
                    else
                    {
                        // A chain too short for this tutorial step is dropped, and the return
                        // means no scoring, lockout or press handling happens this frame.
                        squares2.Clear();
                        foreach (GameObject go in lianXian)
                        {
                            go.SetActive(false);
                            recyclingOBJ.Add(go);
                        }
                        lianXian.Clear();
                        return;
                    }
                }
                // Cancelling before Invoke keeps at most one pending ChekStop, so each scored
                // chain pushes it back to a full second after the latest clear.
                CancelInvoke("ChekStop");
                Invoke("ChekStop", 1);//设置停顿时间
                // The score is computed once from the chain length but added once per square in
                // the loop, so a chain of n squares adds n times GetCountScore(n).
                int score = Numerical.GetCountScore(squares2.Count);
                // CheckJN runs before the squares are killed, because it reads the chain's tail to
                // choose which square to upgrade.
                CheckJN(squares2.Count);
                foreach (GameObject t in squares2)
                {
                    t.GetComponent<PlaySquare>().SetDie();
                    SetGameScore(score);
                }
                isCaoZuo = true;
                Invoke("Caozuo", 1f);//1f表示防止过快的点击方块函数,当前函数时间1f
                LianJi();
            }
            squares2.Clear();
            // Unlike backtracking, which destroys its visuals, a release deactivates them and adds
            // them to the inherited recyclingOBJ list.
            foreach (GameObject t in lianXian)
            {//清除线的资源
                t.SetActive(false);
                recyclingOBJ.Add(t);
            }
            lianXian.Clear();
            currentSquare = null;
        }

        if (YouXIJieSuan.z != 0 || YouXIJieSuan.IsSouPin)//判断游戏结束后鼠标碰撞事件
            return;
        // Presses and drags are ignored while stopTime exceeds 1 or while isOperation is false.
        if (stopTime > 1)
            return;
        if (!isOperation)
            return;

        if (!isMove && Input.GetMouseButtonDown(0))//按下鼠标，有效碰撞
        {
            isDuSU = false;
            // Each press empties the chain first, even when a guard below then rejects the press.
            squares2.Clear();

            if (isZhuanTing)//检查是否是转厅，转厅不能执行
                return;
            // These guards come before isMove is set, so a rejected press leaves no drag running.
            if (isCaoZuo)
                return;
            isMove = true;
            downX = Input.mousePosition.x;
            downY = Input.mousePosition.y;
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                clickSquare = hit.collider.gameObject;
                currentSquare = clickSquare;
                PlaySquare ps = clickSquare.GetComponent<PlaySquare>();

                if (RankData.jiaochengIndex > 0)
                {//这个判断表示是否有指定的箭头指示
					JiaoXue jx = Object.FindObjectOfType(typeof(JiaoXue)) as JiaoXue;
                    // In tutorial steps 2, 8 and 14, a press while the guide is at its index 2
                    // advances the guide through CheckJX.
                    switch (RankData.jiaochengIndex)
                    {
                        case 2:
                        case 8:
                        case 14:
                            if (jx.JiaoXueIndex == 2)
                                jx.CheckJX();
                            break;
                    }
                }


                // Only squares in the normal state can start a chain.
                if (ps == null || ps.GetST() != PlaySquare.PlaySquareST.normal)
                    return;

                //const 新锤子 道具  ： 设置目标
                if (GameControl.isMoFaChui && ps.GetST() != PlaySquare.PlaySquareST.invalid)
                    CheckMoFaChui(clickSquare);


                if (ps.GetJN() == PlaySquare.PlaySquareJN.maoQiu ||
                    ps.GetJN() == PlaySquare.PlaySquareJN.duSu ||
                    ps.GetJN() == PlaySquare.PlaySquareJN.shuTeng ||
                    ps.GetST() == PlaySquare.PlaySquareST.die)//如果禁锢掉 或者 无能 则 不能 碰撞
                { clickSquare = null;
                    // Clearing isMove cancels the drag, so this blocked square cannot begin a
                    // chain in later frames.
                    isMove = false;
                    return;
                }



                // Rows 0 and column - 1 cannot start a chain; with column 10, only y from 1 to 8
                // qualifies. A press on those rows leaves currentSquare null, so the first valid
                // square dragged over starts the chain instead.
                if (ps != null && ps.xy.y < column - 1 && ps.xy.y != 0)//最上面一行不能点
                {
                    // In forced-swap mode the square joins the chain without a circle.
                    if (!GameControl.isQiangZhiJiaoHuan)
                        AddQuan(currentSquare);
                    squares2.Add(currentSquare);
                }
                else
                {
                    currentSquare = null;

                }
                //const 强制交换道具//const 强制交换道具//const 强制交换道具//const 强制交换道具
                CheckDaoJu(clickSquare, null);
            }

        }
        // Runs every frame while the button is held, including the press frame itself, and
        // raycasts under the pointer.
        if (isMove)//执行移动,执行一个。完全抬下后
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                 GameObject obj = hit.collider.gameObject;
                 PlaySquare ps = obj.GetComponent<PlaySquare>();
                // Applies the same row rule as a press: y > column - 2 rejects row column - 1, and
                // y == 0 rejects row 0.
                if (ps == null || ps.xy.y > column - 2 || ps.xy.y == 0 || ps.GetST() != PlaySquare.PlaySquareST.normal) 
                    return;
               

                if (currentSquare != null && (currentSquare == obj))//返回点，如果碰撞到已有的方块点上直接返回
                {
                    return;
                }
                if (currentSquare == null)//表示第一次碰撞方块
                {

                    currentSquare = obj;
                    AddQuan(currentSquare);
                    squares2.Add(currentSquare);
                    PlaySoundEffect.PlaySoundAction(14, false, 0.66f);
                    return;
                }
                if (ps.GetJN() == PlaySquare.PlaySquareJN.maoQiu ||
                    ps.GetJN() == PlaySquare.PlaySquareJN.duSu ||
                    ps.GetJN() == PlaySquare.PlaySquareJN.shuTeng ||
                    ps.GetST() == PlaySquare.PlaySquareST.die)//如果禁锢掉 或者 无能 则 不能 碰撞
                    return;

                //该碰撞生效

                if (!obj.Equals(currentSquare) && currentSquare != null && currentSquare.GetComponent<PlaySquare>() != null)
                {
                    //const 强制交换道具//const 强制交换道具//const 强制交换道具//const 强制交换道具
                    CheckDaoJu(currentSquare, obj);

                    // A square joins only when its PlaySquare GetType() result equals that of the
                    // current square.
                    if (ps.GetType() == currentSquare.GetComponent<PlaySquare>().GetType())//碰撞点和第一次碰撞点类型一样
                    {
                        if (!squares2.Contains(obj))//判断是否添加过该点,如果没有添加则执行以下代码
                        {
                            float distance = Vector3.Distance(currentSquare.transform.localPosition, obj.transform.localPosition);//两个格子图片的中心点
                            // The factor scIndex + (0.999f - scIndex) reduces to about 0.999, so
                            // the reach is roughly (interval + 30) * 0.999; with interval 100 that
                            // is about 129.87 local units between centres. Forced-swap mode never
                            // extends the chain.
                            if (!GameControl.isQiangZhiJiaoHuan && distance < (interval + 30) * (scIndex + (0.999f - scIndex)))//判断第一向量和第二向量是否靠近，靠近就执行以下代码
                            {
                                AddXian(currentSquare, obj);
                                AddQuan(obj);
                                currentSquare = obj;
                                squares2.Add(currentSquare);
                                PlaySoundEffect.PlaySoundAction(14, false, 0.66f);
                            }
                        }
                        else//如果以碰撞过该方格点，判断是否执行回退
                        {
                            // Backtracking applies only when dragging from the last chain square
                            // back onto the second-to-last one. For a chain A, B, C with C
                            // current, touching B removes C.
                            if (currentSquare == obj || currentSquare == null || squares2.IndexOf(currentSquare) != squares2.Count - 1 || squares2.IndexOf(obj) != squares2.Count - 2) return;
                            for (int i = lianXian.Count - 1; i >= 0; i--)
                            {
                                GameObject go = lianXian[i];
                                // AddXian names a line after its starting square, so the line from
                                // obj to the current square is xian plus obj.xy, and the current
                                // square's circle is quan plus its xy. Walking backwards keeps
                                // earlier indices valid after RemoveAt.
                                if (go.name == "xian" + obj.GetComponent<PlaySquare>().xy.ToString() || go.name == "quan" + currentSquare.GetComponent<PlaySquare>().xy.ToString())
                                {
                                    Object.Destroy(go);
                                    squares2.Remove(currentSquare);
                                    lianXian.RemoveAt(i);
                                }
                            }
                            // obj becomes the tail again, so the next drag can extend from it or
                            // back up further.
                            currentSquare = obj;



                          

                        }
                    }
                }
                else
                {
                    Debug.Log("yiyang");
                }
            }
        }
        #endregion
    }


    /// <summary>
    /// Chooses a reward from the chain length: 6 to 8 turns a square into baoZha, 9 to 11 starts
    /// FaZiDan repeating, and 12 or more turns the last square into caiSeNiao. Lengths below 6 do
    /// nothing.
    /// </summary>
    private void CheckJN(int index)
    {
        PlaySquare ps2 = squares2[squares2.Count - 1].GetComponent<PlaySquare>();
        if (index >= 6 && index <= 8)
        {
            if (ps2.GetJN() == PlaySquare.PlaySquareJN.normal)
            {
                ps2.SetJN22(PlaySquare.PlaySquareJN.baoZha);
                SetGameScore(Numerical.hengXiaoScore);

            }
            else
            {
                // When the tail already has a skill, the loop walks back toward index 0 and
                // upgrades the first normal square; if none is normal, nothing is upgraded. With 7
                // squares, it checks indices 5, 4 and so on down to 0.
                int i = 0;
                while (true)
                {
                    i++;
                    ps2 = squares2[squares2.Count - 1 - i].GetComponent<PlaySquare>();
                    if (ps2.GetJN() == PlaySquare.PlaySquareJN.normal)
                    {
                        ps2.SetJN22(PlaySquare.PlaySquareJN.baoZha);

                        SetGameScore(Numerical.hengXiaoScore);
                        break;
                    }
                    if (squares2.Count - 1 - i == 0)
                        break;
                }
            }

        }
        if (index >= 9 && index <= 11)
        {
            PlaySoundEffect.PlaySoundAction(13, false, 1);
            if (shanDianTX == null)
                shanDianTX = Resources.Load("Squares/shanDianTX");
            // Cancelling first leaves at most one FaZiDan repeat running; it starts after 1 second
            // and repeats every 0.2 seconds.
            CancelInvoke("FaZiDan");
            InvokeRepeating("FaZiDan", 1f, 0.2f);

        }
        if (index >= 12)
        {
            PlaySoundEffect.PlaySoundAction(11, false, 1);

            // Here ps2 is still the last square, because lengths of 12 or more skip the 6 to 8
            // branch, so the tail is upgraded even if it already had a skill.
            ps2.SetJN22(PlaySquare.PlaySquareJN.caiSeNiao);
            SetGameScore(Numerical.caiNiaoScore);
            PlaySquare.eff.AddEffects(gameObject.transform, Effects.jiNeng.lianXianQingPin);
        }
    }

    public void chekSquaresArrangement()
    {
        for (int i = 0; i < squares.Count; i++)
        {
            GameObject go = squares[i];
            int x = i % line;
            int y = i / line;
            go.transform.localPosition = GetV3(logicIndex, x, y);
            go.GetComponent<PlaySquare>().mp2 = go.transform.localPosition;
            go.GetComponent<PlaySquare>().xy = new Vector2(x, y);
            if (GetTF(MapData.mapdata[x, y], 1))
                go.GetComponent<PlaySquare>().SetST(PlaySquare.PlaySquareST.die);
            if (GetTF(MapData.mapdata2[x, y], 2))
                go.GetComponent<PlaySquare>().SetST(PlaySquare.PlaySquareST.die);
        }
    }

    /// <summary>
    /// Spawns a circle named quan plus the square's xy, registers it in lianXian, gives it the
    /// square's parent and scale, and places it at the square's GetV3 grid position. Backtracking
    /// searches for this name.
    /// </summary>
    private void AddQuan(GameObject gameObj)
    {
        GameObject go = Object.Instantiate(quan) as GameObject;
        go.name = "quan" + gameObj.GetComponent<PlaySquare>().xy.ToString();
        lianXian.Add(go);
        go.transform.parent = gameObj.transform.parent;
        go.transform.localScale = gameObj.transform.localScale;
        Vector2 xy = gameObj.GetComponent<PlaySquare>().xy;
        go.transform.localPosition = GetV3(logicIndex, (int)xy.x, (int)xy.y);
    }

    /// <summary>
    /// Places the line on the first square, names it after that square, and rotates it toward the
    /// second. Atan of dy/dx gives -90 to 90 degrees, and the ±90 offset picks the side from the
    /// sign of dx. A second square directly right gives -90, directly left +90, and directly above
    /// 0 (dx is 0, so dy/dx is -Infinity).
    /// </summary>
    private void AddXian(GameObject gameObj, GameObject gameObj2)
    {
        GameObject go = Object.Instantiate(xian) as GameObject;
        go.name = "xian" + gameObj.GetComponent<PlaySquare>().xy.ToString();
        lianXian.Add(go);
        go.GetComponent<UITexture>().depth = 21;
        go.transform.parent = gameObj.transform.parent;
        go.transform.localScale = Vector3.one;
        Vector2 xy = gameObj.GetComponent<PlaySquare>().xy;
        go.transform.localPosition = GetV3(logicIndex, (int)xy.x, (int)xy.y);
        float dx = gameObj.transform.position.x - gameObj2.transform.position.x;
        float dy = gameObj.transform.position.y - gameObj2.transform.position.y;
        float angle = Mathf.Rad2Deg * Mathf.Atan(dy / dx);
        if (dx < 0)
            go.transform.Rotate(0, 0, angle - 90);
        else
            go.transform.Rotate(0, 0, angle + 90);
    }

    /// <summary>
    /// Feeds squares to the active item modes: the hammer takes obj as its target, and forced swap
    /// fills two slots. With obj2, both slots are set at once; without it, obj fills the first
    /// empty slot.
    /// </summary>
    private void CheckDaoJu(GameObject obj, GameObject obj2)
    {
        if (GameControl.isMoFaChui)
        {
            GameControl.moFaChuiMuBiao = obj;
            CheckMoFaChui2(2);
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
            // A second slot more than one cell away in x or y is cleared, so only the eight
            // surrounding cells can pair: (2,3) with (3,4) is kept, while (2,3) with (4,3) is
            // dropped.
            if (GameControl.QiangZhiJiaoHuanobj2 != null)
            {
                Vector2 xy1 = GameControl.QiangZhiJiaoHuanobj.GetComponent<PlaySquare>().xy;
                Vector2 xy2 = GameControl.QiangZhiJiaoHuanobj2.GetComponent<PlaySquare>().xy;
                int dx = (int)Mathf.Abs(xy1.x - xy2.x);
                int dy = (int)Mathf.Abs(xy1.y - xy2.y);
                if (dx > 1 || dy > 1)
                    GameControl.QiangZhiJiaoHuanobj2 = null;
            }
        }
    }
}
