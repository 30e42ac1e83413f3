/*
 * Drives one cell of a tile-matching grid: each PlaySquare holds a tile type, a state
 * (PlaySquareST) and an optional JN, and keeps its grid coordinate xy in step with its slot in
 * PlayManagement.squares at index x + y times line. Every frame Update slides the tile toward mp2
 * and grows its sprite fill. Every third frame, an emptied (invalid) square trades places with an
 * effective tile from row y+1, straight, diagonally or through a ChuanSongMen target.
 * SetCheckSameType starts a chain of CheckSameType calls that scan a column and then a row from
 * the same origin, collecting matched squares into squares2 and choosing a reward square. SetDie
 * clears a tile through SetST(invalid), which fires queued JNs and, 0.4 seconds later, lets the
 * square take a falling tile.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlaySquare : MonoBehaviour
{
    /// <summary>
    /// effective is 0, invalid 1 and die 2; normal and none are aliases of effective, so comparing
    /// against them matches effective squares.
    /// </summary>
    public enum PlaySquareST
    {
        effective,
        invalid,
        die, normal = effective, none = effective
    }

    /// <summary>
    /// Numbered from wu (0) to duSu (8), with normal and none aliasing wu. GetJN maps map data onto
    /// these by subtracting one, and AddJN names overlay sprites by adding one, so this numbering
    /// has to stay aligned with InItMap.MapDataType.
    /// </summary>
    public enum PlaySquareJN
    {
        wu,
        hengXiao,
        shuXiao,
        baoZha,
        caiSeNiao,
        shuTeng,
        paoPao,
        maoQiu,
        duSu, normal = wu, none = wu
    }

    /// <summary>
    /// die is 0, type1 to type7 are 1 to 7 and moFaShi is 8. CheckRenWu compares these integer
    /// values with PlayManagement.renwuMuBiaoLeiXing, and SetTextrue turns typeN into the sprite
    /// name squareN.
    /// </summary>
    public enum PlaySquareType
    {
        die,
        type1,
        type2,
        type3,
        type4,
        type5,
        type6,
        type7,
        moFaShi
    }

    public bool isKK;

    public bool[] isCheck = new bool[4];

    /// <summary>
    /// Seconds left in the window after a JN was set; test001 counts it down, and while it is
    /// positive SetDie keeps the square and only refreshes the map.
    /// </summary>
    public float SquareTime;

    public List<int> fx = new List<int>();

    /// <summary>
    /// Set to (-1, -1) in Start; SetDie sets it to zero.
    /// </summary>
    public Vector2 breakUpobj;

    /// <summary>
    /// Shared effects object, copied from SquraeJN.eff by every square's Start and used for the
    /// clear and caiSeNiao effects.
    /// </summary>
    public static Effects eff;

    /// <summary>
    /// Passed to InItMap.checkMapDJ when the square is cleared; reset to false whenever the square
    /// becomes effective.
    /// </summary>
    public bool isDieJN;

    /// <summary>
    /// Cached in Start; move() turns it off while the tile slides and back on once on arrival.
    /// </summary>
    private BoxCollider bc;

    /// <summary>
    /// The JN currently on this square; kinds with an overlay also have a child object named jn.
    /// </summary>
    public PlaySquare.PlaySquareJN squareJN;

    /// <summary>
    /// Grid coordinate held as whole-number floats. Every swap keeps PlayManagement.squares[x + y
    /// times line] pointing at the square whose xy is (x, y), and the neighbour lookups here depend
    /// on that rule.
    /// </summary>
    public Vector2 xy;

    /// <summary>
    /// Current state; written by SetST and read through GetST.
    /// </summary>
    public PlaySquare.PlaySquareST st;

    /// <summary>
    /// Tile type, changed only through SetType so that the sprite follows it.
    /// </summary>
    private PlaySquare.PlaySquareType type;

    /// <summary>
    /// Shared queue of JNs filled by the row scan and fired, then cleared, by the next square that
    /// becomes invalid while holding a JN.
    /// </summary>
    public static List<PlaySquare.PlaySquareJN> JNs = new List<PlaySquare.PlaySquareJN>();

    /// <summary>
    /// Origin of the current match scan; the down and left steps call back into it.
    /// </summary>
    private static GameObject thisSquare = null;

    private Vector3 mp;

    /// <summary>
    /// Local position the tile slides toward in move(); starts as the position at Start.
    /// </summary>
    public Vector3 mp2;

    /// <summary>
    /// Parent's local scale captured in Start.
    /// </summary>
    public Vector3 lScale;

    private UISprite objsp;

    /// <summary>
    /// True while move() should slide the tile; SetMovePosition sets it and move() clears it on
    /// arrival.
    /// </summary>
    public bool isDownMove = true;

    private int moveIndex;

    private int moveIndex2;

    /// <summary>
    /// Lerp rate for move() and multiplier for the fill; 10 normally, 200 for one frame after a
    /// falling swap.
    /// </summary>
    public byte moveSpeed = 10;

    public bool isInItMapDate = true;

    /// <summary>
    /// Gate for checkMove2: false while the square is effective and for 0.4 seconds after it turns
    /// invalid.
    /// </summary>
    private bool isMove;

    private int tinei;

    private float cnydSpeed;

    private float muBiaoY;

    private float xiaCheng;

    public static bool testOne;

    private float stopX;

    private float stopY;

    /// <summary>
    /// Square chosen by the match scans to receive a reward JN; shared by all squares and read by
    /// the later steps of a scan.
    /// </summary>
    public static GameObject JNOBJ;

    /// <summary>
    /// Reward JN recorded on JNOBJ by the scans: hengXiao for column runs longer than three tiles,
    /// shuXiao for row runs.
    /// </summary>
    public PlaySquare.PlaySquareJN JiangLiJN;

    /// <summary>
    /// Set on the reward square by the scans: the run's step count, 10 when a row run of three
    /// crosses it, or raised by 3 and then by 1 per extra cell in CheckSameType22.
    /// </summary>
    public int OBJIndex;

    /// <summary>
    /// Fetched with the same GetComponent call as bc, so it is the same collider; SetBox toggles
    /// it.
    /// </summary>
    private BoxCollider boxc;

    /// <summary>
    /// True during the flight toward caiNiaoMuBiao started by SetCaiNiaoYiDOng.
    /// </summary>
    private bool caiNiaoYiDong;

    private Vector3 caiNiaoMuBiao;

    /// <summary>
    /// True while this square is not counted in PlayManagement.squareIndex; move() flips it on
    /// arrival and on departure.
    /// </summary>
    private bool isbb = true;

    /// <summary>
    /// Runs once before the first Update. Subscribes CheckMoveOver to DelegateEvent.sq (OnDestroy
    /// removes it), caches the sprite and colliders that Update, move and SetBox use, and reads
    /// both map layers through GetJN. mp2 is taken from the current position, so the first move()
    /// call finds the tile already at its target, stops and counts it once into squareIndex.
    /// </summary>
    private void Start()
    {
        this.isKK = false;
        DelegateEvent.sq += new DelegateEvent.ReceiveData_Square(this.CheckMoveOver);
        this.objsp = base.gameObject.GetComponent<UISprite>();
        PlaySquare.eff = SquraeJN.eff;
        this.breakUpobj = new Vector2(-1f, -1f);
        this.boxc = base.gameObject.GetComponent<BoxCollider>();
        // Layer 1 reads MapData.mapdata and layer 2 mapdata2; each call may attach a JN and then
        // overwrites the cell, so with two JNs the second layer's squareJN is the one kept.
        this.GetJN((int)this.xy.x, (int)this.xy.y, 1);
        this.GetJN((int)this.xy.x, (int)this.xy.y, 2);
        this.mp = new Vector3(0f, 0f, 0f);
        this.mp2 = base.transform.localPosition;
        this.lScale = base.transform.parent.transform.localScale;
        // In mode 4 the collider is enlarged to 150 by 150, and SetST leaves colliders enabled in
        // that mode.
        if (PlayManagement.logicIndex == 4)
        {
            base.gameObject.GetComponent<BoxCollider>().size = new Vector3(150f, 150f, 0f);
        }
        this.bc = base.GetComponent<BoxCollider>();
    }

    private void OnDestroy()
    {
        // Removing a new delegate built from the same target and method unsubscribes the one added
        // in Start, so a destroyed square is no longer called back.
        DelegateEvent.sq -= new DelegateEvent.ReceiveData_Square(this.CheckMoveOver);
    }

    private void Update()
    {
        // die squares are frozen: no movement, fill or falling checks run for them.
        if (this.GetST() != PlaySquare.PlaySquareST.die)
        {
            this.CaiNiaYiDong();
            this.test001();
        }
    }

    /// <summary>
    /// Per-frame body for live squares: a watchdog on PlayManagement.isOperation, the SquareTime
    /// countdown, movement, a falling check every third frame and the fill animation. A square that
    /// is at rest (isDownMove false) and effective returns before the falling and fill steps, so
    /// only moving or emptied squares run them.
    /// </summary>
    private void test001()
    {
        // Each square counts frames in tinei while isOperation is false; on the 11th such frame in
        // a row it forces isOperation back to true, and any frame where it is true resets the
        // count.
        if (!PlayManagement.isOperation)
        {
            this.tinei++;
            if (this.tinei > 10)
            {
                this.tinei = 0;
                PlayManagement.isOperation = true;
            }
        }
        else
        {
            this.tinei = 0;
        }
        // SquareTime may end slightly below zero; SetDie only tests whether it is positive.
        if (this.SquareTime > 0f)
        {
            this.SquareTime -= Time.deltaTime;
        }
        if (this.isDownMove)
        {
            this.move();
        }
        else if (this.GetST() == PlaySquare.PlaySquareST.effective)
        {
            return;
        }
        // A speed of 200 set by checkMove2 further down is therefore used by this frame's fill
        // step and by the next frame's move call, and is reset here after that.
        this.moveSpeed = 10;
        // moveIndex counts 1, 2, 3; on the third pass the falling check runs and the count
        // restarts, so each square runs it every third frame.
        this.moveIndex++;
        if (this.moveIndex > 2)
        {
            // A moFaShi tile whose xy row is 1 is cleared once its local y is below its own cell's
            // target y plus 30, that is, when it has nearly arrived.
            if (this.GetType() == PlaySquare.PlaySquareType.moFaShi && this.xy.y == 1f && base.gameObject.transform.localPosition.y < this.getXY(this.xy, 0, 0).y + 30f)
            {
                this.SetDie();
            }
            this.moveIndex = 0;
            // Any exception from checkMove2 is discarded, so a failed check leaves the square
            // where it is and is tried again three frames later.
            try
            {
                this.checkMove2();
            }
            catch (Exception)
            {
            }
        }
        // Cells whose value is 22 in either map layer keep the sprite empty (fillAmount 0), which
        // stops checkMove2 from pulling diagonal tiles and makes the scans flag the cell.
        // Otherwise the fill grows by deltaTime times moveSpeed times 1.1: at 60 frames per second
        // and speed 10 that is about 0.18 per frame, full after six frames, and SetDie refuses to
        // clear the tile until it is full.
        if (MapData.mapdata[(int)this.xy.x, (int)this.xy.y] != 22 && MapData.mapdata2[(int)this.xy.x, (int)this.xy.y] != 22)
        {
            if (this.objsp.fillAmount < 1f)
            {
                this.objsp.fillAmount += Time.deltaTime * this.moveSpeed * 1.1f;
            }
        }
        else
        {
            base.gameObject.GetComponent<UISprite>().fillAmount = 0f;
        }
    }

    /// <summary>
    /// Flies the square toward caiNiaoMuBiao in world space with a step that grows by 0.0009 every
    /// frame (0.0009, 0.0018, ...), so after n frames it has covered about 0.00045 times n times (n
    /// + 1) units. Within 0.1 of the target it is cleared with SetDie, moved up one level in the
    /// hierarchy and given its new parent's local rotation, and the speed resets to 0 for the next
    /// flight.
    /// </summary>
    private void CaiNiaYiDong()
    {
        if (this.caiNiaoYiDong)
        {
            this.cnydSpeed += 0.0009f;
            base.transform.position = Vector3.MoveTowards(base.transform.position, this.caiNiaoMuBiao, this.cnydSpeed);
            if (Vector3.Distance(base.transform.position, this.caiNiaoMuBiao) <= 0.1f)
            {
                this.SetDie();
                this.caiNiaoYiDong = false;
                base.transform.parent = base.transform.parent.transform.parent;
                base.transform.localRotation = base.transform.parent.localRotation;
                this.cnydSpeed = 0f;
            }
        }
    }

    private void CheckQQ()
    {
        PlayManagement.me.Checkq();
    }

    /// <summary>
    /// Falling step for an emptied square. It runs only once isMove is set, while the square is
    /// invalid and not in the last row, and pulls an effective tile from row y+1 into this cell by
    /// swapping, so empty slots travel toward the last row and tiles toward row 0. If the straight
    /// source is blocked or gone, it tries a diagonal source in row y+1.
    /// </summary>
    private void checkMove2()
    {
        if (this.isMove && this.st == PlaySquare.PlaySquareST.invalid && this.xy.y < PlayManagement.column - 1)
        {
            // The ChuanSongMen entry is looked up by the text of xy.ToString().
            ChuanSongMen chuanSongMen = MapData.chuanSongMen[this.xy.ToString()] as ChuanSongMen;
            GameObject gameObject2 = null;
            PlaySquare component2 = null;
            // When the lookup gives null, the source is the square at index x + (y+1) times line;
            // if that square is invalid too there is nothing to pull yet and the check ends.
            if (chuanSongMen == null)
            {
                gameObject2 = PlayManagement.squares[(int)(this.xy.x + (this.xy.y + 1f) * PlayManagement.line)];
                component2 = gameObject2.GetComponent<PlaySquare>();
                if (component2.GetST() == PlaySquare.PlaySquareST.invalid)
                {
                    return;
                }
            }
            else if (MapData.mapdata2[(int)this.xy.x, (int)this.xy.y] == 17 || MapData.mapdata[(int)this.xy.x, (int)this.xy.y] == 17)
            {
                // Cells marked 17 in either layer pull from their ChuanSongMen's muBiaoxy cell
                // instead, anywhere on the grid; an effective tile there is moved in by
                // ChuanSongMen at speed 200. If that tile is not effective the code falls through
                // and tests it like an ordinary source.
                gameObject2 = PlayManagement.squares[(int)(chuanSongMen.muBiaoxy.x + chuanSongMen.muBiaoxy.y * MapData.line)];
                component2 = gameObject2.GetComponent<PlaySquare>();
                if (gameObject2.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.effective)
                {
                    this.moveSpeed = 200;
                    this.ChuanSongMen(gameObject2);
                    return;
                }
            }
            else
            {
                // With an entry but no 17 mark, the source is one row further in list order, the
                // same cell as x + (y+1) times line while the index rule holds.
                gameObject2 = PlayManagement.squares[PlayManagement.squares.IndexOf(base.gameObject) + PlayManagement.line];
                component2 = gameObject2.GetComponent<PlaySquare>();
            }
            // flag marks a source holding shuTeng, duSu or maoQiu; such a tile is never pulled
            // straight down.
            bool flag = false;
            if (PlaySquare.PlaySquareJN.shuTeng == component2.GetJN() || PlaySquare.PlaySquareJN.duSu == component2.GetJN() || PlaySquare.PlaySquareJN.maoQiu == component2.GetJN() || PlaySquare.PlaySquareJN.duSu == component2.GetJN())
            {
                flag = true;
            }
            // The normal fall: swap with an effective, unblocked source and snap it in at speed
            // 200.
            if (component2.GetST() == PlaySquare.PlaySquareST.effective && !flag)
            {
                this.moveSpeed = 200;
                this.SwapOBJ(gameObject2);
                return;
            }
            // A square whose fill is empty (map value 22) never takes a diagonal tile.
            if (base.gameObject.GetComponent<UISprite>().fillAmount == 0f)
            {
                return;
            }
            // A diagonal fall happens when the straight source is die (and this square is not),
            // when it is blocked and y is below column - 3, or when a kuang object with a child
            // named 13 exists at the source's coordinates. At the right edge only column x-1 is
            // tried and at the left edge only x+1, each only if that tile is effective and not
            // maoQiu or duSu; in between one side is picked at random and SwapOBJ2 applies its own
            // checks.
            if (((component2.GetST() == PlaySquare.PlaySquareST.die && this.GetST() != PlaySquare.PlaySquareST.die) || (flag && this.xy.y < PlayManagement.column - 3)) || component2.objKuang())
            {
                if (this.xy.x == PlayManagement.line - 1f)
                {
                    GameObject gameObject3 = PlayManagement.squares[PlayManagement.squares.IndexOf(base.gameObject) + PlayManagement.line - 1];
                    PlaySquare component3 = gameObject3.GetComponent<PlaySquare>();
                    if (component3.GetST() == PlaySquare.PlaySquareST.effective && component3.GetJN() != PlaySquare.PlaySquareJN.maoQiu && PlaySquare.PlaySquareJN.duSu != component3.GetJN())
                    {
                        this.SwapOBJ2(gameObject3, -1, 1);
                    }
                }
                else if (this.xy.x == 0f)
                {
                    GameObject gameObject4 = PlayManagement.squares[PlayManagement.squares.IndexOf(base.gameObject) + PlayManagement.line + 1];
                    PlaySquare component4 = gameObject4.GetComponent<PlaySquare>();
                    if (component4.GetST() == PlaySquare.PlaySquareST.effective && PlaySquare.PlaySquareJN.maoQiu != component4.GetJN() && PlaySquare.PlaySquareJN.duSu != component4.GetJN())
                    {
                        this.SwapOBJ2(gameObject4, 1, 1);
                    }
                }
                else if (UnityEngine.Random.Range(0, 2) == 0)
                {
                    GameObject gameObject5 = PlayManagement.squares[PlayManagement.squares.IndexOf(base.gameObject) + PlayManagement.line - 1];
                    this.SwapOBJ2(gameObject5, -1, 1);
                }
                else
                {
                    GameObject gameObject6 = PlayManagement.squares[PlayManagement.squares.IndexOf(base.gameObject) + PlayManagement.line + 1];
                    this.SwapOBJ2(gameObject6, 1, 1);
                }
            }
            else if (PlayManagement.squares.IndexOf(base.gameObject) / PlayManagement.line < PlayManagement.column - 2)
            {
                GameObject gameObject7 = PlayManagement.squares[PlayManagement.squares.IndexOf(base.gameObject) + PlayManagement.line * 2];
                int num = PlayManagement.squares.IndexOf(gameObject7);
                if (this.xy.x > 0f && this.xy.x < PlayManagement.line - 1f && PlayManagement.squares[num - 1].GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.die && PlayManagement.squares[num + 1].GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.die && PlayManagement.squares[num + 1].GetComponent<PlaySquare>().xy.y != PlayManagement.column - 1f)
                {
                    PlaySquare component5 = gameObject7.GetComponent<PlaySquare>();
                    if (component5.GetST() == PlaySquare.PlaySquareST.die && PlaySquare.PlaySquareJN.maoQiu != component5.GetJN() && PlaySquare.PlaySquareJN.duSu != component5.GetJN())
                    {
                        if (UnityEngine.Random.Range(0, 2) == 0)
                        {
                            GameObject gameObject8 = PlayManagement.squares[PlayManagement.squares.IndexOf(base.gameObject) + PlayManagement.line - 1];
                            PlaySquare component6 = gameObject8.GetComponent<PlaySquare>();
                            if (PlaySquare.PlaySquareJN.maoQiu != component6.GetJN() && PlaySquare.PlaySquareJN.duSu != component6.GetJN())
                            {
                                this.SwapOBJ2(gameObject8, -1, 1);
                            }
                        }
                        else
                        {
                            GameObject gameObject9 = PlayManagement.squares[PlayManagement.squares.IndexOf(base.gameObject) + PlayManagement.line + 1];
                            PlaySquare component7 = gameObject9.GetComponent<PlaySquare>();
                            if (PlaySquare.PlaySquareJN.maoQiu != component7.GetJN() && PlaySquare.PlaySquareJN.duSu != component7.GetJN())
                            {
                                this.SwapOBJ2(gameObject9, 1, 1);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns true only when a GameObject named kuang followed by this square's x and y (for
    /// example kuang35 for x 3, y 5) exists and has a child named 13. A missing kuang object or
    /// child makes the chained lookups throw, which is caught and reported as false.
    /// </summary>
    private bool objKuang()
    {
        try
        {
            GameObject wall = GameObject.Find("kuang" + (int)this.xy.x + (int)this.xy.y).transform.FindChild("13").gameObject;
            if (wall != null)
            {
                return true;
            }
        }
        catch (Exception)
        {
            return false;
        }
        return false;
    }

    /// <summary>
    /// Reads one map layer at (x, y), attaches the matching JN and overlay sprite to this square,
    /// and then consumes the cell. paoPao goes through SetJN; the other listed kinds set squareJN
    /// and get an obstacle prefab child named jn, sized for the current logicIndex.
    /// </summary>
    private void GetJN(int x, int y, int layer)
    {
        InItMap.MapDataType mapDataType;
        if (layer == 1)
        {
            mapDataType = (InItMap.MapDataType)MapData.mapdata[x, y];
        }
        else
        {
            mapDataType = (InItMap.MapDataType)MapData.mapdata2[x, y];
        }
        switch (mapDataType)
        {
            case InItMap.MapDataType.paoPao:
                this.SetJN(PlaySquare.PlaySquareJN.paoPao);
                break;
            case InItMap.MapDataType.shuTeng:
            case InItMap.MapDataType.maoQiu:
            case InItMap.MapDataType.duSu:
            case InItMap.MapDataType.hengXiao:
            case InItMap.MapDataType.shuXiao:
            case InItMap.MapDataType.baoZha:
            case InItMap.MapDataType.caiSeNiao:
                // Relies on each MapDataType in this case being numbered one above its
                // PlaySquareJN counterpart.
                this.squareJN = (PlaySquare.PlaySquareJN)((int)mapDataType - 1);
                // The prefab is created at the origin and then re-parented with zero local
                // position and unit scale, so it sits exactly on the tile.
                GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Squares/obstacle"), Vector3.zero, base.transform.rotation);
                if (PlayManagement.logicIndex == 3)
                {
                    // Mode 3 uses the _216 variant of the sprite named by the numeric map value;
                    // shuTeng gets a fixed 150 by 150 size there and the rest the grid cell size.
                    gameObject.GetComponent<UISprite>().spriteName = ((int)mapDataType).ToString() + "_216";
                    if (mapDataType == InItMap.MapDataType.shuTeng)
                    {
                        gameObject.GetComponent<UISprite>().width = 150;
                        gameObject.GetComponent<UISprite>().height = 150;
                    }
                    else
                    {
                        gameObject.GetComponent<UISprite>().width = PlayManagement.kuangWidth;
                        gameObject.GetComponent<UISprite>().height = PlayManagement.kuangHeight;
                    }
                }
                else
                {
                    if (mapDataType == InItMap.MapDataType.maoQiu)
                    {
                        // Outside mode 3 the maoQiu overlay is destroyed. Destroy takes effect at
                        // the end of the frame, so the property writes below still run on it, and
                        // SetJN(maoQiu) then adds a fresh overlay through AddJN.
                        UnityEngine.Object.Destroy(gameObject);
                    }
                    else
                    {
                        gameObject.GetComponent<UISprite>().spriteName = ((int)mapDataType).ToString();
                    }
                    gameObject.GetComponent<UISprite>().width = PlayManagement.kuangWidth;
                    gameObject.GetComponent<UISprite>().height = PlayManagement.kuangHeight;
                }
                gameObject.GetComponent<UISprite>().depth = 12;
                gameObject.name = "jn";
                gameObject.gameObject.transform.parent = base.transform;
                gameObject.transform.localPosition = Vector3.zero;
                gameObject.transform.localScale = Vector3.one;
                if (mapDataType == InItMap.MapDataType.hengXiao)
                {
                    gameObject.GetComponent<UISprite>().enabled = false;
                }
                if (mapDataType == InItMap.MapDataType.shuXiao)
                {
                    gameObject.GetComponent<UISprite>().enabled = false;
                }
                if (mapDataType == InItMap.MapDataType.caiSeNiao)
                {
                    PlaySquare.eff.AddEffects(base.transform, Effects.jiNeng.caiSeNiao);
                }
                // Only these kinds go through SetJN, which starts SquareTime and registers duSu
                // squares in PlayManagement.dusu; hengXiao, shuXiao, baoZha and caiSeNiao keep
                // just the squareJN set above. squareJN is written again afterwards because SetJN
                // does not set it for shuTeng or duSu.
                switch (mapDataType)
                {
                    case InItMap.MapDataType.shuTeng:
                        this.SetJN(PlaySquare.PlaySquareJN.shuTeng);
                        this.squareJN = PlaySquare.PlaySquareJN.shuTeng;
                        break;
                    case InItMap.MapDataType.paoPao:
                        this.SetJN(PlaySquare.PlaySquareJN.paoPao);
                        this.squareJN = PlaySquare.PlaySquareJN.paoPao;
                        break;
                    case InItMap.MapDataType.maoQiu:
                        this.SetJN(PlaySquare.PlaySquareJN.maoQiu);
                        this.squareJN = PlaySquare.PlaySquareJN.maoQiu;
                        break;
                    case InItMap.MapDataType.duSu:
                        this.SetJN(PlaySquare.PlaySquareJN.duSu);
                        this.squareJN = PlaySquare.PlaySquareJN.duSu;
                        break;
                }
                break;
        }
        // Unless the cell holds 22, 17 or 18, the layer is reset (layer 1 to 1, layer 2 to 0), so
        // a cell's JN data is applied once; 22 and 17 are read later by test001 and checkMove2.
        if (layer == 1)
        {
            if (MapData.mapdata[x, y] != 22 && MapData.mapdata[x, y] != 17 && MapData.mapdata[x, y] != 18)
            {
                MapData.mapdata[x, y] = 1;
            }
        }
        else if (MapData.mapdata2[x, y] != 22 && MapData.mapdata2[x, y] != 17 && MapData.mapdata2[x, y] != 18)
        {
            MapData.mapdata2[x, y] = 0;
        }
    }

    /// <summary>
    /// Advances the level task when the cleared tile's type number equals renwuMuBiaoLeiXing. Task
    /// type 1 counts such clears and, when the count reaches renwu1 entry logicIndex - 1, passes 1
    /// to RenWuJieGuo and resets task and count. Task type 2 passes 3 on the first matching clear.
    /// Because renWuLeiXing is set to 0 after reporting, later clears do nothing.
    /// </summary>
    private void CheckRenWu()
    {
        if (PlayManagement.renWuLeiXing == 1 && (int)this.GetType() == PlayManagement.renwuMuBiaoLeiXing)
        {
            PlayManagement.renwuMuBiaoShuLiang++;
            if (PlayManagement.renwuMuBiaoShuLiang >= PlayManagement.renwu1[PlayManagement.logicIndex - 1])
            {
                GameObject.Find("Camera").GetComponent<PlayManagement>().RenWuJieGuo(PlayManagement.renWuLeiXing);
                PlayManagement.renWuLeiXing = 0;
                PlayManagement.renwuMuBiaoShuLiang = 0;
            }
        }
        if (PlayManagement.renWuLeiXing == 2 && (int)this.GetType() == PlayManagement.renwuMuBiaoLeiXing)
        {
            GameObject.Find("Camera").GetComponent<PlayManagement>().RenWuJieGuo(3);
            PlayManagement.renWuLeiXing = 0;
        }
    }

    /// <summary>
    /// Clears this tile when it can be cleared. Nothing happens while the sprite is still filling
    /// (fillAmount below 1) or when the square is not effective, so a second call on an already
    /// cleared square returns early. duSu, shuTeng and any square whose SquareTime is still running
    /// lose only their JN or just refresh the map, and stay on the board.
    /// </summary>
    public void SetDie()
    {
        if (base.gameObject.GetComponent<UISprite>().fillAmount < 1f)
        {
            return;
        }
        // isJianCe is raised from 0 to 1 even when the effective check below then returns.
        if (PlayManagement.isJianCe == 0)
        {
            PlayManagement.isJianCe++;
        }
        if (this.GetST() != PlaySquare.PlaySquareST.effective)
        {
            return;
        }
        // The bookkeeping from here on runs for every effective square that reaches this point,
        // including those that survive as duSu, shuTeng or with SquareTime left.
        this.CheckRenWu();
        PlayManagement.lianJiTime = 5;
        PlayManagement.stopTime = 2;
        this.breakUpobj = Vector2.zero;
        PlayManagement.dusu.Remove(base.gameObject);
        PlayManagement.JieShuJN.Remove(base.gameObject);
        YouXIJieSuan.dengdai2 = 0;
        PlayManagement.ResetSQ();
        GameObject.Find("UI").transform.FindChild("Score").GetComponent<YouXi>().CreateYS(base.gameObject);
        if (PlayManagement.squares3.Contains(base.gameObject))
        {
            PlayManagement.squares3.Remove(base.gameObject);
        }
        if (this.GetType() == PlaySquare.PlaySquareType.moFaShi)
        {
            PlayManagement.SetGameScore(Numerical.moFaShi);
        }
        // First hit on duSu: the sound plays, the jn overlay child is destroyed and the JN becomes
        // wu. SetJN(wu) also sets SquareTime to 0.3, so another SetDie within that time only
        // refreshes the map, and a later one clears the tile normally.
        if (this.GetJN() == PlaySquare.PlaySquareJN.duSu)
        {
            PlaySoundEffect.PlaySoundAction(4, false, 1f);
            PlayManagement.dusu.Remove(base.gameObject);
            this.SetJN(PlaySquare.PlaySquareJN.wu);
            UnityEngine.Object.Destroy(base.transform.Find("jn").gameObject);
            return;
        }
        // A square given a JN within the last 0.3 to 0.5 seconds survives; only the map check
        // runs.
        if (this.SquareTime > 0f)
        {
            InItMap.checkMapDJ(this.xy, false);
            return;
        }
        // caiSeNiao drops its JN and calls SquraeJN.CaiNiao with a random square; Range's upper
        // bound is exclusive, so the index is 0 to Count - 1. The JN is now wu, so the code below
        // then clears this square normally.
        if (this.GetJN() == PlaySquare.PlaySquareJN.caiSeNiao)
        {
            this.SetJN(PlaySquare.PlaySquareJN.wu);
            SquraeJN.CaiNiao(base.gameObject, PlayManagement.squares[UnityEngine.Random.Range(0, PlayManagement.squares.Count)]);
        }
        if (this.GetJN() == PlaySquare.PlaySquareJN.shuTeng)
        {
            PlaySoundEffect.PlaySoundAction(7, false, 1f);
            this.SetJN(PlaySquare.PlaySquareJN.wu);
            UnityEngine.Object.Destroy(base.transform.Find("jn").gameObject);
        }
        else
        {
            // Normal clear: moveIndex restarts the every-third-frame count and all child objects,
            // including any jn overlay, are destroyed; Destroy is deferred, so the loop over the
            // children is not disturbed. SetST(invalid) then reports a held JN, fires the queued
            // JNs and starts the 0.4-second delay before the square can take a falling tile.
            this.moveIndex = 0;
            foreach (Transform transform in base.transform)
            {
                UnityEngine.Object.Destroy(transform.gameObject);
            }
            InItMap.checkMapDJ(this.xy, this.isDieJN);
            PlaySquare.eff.AddEffects(base.transform, Effects.jiNeng.wu);
            base.gameObject.GetComponent<UISprite>().enabled = false;
            this.SetST(PlaySquare.PlaySquareST.invalid);
        }
        // During a tutorial, the square is moved to depth 11 and one unit nearer on z; the depth
        // test keeps the z shift from repeating.
        if (RankData.jiaochengIndex > 0 && base.transform.GetComponent<UISprite>().depth != 11)
        {
            base.transform.GetComponent<UISprite>().depth = 11;
            base.transform.localPosition += new Vector3(0f, 0f, -1f);
        }
        PlaySoundEffect.PlaySoundAction(8, false, 0.66f);
        if (PlayManagement.logicIndex == 5)
        {
            PlayManagement.me.logic4.resetmiao();
        }
    }

    /// <summary>
    /// Only wanfan 4 does anything: the tile is hidden and set invalid with no score, effect or
    /// task counting.
    /// </summary>
    public void SetDie2(int wanfan)
    {
        if (wanfan == 4)
        {
            base.gameObject.GetComponent<UISprite>().enabled = false;
            this.SetST(PlaySquare.PlaySquareST.invalid);
        }
    }

    /// <summary>
    /// Applies the side effects of a state change before storing it, so code called from here still
    /// sees the old st.
    /// </summary>
    public void SetST(PlaySquare.PlaySquareST ST)
    {
        // Becoming invalid turns colliders off except in mode 4. A square holding a JN reports
        // itself through PlayManagement.SquareJN, drops the JN and its jn child (found by the path
        // name/jn), then fires every JN queued in the shared JNs list on this square and empties
        // the list. If a firing throws, the remaining entries are skipped and the list keeps them.
        if (ST == PlaySquare.PlaySquareST.invalid)
        {
            if (PlayManagement.logicIndex != 4)
            {
                base.GetComponent<BoxCollider>().enabled = false;
            }
            if (this.squareJN != PlaySquare.PlaySquareJN.wu)
            {
                PlayManagement.SquareJN(base.gameObject);
                this.squareJN = PlaySquare.PlaySquareJN.wu;
                UnityEngine.Object.Destroy(GameObject.Find(base.gameObject.name + "/jn"));
                try
                {
                    foreach (PlaySquare.PlaySquareJN jn in PlaySquare.JNs)
                    {
                        this.shiFangJN(jn);
                    }
                    PlaySquare.JNs.Clear();
                }
                catch (Exception)
                {
                }
            }
            base.gameObject.GetComponent<UISprite>().enabled = false;
            this.isMove = false;
            // isMove stays false for 0.4 seconds, after which ClickMove lets checkMove2 pull a
            // tile into this cell.
            base.Invoke("ClickMove", 0.4f);
        }
        // Becoming effective re-enables input, clears isDieJN and sets isOperation, which also
        // resets every square's tinei watchdog.
        if (ST == PlaySquare.PlaySquareST.effective)
        {
            if (PlayManagement.logicIndex != 4)
            {
                base.GetComponent<BoxCollider>().enabled = true;
            }
            this.isDieJN = false;
            PlayManagement.isOperation = true;
            this.isMove = false;
        }
        // die hides the tile and sets type die, for which SetTextrue leaves the sprite name
        // unchanged.
        if (ST == PlaySquare.PlaySquareST.die)
        {
            base.GetComponent<UISprite>().enabled = false;
            this.SetType(PlaySquare.PlaySquareType.die);
        }
        this.st = ST;
    }

    /// <summary>
    /// Invoked by name from SetST, so renaming it breaks that Invoke.
    /// </summary>
    public void ClickMove()
    {
        this.isMove = true;
    }

    public PlaySquare.PlaySquareST GetST()
    {
        return this.st;
    }

    /// <summary>
    /// Sets the sprite before storing the type. Because SetTextrue rebuilds the name from scratch,
    /// any bao, heng or shu suffix added by AddJN is dropped, while a paoPao JN keeps its pao
    /// suffix.
    /// </summary>
    public void SetType(PlaySquare.PlaySquareType type)
    {
        this.SetTextrue(type);
        this.type = type;
    }

    /// <summary>
    /// Hides object.GetType for this class: calls through a PlaySquare reference return the tile
    /// type, not the runtime Type.
    /// </summary>
    public PlaySquare.PlaySquareType GetType()
    {
        return this.type;
    }

    /// <summary>
    /// Starts a slide toward mp in local coordinates, which move() performs frame by frame. The
    /// drop sound plays only for effective tiles, so empty squares trading places move silently.
    /// </summary>
    public void SetMovePosition(Vector3 mp)
    {
        if (this.GetST() == PlaySquare.PlaySquareST.effective)
        {
            PlaySoundEffect.PlaySoundAction(14, false, 0.66f);
        }
        this.isDownMove = true;
        this.mp2 = mp;
        this.muBiaoY = mp.y;
        this.xiaCheng = 15f;
    }

    private void CheckMoveOver()
    {
    }

    /// <summary>
    /// Slides the tile toward mp2 with Vector3.Lerp at factor deltaTime times moveSpeed: at 60
    /// frames per second and speed 10 it covers about a sixth of the remaining distance each frame,
    /// while 200 gives a factor above 1, which Lerp clamps, so the tile jumps in one frame. It
    /// stops when both axes are within 0.5, and isbb makes squareIndex rise once per arrival and
    /// fall once per departure.
    /// </summary>
    private void move()
    {
        // The square Logic5.clickSquare refers to, and a square in a caiNiao flight, are not moved
        // here.
        if (Logic5.clickSquare == base.gameObject)
        {
            return;
        }
        if (this.caiNiaoYiDong)
        {
            return;
        }
        if (Math.Abs(base.transform.localPosition.x - this.mp2.x) < 0.5f && Math.Abs(base.transform.localPosition.y - this.mp2.y) < 0.5f)
        {
            this.isDownMove = false;
            if (this.isbb)
            {
                this.isbb = false;
                PlayManagement.squareIndex++;
                this.bc.enabled = true;
            }
            return;
        }
        this.bc.enabled = false;
        base.transform.localPosition = Vector3.Lerp(base.transform.localPosition, this.mp2, Time.deltaTime * this.moveSpeed);
        if (!this.isbb)
        {
            PlayManagement.squareIndex--;
            this.isbb = true;
        }
    }

    private void ChekStop()
    {
        PlayManagement.testIII++;
        PlaySquare.testOne = true;
    }

    /// <summary>
    /// Entry point for a match check from this square. Mode 5 uses CheckSameType22, which clears
    /// JNOBJ first and adds it to squaresJN at the end; other modes use CheckSameType directly.
    /// </summary>
    public void SetCheckSameType()
    {
        if (PlayManagement.logicIndex == 5)
        {
            this.CheckSameType22(PlayManagement.direction.up);
        }
        else
        {
            this.CheckSameType(PlayManagement.direction.up);
        }
    }

    public void SwapOBJ(GameObject b)
    {
        PlaySquare component = b.GetComponent<PlaySquare>();
        if (component.GetJN() == PlaySquare.PlaySquareJN.shuTeng || component.GetJN() == PlaySquare.PlaySquareJN.shuTeng ||
            component.GetJN() == PlaySquare.PlaySquareJN.maoQiu)
        {
            return;
        }
        var name = "kuang" + (int) component.xy.x + (int) component.xy.y;
        try
        {
            var v = GameObject.Find(name).transform.FindChild("13");
            if (v != null)
            {
                return;
            }
        }
        catch (Exception)
        {
        }
        // Both squares slide to each other's cell positions and exchange xy, keeping squares[x + y
        // times line] in step.
        this.SetMovePosition(this.getXY(this.xy, 0, 1));
        component.SetMovePosition(this.getXY(this.xy, 0, 0));
        GameObject gameObject = base.gameObject;
        PlayManagement.squares[(int)(this.xy.x + this.xy.y * MapData.line)] =
            PlayManagement.squares[(int) (this.xy.x + (this.xy.y + 1f)*MapData.line)];
        PlayManagement.squares[(int) (this.xy.x + (this.xy.y + 1f)*MapData.line)] = gameObject;
        var vector2 = this.xy;
        this.xy = component.xy;
        component.xy = vector2;
    }

    public void SwapOBJ2(GameObject b, int x2, int y2)
    {
        PlaySquare component = b.GetComponent<PlaySquare>();
        if (component.GetST() == PlaySquare.PlaySquareST.die)
        {
            return;
        }
        if (component.GetJN() == PlaySquare.PlaySquareJN.shuTeng || this.GetJN() == PlaySquare.PlaySquareJN.shuTeng ||
            this.GetJN() == PlaySquare.PlaySquareJN.duSu || component.GetJN() == PlaySquare.PlaySquareJN.duSu)
        {
            return;
        }
        GameObject target = PlayManagement.squares[(int)(this.xy.x + x2 + (this.xy.y + y2) * MapData.line)];
        if (target.GetComponent<PlaySquare>().GetJN() == PlaySquare.PlaySquareJN.maoQiu)
        {
            return;
        }
        this.SetMovePosition(this.getXY(this.xy, x2, y2));
        component.SetMovePosition(this.getXY(this.xy, 0, 0));
        GameObject current = PlayManagement.squares[(int)(this.xy.x + this.xy.y * MapData.line)];
        PlayManagement.squares[(int)(this.xy.x + this.xy.y * MapData.line)] = target;
        PlayManagement.squares[(int)(this.xy.x + x2 + (this.xy.y + y2) * MapData.line)] = current;
        Vector2 vector = this.xy;
        this.xy = component.xy;
        component.xy = vector;
    }

    /// <summary>
    /// Swaps this square with b anywhere on the grid: each slides to the other's cell position,
    /// this one through GetV3 of b's xy. Their list slots are then exchanged, with b's slot found
    /// by IndexOf, and their xy values swapped, so the index rule still holds.
    /// </summary>
    public void ChuanSongMen(GameObject b)
    {
        Vector2 xy = b.GetComponent<PlaySquare>().xy;
        this.SetMovePosition(PlayManagement.GetV3(PlayManagement.logicIndex, (int)xy.x, (int)xy.y));
        b.GetComponent<PlaySquare>().SetMovePosition(this.getXY(this.xy, 0, 0));
        int index = (int)(this.xy.x + this.xy.y * MapData.line);
        int bIndex = PlayManagement.squares.IndexOf(b);
        GameObject temp = PlayManagement.squares[index];
        PlayManagement.squares[index] = PlayManagement.squares[bIndex];
        PlayManagement.squares[bIndex] = temp;
        Vector2 xy2 = PlayManagement.squares[index].GetComponent<PlaySquare>().xy;
        PlayManagement.squares[index].GetComponent<PlaySquare>().xy = PlayManagement.squares[bIndex].GetComponent<PlaySquare>().xy;
        PlayManagement.squares[bIndex].GetComponent<PlaySquare>().xy = xy2;
    }

    /// <summary>
    /// Local position of the cell at v plus (x, y) for the current logicIndex; the sums are
    /// truncated to int, so v is expected to hold whole numbers.
    /// </summary>
    public Vector3 getXY(Vector2 v, int x, int y)
    {
        return PlayManagement.GetV3(PlayManagement.logicIndex, (int)(v.x + x), (int)(v.y + y));
    }

    /// <summary>
    /// One step of a recursive scan for runs of three or more same-typed effective tiles through
    /// the origin square. up walks +y to the end of the column run and calls down there; down
    /// counts back in -y, records the run and reward, then calls left on the origin in thisSquare;
    /// left walks -x to the row run's end and calls right there, which counts in +x and records
    /// that run. Each step calls the next, so the whole check finishes inside the first call.
    /// </summary>
    private void CheckSameType(PlayManagement.direction d)
    {
        int i = 0;
        int num;
        PlaySquare component;
        // A square holding duSu, maoQiu or caiSeNiao never starts or continues a scan.
        PlaySquare.PlaySquareJN jN = this.GetJN();
        if (jN == PlaySquare.PlaySquareJN.duSu || jN == PlaySquare.PlaySquareJN.maoQiu || jN == PlaySquare.PlaySquareJN.caiSeNiao)
        {
            return;
        }
        switch (d)
        {
            // thisSquare is set only in the up cases, so down and left return to the square where
            // the scan began.
            case PlayManagement.direction.up:
                PlaySquare.thisSquare = base.gameObject;
                if (this.xy.y == PlayManagement.column - 1)
                {
                    PlaySquare.thisSquare.GetComponent<PlaySquare>().CheckSameType(PlayManagement.direction.down);
                    return;
                }
                i = 0;
                // Stops at the first cell that differs in type, is not effective or lies in the
                // last row, then continues down from the previous cell, the far end of the run.
                // Running off the end of the list does the same from the last cell in range.
                for (; ; )
                {
                    i++;
                    num = (int)(this.xy.x + (this.xy.y + i) * PlayManagement.line);
                    if (num >= PlayManagement.squares.Count)
                    {
                        i--;
                        PlayManagement.squares[(int)(this.xy.x + (this.xy.y + i) * PlayManagement.line)].GetComponent<PlaySquare>().CheckSameType(PlayManagement.direction.down);
                        break;
                    }
                    component = PlayManagement.squares[num].GetComponent<PlaySquare>();
                    bool flag = false;
                    if (this.GetType() == PlaySquare.PlaySquareType.moFaShi)
                    {
                        flag = true;
                    }
                    PlaySquare.PlaySquareJN jN2 = component.GetJN();
                    if (jN2 == PlaySquare.PlaySquareJN.duSu || jN2 == PlaySquare.PlaySquareJN.maoQiu || jN2 == PlaySquare.PlaySquareJN.caiSeNiao)
                    {
                        flag = true;
                    }
                    if (component.gameObject.GetComponent<UISprite>().fillAmount == 0f)
                    {
                        flag = true;
                    }
                    if (component.GetType() != this.type || component.GetST() != PlaySquare.PlaySquareST.effective || component.xy.y > PlayManagement.column - 2)
                    {
                        i--;
                        PlayManagement.squares[(int)(this.xy.x + (this.xy.y + i) * PlayManagement.line)].GetComponent<PlaySquare>().CheckSameType(PlayManagement.direction.down);
                        return;
                    }
                    if (component.GetComponent<PlaySquare>().xy.y == PlayManagement.column - 1)
                    {
                        component.GetComponent<PlaySquare>().CheckSameType(PlayManagement.direction.down);
                        return;
                    }
                }
                break;
            // Counts matching cells toward row 0. flag2 marks the end of the run: a mismatch
            // (after stepping i back to the last match), a blocked or unfilled neighbour, a
            // moFaShi origin, or reaching row 0 (i equal to y). When PlayManagement.a1 is null the
            // scan stops here without checking the row.
            case PlayManagement.direction.down:
                if (this.xy.y == 0f)
                {
                    PlaySquare.thisSquare.GetComponent<PlaySquare>().CheckSameType(PlayManagement.direction.left);
                    return;
                }
                i = 0;
                for (; ; )
                {
                    i++;
                    num = (int)(this.xy.x + (this.xy.y - i) * PlayManagement.line);
                    component = PlayManagement.squares[num].GetComponent<PlaySquare>();
                    bool flag2 = false;
                    if (this.GetType() == PlaySquare.PlaySquareType.moFaShi)
                    {
                        flag2 = true;
                    }
                    PlaySquare.PlaySquareJN jN3 = component.GetJN();
                    if (jN3 == PlaySquare.PlaySquareJN.duSu || jN3 == PlaySquare.PlaySquareJN.maoQiu || jN3 == PlaySquare.PlaySquareJN.caiSeNiao)
                    {
                        flag2 = true;
                    }
                    if (component.gameObject.GetComponent<UISprite>().fillAmount == 0f)
                    {
                        flag2 = true;
                    }
                    if (component.GetType() != this.type || component.GetST() != PlaySquare.PlaySquareST.effective || component.xy.y > PlayManagement.column - 2)
                    {
                        flag2 = true;
                        i--;
                        num = (int)(this.xy.x + (this.xy.y - i) * PlayManagement.line);
                    }
                    if (PlayManagement.a1 == null)
                    {
                        break;
                    }
                    PlaySquare component2 = PlayManagement.a1.GetComponent<PlaySquare>();
                    PlaySquare component3 = PlayManagement.b1.GetComponent<PlaySquare>();
                    // i counts cells beyond this one, so a run has i + 1 tiles. At i 2 the three
                    // cells go into squares2 and JNOBJ becomes whichever of a1 and b1 has this
                    // tile's type; each further cell is added and sets JNOBJ's JiangLiJN to
                    // hengXiao and OBJIndex to i. Example: four matching tiles then a mismatch
                    // stops at i 4, steps back to 3, and a JNOBJ without a JN gets hengXiao; five
                    // tiles give caiSeNiao.
                    if (i == 2)
                    {
                        PlayManagement.squares2.Add(base.gameObject);
                        PlayManagement.squares2.Add(PlayManagement.squares[(int)(this.xy.x + (this.xy.y - 1f) * PlayManagement.line)]);
                        PlayManagement.squares2.Add(PlayManagement.squares[(int)(this.xy.x + (this.xy.y - 2f) * PlayManagement.line)]);
                        PlaySquare.JNOBJ = ((component2.GetType() == this.type) ? PlayManagement.a1 : PlayManagement.b1);
                    }
                    if (i > 2)
                    {
                        PlayManagement.squares2.Add(PlayManagement.squares[num]);
                        PlaySquare.JNOBJ = ((component2.GetType() == this.type) ? PlayManagement.a1 : PlayManagement.b1);
                        PlaySquare component4 = PlaySquare.JNOBJ.GetComponent<PlaySquare>();
                        component4.OBJIndex = i;
                        component4.GetComponent<PlaySquare>().JiangLiJN = PlaySquare.PlaySquareJN.hengXiao;
                        if (component4.GetJN() == PlaySquare.PlaySquareJN.wu)
                        {
                            component4.SetSquareTime(0.5f);
                            PlayManagement.squaresJN.Add(PlaySquare.JNOBJ);
                            if (i == 4 && flag2)
                            {
                                component4.SetJN(PlaySquare.PlaySquareJN.caiSeNiao);
                            }
                            if (i == 3 && flag2)
                            {
                                component4.SetJN(PlaySquare.PlaySquareJN.hengXiao);
                            }
                        }
                    }
                    // The run scores GetCountScore(i + 1) times (i + 1), for example
                    // GetCountScore(3) times 3 for three tiles.
                    if (i >= 2 && flag2)
                    {
                        PlayManagement.SetGameScore(Numerical.GetCountScore(i + 1) * (i + 1));
                    }
                    if (flag2)
                    {
                        PlaySquare.thisSquare.GetComponent<PlaySquare>().CheckSameType(PlayManagement.direction.left);
                        break;
                    }
                    if (i == (PlayManagement.column - (PlayManagement.column - (int)this.xy.y)))
                    {
                        PlaySquare.thisSquare.GetComponent<PlaySquare>().CheckSameType(PlayManagement.direction.left);
                        if (i >= 2)
                        {
                            PlayManagement.SetGameScore(Numerical.GetCountScore(i + 1) * (i + 1));
                        }
                        break;
                    }
                }
                break;
            // Walks -x until a cell differs, is not effective, is blocked or unfilled, or lies in
            // the last row, then calls right on the last matching cell; reaching column 0 calls
            // right on that cell.
            case PlayManagement.direction.left:
                if (i < 3)
                {
                    i = 1;
                }
                if (this.xy.x == 0f)
                {
                    PlaySquare.thisSquare.GetComponent<PlaySquare>().CheckSameType(PlayManagement.direction.right);
                    return;
                }
                i = 0;
                for (; ; )
                {
                    i++;
                    num = (int)(this.xy.x - i + this.xy.y * PlayManagement.line);
                    component = PlayManagement.squares[num].GetComponent<PlaySquare>();
                    bool flag3 = false;
                    if (this.GetType() == PlaySquare.PlaySquareType.moFaShi)
                    {
                        flag3 = true;
                    }
                    PlaySquare.PlaySquareJN jN4 = component.GetJN();
                    if (jN4 == PlaySquare.PlaySquareJN.duSu || jN4 == PlaySquare.PlaySquareJN.maoQiu || jN4 == PlaySquare.PlaySquareJN.caiSeNiao)
                    {
                        flag3 = true;
                    }
                    if (component.gameObject.GetComponent<UISprite>().fillAmount == 0f)
                    {
                        flag3 = true;
                    }
                    if (component.GetType() != this.type || component.GetST() != PlaySquare.PlaySquareST.effective || flag3 || component.xy.y > PlayManagement.column - 2)
                    {
                        PlayManagement.squares[(int)(this.xy.x - i + 1f + this.xy.y * PlayManagement.line)].GetComponent<PlaySquare>().CheckSameType(PlayManagement.direction.right);
                        return;
                    }
                    if (this.xy.x - i == 0f)
                    {
                        component.GetComponent<PlaySquare>().CheckSameType(PlayManagement.direction.right);
                        return;
                    }
                }
            // Counts matching cells in +x from the left end of the row run, with the same end
            // rules as down; running past the row's last column breaks without scoring.
            case PlayManagement.direction.right:
                i = 0;
                for (; ; )
                {
                    i++;
                    num = (int)(this.xy.x + i + this.xy.y * PlayManagement.line);
                    if (PlayManagement.line - this.xy.x <= i)
                    {
                        break;
                    }
                    component = PlayManagement.squares[num].GetComponent<PlaySquare>();
                    bool flag4 = false;
                    if (this.GetType() == PlaySquare.PlaySquareType.moFaShi)
                    {
                        flag4 = true;
                    }
                    PlaySquare.PlaySquareJN jN5 = component.GetJN();
                    if (jN5 == PlaySquare.PlaySquareJN.duSu || jN5 == PlaySquare.PlaySquareJN.maoQiu || jN5 == PlaySquare.PlaySquareJN.caiSeNiao)
                    {
                        flag4 = true;
                    }
                    if (component.gameObject.GetComponent<UISprite>().fillAmount == 0f)
                    {
                        flag4 = true;
                    }
                    if (component.GetType() != this.GetType() || component.GetST() != PlaySquare.PlaySquareST.effective || flag4 || component.xy.y > PlayManagement.column - 2)
                    {
                        flag4 = true;
                        i--;
                        num = (int)(this.xy.x + i + this.xy.y * PlayManagement.line);
                    }
                    // Reaching the last cell of the row ends the run; it is scored below, as flag4
                    // is now set.
                    if (i == PlayManagement.line - this.xy.x - 1f)
                    {
                        flag4 = true;
                    }
                    // At i 2 the three cells are recorded. If JNOBJ has this tile's type, the row
                    // run crosses it: OBJIndex becomes 10 and, when it has no JN, SquareTime
                    // starts and it is added to squaresJN; otherwise baoZha is queued in the
                    // shared JNs list for SetST to fire.
                    if (i == 2)
                    {
                        PlayManagement.squares2.Add(base.gameObject);
                        PlayManagement.squares2.Add(PlayManagement.squares[(int)(this.xy.x + 1f + this.xy.y * PlayManagement.line)]);
                        PlayManagement.squares2.Add(PlayManagement.squares[(int)(this.xy.x + 2f + this.xy.y * PlayManagement.line)]);
                        if (PlaySquare.JNOBJ != null && PlaySquare.JNOBJ.GetComponent<PlaySquare>().GetType() == this.GetType())
                        {
                            PlaySquare.JNOBJ.GetComponent<PlaySquare>().OBJIndex = 10;
                            if (PlaySquare.JNOBJ.GetComponent<PlaySquare>().GetJN() == PlaySquare.PlaySquareJN.wu)
                            {
                                PlaySquare.JNOBJ.GetComponent<PlaySquare>().SetSquareTime(0.5f);
                                PlayManagement.squaresJN.Add(PlaySquare.JNOBJ);
                            }
                            else if (i > 3)
                            {
                                PlaySquare.JNs.Add(PlaySquare.PlaySquareJN.caiSeNiao);
                            }
                            else
                            {
                                PlaySquare.JNs.Add(PlaySquare.PlaySquareJN.baoZha);
                            }
                        }
                    }
                    // Longer row runs take JNOBJ afresh from a1 and b1 and mark it shuXiao; on the
                    // closing step i 3 gives shuXiao and i 4 caiSeNiao, as in the column scan.
                    if (i > 2)
                    {
                        PlayManagement.squares2.Add(PlayManagement.squares[num]);
                        PlaySquare component5 = PlayManagement.a1.GetComponent<PlaySquare>();
                        PlaySquare component6 = PlayManagement.b1.GetComponent<PlaySquare>();
                        PlaySquare.JNOBJ = ((component5.GetType() == this.type) ? PlayManagement.a1 : PlayManagement.b1);
                        PlaySquare component7 = PlaySquare.JNOBJ.GetComponent<PlaySquare>();
                        component7.OBJIndex = i;
                        component7.JiangLiJN = PlaySquare.PlaySquareJN.shuXiao;
                        if (component7.GetJN() == PlaySquare.PlaySquareJN.wu)
                        {
                            component7.SetSquareTime(0.5f);
                            PlayManagement.squaresJN.Add(PlaySquare.JNOBJ);
                            if (i == 4 && flag4)
                            {
                                component7.SetJN(PlaySquare.PlaySquareJN.caiSeNiao);
                            }
                            if (i == 3 && flag4)
                            {
                                component7.SetJN(PlaySquare.PlaySquareJN.shuXiao);
                            }
                        }
                    }
                    if (i >= 2 && flag4)
                    {
                        PlayManagement.SetGameScore(Numerical.GetCountScore(i + 1) * (i + 1));
                    }
                    if (flag4)
                    {
                        return;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Mode 5 form of the scan. It starts by clearing JNOBJ, and its up case also ends the column
    /// walk at blocked, unfilled or moFaShi cells before handing over to CheckSameType(down), which
    /// carries out the rest of the chain. Its own down, left and right cases take the reward square
    /// from Logic4.obj1 and obj2 and score with GetCountScore(i) times i.
    /// </summary>
    private void CheckSameType22(PlayManagement.direction d)
    {
        PlaySquare.JNOBJ = null;
        int i = 0;
        int num;
        PlaySquare component;
        PlaySquare.PlaySquareJN jN = this.GetJN();
        if (jN == PlaySquare.PlaySquareJN.duSu || jN == PlaySquare.PlaySquareJN.maoQiu || jN == PlaySquare.PlaySquareJN.caiSeNiao)
        {
            return;
        }
        switch (d)
        {
            case PlayManagement.direction.up:
                PlaySquare.thisSquare = base.gameObject;
                if (this.xy.y == PlayManagement.column - 1)
                {
                    PlaySquare.thisSquare.GetComponent<PlaySquare>().CheckSameType(PlayManagement.direction.down);
                    return;
                }
                i = 0;
                for (; ; )
                {
                    i++;
                    num = (int)(this.xy.x + (this.xy.y + i) * PlayManagement.line);
                    if (num >= PlayManagement.squares.Count)
                    {
                        i--;
                        PlayManagement.squares[(int)(this.xy.x + (this.xy.y + i) * PlayManagement.line)].GetComponent<PlaySquare>().CheckSameType(PlayManagement.direction.down);
                        break;
                    }
                    component = PlayManagement.squares[num].GetComponent<PlaySquare>();
                    bool flag = false;
                    if (this.GetType() == PlaySquare.PlaySquareType.moFaShi)
                    {
                        flag = true;
                    }
                    PlaySquare.PlaySquareJN jN2 = component.GetJN();
                    if (jN2 == PlaySquare.PlaySquareJN.duSu || jN2 == PlaySquare.PlaySquareJN.maoQiu || jN2 == PlaySquare.PlaySquareJN.caiSeNiao)
                    {
                        flag = true;
                    }
                    if (component.gameObject.GetComponent<UISprite>().fillAmount == 0f)
                    {
                        flag = true;
                    }
                    if (component.GetType() != this.type || component.GetST() != PlaySquare.PlaySquareST.effective || component.xy.y > PlayManagement.column - 2 || flag)
                    {
                        i--;
                        PlayManagement.squares[(int)(this.xy.x + (this.xy.y + i) * PlayManagement.line)].GetComponent<PlaySquare>().CheckSameType(PlayManagement.direction.down);
                        break;
                    }
                }
                break;
            // On the first stop, the origin's row scan runs through CheckSameType(left) before any
            // reward, and the matching one of Logic4.obj1 and obj2 gets hengXiao at i 3 or
            // caiSeNiao at i 4. The flag2 block then runs once before the loop breaks: i 2 records
            // three cells, takes JNOBJ if unset (from Logic4 in mode 5, else a1 and b1) and raises
            // OBJIndex by 3, while a larger i records the cell at num, raises OBJIndex by 1 and
            // marks hengXiao.
            case PlayManagement.direction.down:
                if (this.xy.y == 0f)
                {
                    PlaySquare.thisSquare.GetComponent<PlaySquare>().CheckSameType(PlayManagement.direction.left);
                }
                else
                {
                    i = 0;
                    for (; ; )
                    {
                        i++;
                        num = (int)(this.xy.x + (this.xy.y - i) * PlayManagement.line);
                        component = PlayManagement.squares[num].GetComponent<PlaySquare>();
                        bool flag2 = false;
                        if (this.GetType() == PlaySquare.PlaySquareType.moFaShi)
                        {
                            flag2 = true;
                        }
                        PlaySquare.PlaySquareJN jN3 = component.GetJN();
                        if (jN3 == PlaySquare.PlaySquareJN.duSu || jN3 == PlaySquare.PlaySquareJN.maoQiu || jN3 == PlaySquare.PlaySquareJN.caiSeNiao)
                        {
                            flag2 = true;
                        }
                        if (component.gameObject.GetComponent<UISprite>().fillAmount == 0f)
                        {
                            flag2 = true;
                        }
                        if (component.GetType() != this.type || component.GetST() != PlaySquare.PlaySquareST.effective || component.xy.y > PlayManagement.column - 2 || flag2)
                        {
                            i--;
                            PlaySquare.thisSquare.GetComponent<PlaySquare>().CheckSameType(PlayManagement.direction.left);
                            PlaySquare component2 = Logic4.obj1.GetComponent<PlaySquare>();
                            PlaySquare component3 = Logic4.obj2.GetComponent<PlaySquare>();
                            GameObject gameObject = (component2.GetType() == this.type) ? Logic4.obj1 : Logic4.obj2;
                            if (i == 3)
                            {
                                gameObject.GetComponent<PlaySquare>().SetJN(PlaySquare.PlaySquareJN.hengXiao);
                            }
                            if (i == 4)
                            {
                                gameObject.GetComponent<PlaySquare>().SetJN(PlaySquare.PlaySquareJN.caiSeNiao);
                            }
                            flag2 = true;
                        }
                        if (PlayManagement.a1 == null)
                        {
                            break;
                        }
                        if (i == (PlayManagement.column - (PlayManagement.column - (int)this.xy.y)))
                        {
                            PlaySquare.thisSquare.GetComponent<PlaySquare>().CheckSameType(PlayManagement.direction.left);
                            PlayManagement.SetGameScore(Numerical.GetCountScore(i) * i);
                            flag2 = true;
                        }
                        if (flag2)
                        {
                            if (i >= 2)
                            {
                                PlayManagement.SetGameScore(Numerical.GetCountScore(i) * i);
                            }
                            if (i == 2)
                            {
                                PlayManagement.squares2.Add(base.gameObject);
                                PlayManagement.squares2.Add(PlayManagement.squares[(int)(this.xy.x + (this.xy.y - 1f) * PlayManagement.line)]);
                                PlayManagement.squares2.Add(PlayManagement.squares[(int)(this.xy.x + (this.xy.y - 2f) * PlayManagement.line)]);
                                if (PlaySquare.JNOBJ == null)
                                {
                                    if (PlayManagement.logicIndex == 5)
                                    {
                                        PlaySquare component4 = Logic4.obj1.GetComponent<PlaySquare>();
                                        PlaySquare component5 = Logic4.obj2.GetComponent<PlaySquare>();
                                        PlaySquare.JNOBJ = ((component4.GetType() == this.type) ? Logic4.obj1 : Logic4.obj2);
                                    }
                                    else
                                    {
                                        PlaySquare component6 = PlayManagement.a1.GetComponent<PlaySquare>();
                                        PlaySquare component7 = PlayManagement.b1.GetComponent<PlaySquare>();
                                        PlaySquare.JNOBJ = ((component6.GetType() == this.type) ? PlayManagement.a1 : PlayManagement.b1);
                                    }
                                }
                                PlaySquare.JNOBJ.GetComponent<PlaySquare>().OBJIndex += 3;
                            }
                            if (i > 2)
                            {
                                PlayManagement.squares2.Add(PlayManagement.squares[num]);
                                PlaySquare.JNOBJ.GetComponent<PlaySquare>().OBJIndex++;
                                PlaySquare.JNOBJ.GetComponent<PlaySquare>().JiangLiJN = PlaySquare.PlaySquareJN.hengXiao;
                                if (PlaySquare.JNOBJ.GetComponent<PlaySquare>().GetJN() == PlaySquare.PlaySquareJN.wu)
                                {
                                    PlaySquare.JNOBJ.GetComponent<PlaySquare>().SetSquareTime(0.5f);
                                }
                                else if (i > 3)
                                {
                                    PlaySquare.JNs.Add(PlaySquare.PlaySquareJN.caiSeNiao);
                                }
                                else
                                {
                                    PlaySquare.JNs.Add(PlaySquare.PlaySquareJN.hengXiao);
                                }
                            }
                            break;
                        }
                    }
                }
                break;
            // Same walk as the left case of CheckSameType, handing over to CheckSameType(right) on
            // the last matching cell.
            case PlayManagement.direction.left:
                if (i < 3)
                {
                    i = 1;
                }
                if (this.xy.x == 0f)
                {
                    PlaySquare.thisSquare.GetComponent<PlaySquare>().CheckSameType(PlayManagement.direction.right);
                    return;
                }
                i = 0;
                for (; ; )
                {
                    i++;
                    num = (int)(this.xy.x - i + this.xy.y * PlayManagement.line);
                    component = PlayManagement.squares[num].GetComponent<PlaySquare>();
                    bool flag3 = false;
                    if (this.GetType() == PlaySquare.PlaySquareType.moFaShi)
                    {
                        flag3 = true;
                    }
                    PlaySquare.PlaySquareJN jN4 = component.GetJN();
                    if (jN4 == PlaySquare.PlaySquareJN.duSu || jN4 == PlaySquare.PlaySquareJN.maoQiu || jN4 == PlaySquare.PlaySquareJN.caiSeNiao)
                    {
                        flag3 = true;
                    }
                    if (component.gameObject.GetComponent<UISprite>().fillAmount == 0f)
                    {
                        flag3 = true;
                    }
                    if (component.GetType() != this.type || component.GetST() != PlaySquare.PlaySquareST.effective || flag3 || component.xy.y > PlayManagement.column - 2)
                    {
                        PlayManagement.squares[(int)(this.xy.x - i + 1f + this.xy.y * PlayManagement.line)].GetComponent<PlaySquare>().CheckSameType(PlayManagement.direction.right);
                        break;
                    }
                    if (this.xy.x - i == 0f)
                    {
                        component.GetComponent<PlaySquare>().CheckSameType(PlayManagement.direction.right);
                        break;
                    }
                }
                break;
            // Counts with j. On a mismatch j is stepped back and j - 1 of 3 gives the matching
            // Logic4 square shuXiao, 4 caiSeNiao; reaching the last column compares j itself with
            // 3 and 4. The flag4 block then records the run like the down case, with shuXiao as
            // the reward kind.
            case PlayManagement.direction.right:
                {
                    int j = 0;
                    while (true)
                    {
                        j++;
                        num = (int)(this.xy.x + j + this.xy.y * PlayManagement.line);
                        if (PlayManagement.line - this.xy.x <= j)
                        {
                            break;
                        }
                        component = PlayManagement.squares[num].GetComponent<PlaySquare>();
                        bool flag4 = false;
                        if (this.GetType() == PlaySquare.PlaySquareType.moFaShi)
                        {
                            flag4 = true;
                        }
                        PlaySquare.PlaySquareJN jN5 = component.GetJN();
                        if (jN5 == PlaySquare.PlaySquareJN.duSu || jN5 == PlaySquare.PlaySquareJN.maoQiu || jN5 == PlaySquare.PlaySquareJN.caiSeNiao)
                        {
                            flag4 = true;
                        }
                        if (component.gameObject.GetComponent<UISprite>().fillAmount == 0f)
                        {
                            flag4 = true;
                        }
                        if (component.GetType() != this.GetType() || component.GetST() != PlaySquare.PlaySquareST.effective || flag4 || component.xy.y > PlayManagement.column - 2)
                        {
                            j--;
                            PlaySquare component8 = Logic4.obj1.GetComponent<PlaySquare>();
                            PlaySquare component9 = Logic4.obj2.GetComponent<PlaySquare>();
                            GameObject gameObject2 = (component8.GetType() == this.type) ? Logic4.obj1 : Logic4.obj2;
                            if (j - 1 == 3)
                            {
                                gameObject2.GetComponent<PlaySquare>().SetJN(PlaySquare.PlaySquareJN.shuXiao);
                            }
                            if (j - 1 == 4)
                            {
                                gameObject2.GetComponent<PlaySquare>().SetJN(PlaySquare.PlaySquareJN.caiSeNiao);
                            }
                            flag4 = true;
                            PlayManagement.SetGameScore(Numerical.GetCountScore(i) * i);
                        }
                        if (j == PlayManagement.line - this.xy.x - 1f)
                        {
                            flag4 = true;
                            PlaySquare component10 = Logic4.obj1.GetComponent<PlaySquare>();
                            PlaySquare component11 = Logic4.obj2.GetComponent<PlaySquare>();
                            GameObject gameObject3 = (component10.GetType() == this.type) ? Logic4.obj1 : Logic4.obj2;
                            if (j == 3)
                            {
                                gameObject3.GetComponent<PlaySquare>().SetJN(PlaySquare.PlaySquareJN.shuXiao);
                            }
                            if (j == 4)
                            {
                                gameObject3.GetComponent<PlaySquare>().SetJN(PlaySquare.PlaySquareJN.caiSeNiao);
                            }
                        }
                        if (flag4)
                        {
                            if (i >= 2)
                            {
                                PlayManagement.SetGameScore(Numerical.GetCountScore(i) * i);
                            }
                            if (j == 2)
                            {
                                PlayManagement.squares2.Add(base.gameObject);
                                PlayManagement.squares2.Add(PlayManagement.squares[(int)(this.xy.x + 1f + this.xy.y * PlayManagement.line)]);
                                PlayManagement.squares2.Add(PlayManagement.squares[(int)(this.xy.x + 2f + this.xy.y * PlayManagement.line)]);
                                if (PlaySquare.JNOBJ == null)
                                {
                                    if (PlayManagement.logicIndex == 5)
                                    {
                                        PlaySquare component12 = Logic4.obj1.GetComponent<PlaySquare>();
                                        PlaySquare component13 = Logic4.obj2.GetComponent<PlaySquare>();
                                        PlaySquare.JNOBJ = ((component12.GetType() == this.type) ? Logic4.obj1 : Logic4.obj2);
                                    }
                                    else
                                    {
                                        PlaySquare component14 = PlayManagement.a1.GetComponent<PlaySquare>();
                                        PlaySquare component15 = PlayManagement.b1.GetComponent<PlaySquare>();
                                        PlaySquare.JNOBJ = ((component14.GetType() == this.type) ? PlayManagement.a1 : PlayManagement.b1);
                                    }
                                }
                                if (PlaySquare.JNOBJ != null)
                                {
                                    PlaySquare.JNOBJ.GetComponent<PlaySquare>().OBJIndex += 3;
                                }
                            }
                            if (j > 2)
                            {
                                PlayManagement.squares2.Add(PlayManagement.squares[num]);
                                PlaySquare.JNOBJ.GetComponent<PlaySquare>().OBJIndex++;
                                PlaySquare.JNOBJ.GetComponent<PlaySquare>().JiangLiJN = PlaySquare.PlaySquareJN.shuXiao;
                                if (PlaySquare.JNOBJ.GetComponent<PlaySquare>().GetJN() == PlaySquare.PlaySquareJN.wu)
                                {
                                    PlaySquare.JNOBJ.GetComponent<PlaySquare>().SetSquareTime(0.5f);
                                }
                                else if (j > 3)
                                {
                                    PlaySquare.JNs.Add(PlaySquare.PlaySquareJN.caiSeNiao);
                                }
                                else
                                {
                                    PlaySquare.JNs.Add(PlaySquare.PlaySquareJN.shuXiao);
                                }
                            }
                            break;
                        }
                    }
                }
                break;
        }
        // Runs after the whole synchronous chain has returned, so a reward square chosen anywhere
        // in it is added to squaresJN here.
        if (PlaySquare.JNOBJ != null)
        {
            PlayManagement.squaresJN.Add(PlaySquare.JNOBJ);
        }
    }

    /// <summary>
    /// Rebuilds the sprite name from the type: square1 to square7, with pao appended while the JN
    /// is paoPao (for example square4pao), or mofashi; die leaves the name as it is.
    /// </summary>
    private void SetTextrue(PlaySquare.PlaySquareType type)
    {
        string text = string.Empty;
        if (this.GetJN() == PlaySquare.PlaySquareJN.paoPao)
        {
            text = "pao";
        }
        switch (type)
        {
            case PlaySquare.PlaySquareType.type1:
                base.gameObject.GetComponent<UISprite>().spriteName = "square1" + text;
                break;
            case PlaySquare.PlaySquareType.type2:
                base.gameObject.GetComponent<UISprite>().spriteName = "square2" + text;
                break;
            case PlaySquare.PlaySquareType.type3:
                base.gameObject.GetComponent<UISprite>().spriteName = "square3" + text;
                break;
            case PlaySquare.PlaySquareType.type4:
                base.gameObject.GetComponent<UISprite>().spriteName = "square4" + text;
                break;
            case PlaySquare.PlaySquareType.type5:
                base.gameObject.GetComponent<UISprite>().spriteName = "square5" + text;
                break;
            case PlaySquare.PlaySquareType.type6:
                base.gameObject.GetComponent<UISprite>().spriteName = "square6" + text;
                break;
            case PlaySquare.PlaySquareType.type7:
                base.gameObject.GetComponent<UISprite>().spriteName = "square7" + text;
                break;
            case PlaySquare.PlaySquareType.moFaShi:
                base.gameObject.GetComponent<UISprite>().spriteName = "mofashi";
                break;
        }
    }

    /// <summary>
    /// Turns the collider off for 0.3 seconds; box is invoked by name to turn it back on.
    /// </summary>
    public void SetBox()
    {
        this.boxc.enabled = false;
        base.Invoke("box", 0.3f);
    }

    private void box()
    {
        this.boxc.enabled = true;
    }

    public PlaySquare.PlaySquareJN GetJN()
    {
        return this.squareJN;
    }

    /// <summary>
    /// Sets a JN and gives the square a short survival window in SetDie. Any JN other than wu first
    /// sets SquareTime to 0.5; every kind except shuTeng and duSu then overrides it with 0.3, goes
    /// through AddJN and, once gameTime exceeds 5, refreshes the map at xy. So shuTeng and duSu
    /// keep 0.5 but leave squareJN unchanged, and SetJN(wu) still sets 0.3.
    /// </summary>
    public void SetJN(PlaySquare.PlaySquareJN jn)
    {
        if (jn != PlaySquare.PlaySquareJN.wu)
        {
            this.SetSquareTime(0.5f);
        }
        // A duSu square joins PlayManagement.dusu only once; SetDie removes it.
        if (jn == PlaySquare.PlaySquareJN.duSu && !PlayManagement.dusu.Contains(base.gameObject))
        {
            PlayManagement.dusu.Add(base.gameObject);
        }
        if (jn != PlaySquare.PlaySquareJN.shuTeng && jn != PlaySquare.PlaySquareJN.duSu)
        {
            this.SquareTime = 0.3f;
            this.AddJN(jn);
            if (PlayManagement.gameTime > 5)
            {
                InItMap.checkMapDJ(this.xy, false);
            }
        }
    }

    /// <summary>
    /// Variant without the 0.5-second window: paoPao is also kept out of AddJN, and caiSeNiao
    /// schedules QingPing one second later, which clears every effective square.
    /// </summary>
    public void SetJN22(PlaySquare.PlaySquareJN jn)
    {
        if (jn == PlaySquare.PlaySquareJN.duSu && !PlayManagement.dusu.Contains(base.gameObject))
        {
            PlayManagement.dusu.Add(base.gameObject);
        }
        if (jn == PlaySquare.PlaySquareJN.caiSeNiao)
        {
            base.Invoke("QingPing", 1f);
        }
        if (jn != PlaySquare.PlaySquareJN.shuTeng && jn != PlaySquare.PlaySquareJN.paoPao && jn != PlaySquare.PlaySquareJN.duSu)
        {
            this.SquareTime = 0.3f;
            this.AddJN(jn);
            if (PlayManagement.gameTime > 5)
            {
                InItMap.checkMapDJ(this.xy, false);
            }
        }
    }

    private int GetScore(int cout)
    {
        return Numerical.GetCountScore(cout);
    }

    /// <summary>
    /// Calls SetDie on every square that is effective at that moment and adds
    /// GetCountScore(squares2.Count) for each, whether or not SetDie actually cleared it (a filling
    /// tile or one with SquareTime left stays). Invoked by name from SetJN22.
    /// </summary>
    public void QingPing()
    {
        foreach (GameObject current in PlayManagement.squares)
        {
            PlaySquare component = current.GetComponent<PlaySquare>();
            if (component.GetST() == PlaySquare.PlaySquareST.effective)
            {
                component.SetDie();
                PlayManagement.SetGameScore(this.GetScore(PlayManagement.squares2.Count));
            }
        }
    }

    /// <summary>
    /// Stores a JN and sets its look. Only when the square had no JN does the tile sprite get a
    /// suffix, bao, heng, shu or pao, so square2 becomes square2heng. caiSeNiao, shuTeng, maoQiu
    /// and duSu get an obstacle child named jn instead, which SetDie and SetST later find and
    /// destroy; wu only stores the value.
    /// </summary>
    public void AddJN(PlaySquare.PlaySquareJN jn)
    {
        UISprite component = base.gameObject.GetComponent<UISprite>();
        if (this.squareJN == PlaySquare.PlaySquareJN.wu)
        {
            switch (jn)
            {
                case PlaySquare.PlaySquareJN.baoZha:
                    component.spriteName += "bao";
                    break;
                case PlaySquare.PlaySquareJN.hengXiao:
                    component.spriteName += "heng";
                    break;
                case PlaySquare.PlaySquareJN.shuXiao:
                    component.spriteName += "shu";
                    break;
                case PlaySquare.PlaySquareJN.paoPao:
                    component.spriteName += "pao";
                    break;
            }
        }
        this.squareJN = jn;
        if (jn == PlaySquare.PlaySquareJN.wu)
        {
            return;
        }
        if (jn != PlaySquare.PlaySquareJN.baoZha && jn != PlaySquare.PlaySquareJN.hengXiao && jn != PlaySquare.PlaySquareJN.shuXiao && jn != PlaySquare.PlaySquareJN.paoPao)
        {
            GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Squares/obstacle"), Vector3.zero, base.transform.rotation);
            // duSu uses sprite 21 (21_216 in mode 3) and registers the square in dusu, maoQiu uses
            // sprite 20, and the rest their enum value plus one, so caiSeNiao (5) gives 6.
            if (jn == PlaySquare.PlaySquareJN.duSu)
            {
                if (PlayManagement.logicIndex == 3)
                {
                    gameObject.GetComponent<UISprite>().spriteName = "21_216";
                }
                else
                {
                    gameObject.GetComponent<UISprite>().spriteName = "21";
                }
                PlayManagement.dusu.Add(base.gameObject);
            }
            else if (jn == PlaySquare.PlaySquareJN.maoQiu)
            {
                gameObject.GetComponent<UISprite>().spriteName = "20";
            }
            else
            {
                gameObject.GetComponent<UISprite>().spriteName = ((int)(jn + 1)).ToString();
            }
            // Overlay size follows logicIndex: 120 in modes 1 and 2, 140 in 4, 176 in 5, and in 3
            // either 180 for caiSeNiao or 210; other modes keep the prefab size.
            switch (PlayManagement.logicIndex)
            {
                case 1:
                    gameObject.GetComponent<UISprite>().width = 120;
                    gameObject.GetComponent<UISprite>().height = 120;
                    break;
                case 2:
                    gameObject.GetComponent<UISprite>().width = 120;
                    gameObject.GetComponent<UISprite>().height = 120;
                    break;
                case 3:
                    if (jn == PlaySquare.PlaySquareJN.caiSeNiao)
                    {
                        gameObject.GetComponent<UISprite>().width = 180;
                        gameObject.GetComponent<UISprite>().height = 180;
                    }
                    else
                    {
                        gameObject.GetComponent<UISprite>().width = 210;
                        gameObject.GetComponent<UISprite>().height = 210;
                    }
                    break;
                case 4:
                    gameObject.GetComponent<UISprite>().width = 140;
                    gameObject.GetComponent<UISprite>().height = 140;
                    break;
                case 5:
                    gameObject.GetComponent<UISprite>().width = 176;
                    gameObject.GetComponent<UISprite>().height = 176;
                    break;
            }
            // caiSeNiao hides the tile sprite so only the overlay shows.
            if (jn == PlaySquare.PlaySquareJN.caiSeNiao)
            {
                base.gameObject.GetComponent<UISprite>().enabled = false;
            }
            if (jn == (PlaySquare.PlaySquareJN)16)
            {
                gameObject.GetComponent<UISprite>().depth = 8;
            }
            else
            {
                gameObject.GetComponent<UISprite>().depth = 12;
            }
            gameObject.name = "jn";
            gameObject.gameObject.transform.parent = base.transform;
            gameObject.transform.localPosition = Vector3.zero;
            gameObject.GetComponent<UIAdjust>().enabled = false;
            gameObject.transform.localScale = Vector3.one;
        }
    }

    public void SetSquareTime(float t)
    {
        this.SquareTime = t;
    }

    /// <summary>
    /// Fires a JN's effect on this square through SquraeJN; only hengXiao, shuXiao, baoZha and
    /// caiSeNiao have an effect, and other kinds do nothing.
    /// </summary>
    public void shiFangJN(PlaySquare.PlaySquareJN jn)
    {
        switch (jn)
        {
            case PlaySquare.PlaySquareJN.hengXiao:
                SquraeJN.HengXiao(base.gameObject);
                break;
            case PlaySquare.PlaySquareJN.shuXiao:
                SquraeJN.ShuXiao(base.gameObject);
                break;
            case PlaySquare.PlaySquareJN.baoZha:
                SquraeJN.BaoZha(base.gameObject);
                break;
            case PlaySquare.PlaySquareJN.caiSeNiao:
                SquraeJN.CheckCaiNiao(base.gameObject);
                break;
        }
    }

    /// <summary>
    /// Starts the flight that CaiNiaYiDong performs toward muBiao in world space; while it lasts,
    /// move() leaves the square alone.
    /// </summary>
    public void SetCaiNiaoYiDOng(Vector3 muBiao)
    {
        this.caiNiaoMuBiao = default(Vector3);
        this.caiNiaoMuBiao = muBiao;
        this.caiNiaoYiDong = true;
    }
}
