/*
 * Runs one tile-matching board. It builds the tiles from MapData into the shared static list
 * squares, where index = x + y * line, places them for the current rule mode (logicIndex 1 to 5)
 * and hands input and match checks to the matching Logic component. Mode 2 also does its own
 * matching here: it finds runs of three or more, kills and scores them, and grants skills. Timed
 * Invoke and InvokeRepeating calls drive spawn-cell refills, combo decay, step or second based win
 * and lose checks, and a random challenge whose reward is a volley of shots. Start must find
 * GameData before ResetData fills squares, and InItPlay needs that list before it arranges it.
 * Much of the state is public static and is read and written from other classes between frames.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Most state is static, so it outlives this component; ResetData and Start clear what must not
/// carry into a new board.
/// </summary>
public class PlayManagement : MonoBehaviour {
    /// <summary>
    /// Set first in Start so static callers elsewhere reach the live instance.
    /// </summary>
    public static PlayManagement me;
    /// <summary>
    /// Only grows through SetGameScore and is zeroed in ResetData; GetXX and CheckWinOrLose compare
    /// it with RankData.fengShi1 to fengShi3.
    /// </summary>
    public static int gameScore;
    private static UILabel gameScoreLabel;

    private UnityEngine.Object square;
    private UnityEngine.Object obstacle;

    public static List<GameObject> squares = new List<GameObject>();
    /// <summary>
    /// Scratch list of tiles in the runs found by examineSquare or examineSquare222. It is cleared
    /// before and after a pass, and xiao reads its count to decide whether a swap stays.
    /// </summary>
    public static List<GameObject> squares2 = new List<GameObject>();
    public static List<GameObject> squares3 = new List<GameObject>();
    /// <summary>
    /// Tiles that xiao grants a skill to, according to their OBJIndex; emptied after each swap.
    /// </summary>
    public static List<GameObject> squaresJN = new List<GameObject>();

    /// <summary>
    /// Destroyed oldest first, one entry per RemoveOBJ tick.
    /// </summary>
    public static List<GameObject> recyclingOBJ = new List<GameObject>();

    public static List<GameObject> JieShuJN = new List<GameObject>(); //结束后的技能

    /// <summary>
    /// Sources from which CheckDuSu spreads duSu to a neighbour; cleared in ResetData.
    /// </summary>
    public static List<GameObject> dusu = new List<GameObject>(); //用于查找毒粘子

    /// <summary>
    /// Base x offset that GetV3 adds to every tile and frame position.
    /// </summary>
    public static int offsetx = -500; //偏移位置
    public static int offsety = -600;
    public static int interval = 200;

    public static bool iseff;

    public static int kuangWidth;
    public static int kuangHeight;

    /// <summary>
    /// By use, line is the number of cells in a row and the stride of squares (x = i % line), while
    /// column is the number of rows (xy.y is checked against column - 2).
    /// </summary>
    public static int line = 6; //列
    public static int column = 8; //行

    /// <summary>
    /// ClickSquare ignores input while this is false; YiBu clears it when a move starts resolving.
    /// </summary>
    public static bool isOperation = true; //是否可操作

    /// <summary>
    /// Selects the rule set: 1 uses Logic2, 2 uses Logic1 plus this class's examineSquare, 3 uses
    /// Logic3, 4 uses Logic5 and 5 uses Logic4, as InItPlay and SwitchThePlay wire them.
    /// </summary>
    public static int logicIndex = 2; //当前角色使用哪种规则

    public static int gameRank = 1;

    public static int xuanshangId = 0;
    /// <summary>
    /// Target counts for challenge type 1, indexed by logicIndex - 1; in mode 2 the challenge asks
    /// for renwu1[1] = 4 tiles within 10 seconds.
    /// </summary>
    public static int[] renwu1 = new int[]{7, 4, 1, 5, 4};
    public static int stopIndex;
    public static int renWuLeiXing;
    /// <summary>
    /// Decremented once a second by CheckStopTime.
    /// </summary>
    public static int stopTime = 0;
    /// <summary>
    /// Set to 3 when a type 2 challenge is move limited.
    /// </summary>
    public static int renwuBuShu;
    /// <summary>
    /// Tile type for the current challenge, drawn from RankData.yuanSu in LianJi.
    /// </summary>
    public static int renwuMuBiaoLeiXing;
    /// <summary>
    /// Progress of a type 1 challenge; RenWuJieGuo compares it with renwu1.
    /// </summary>
    public static int renwuMuBiaoShuLiang;

    /// <summary>
    /// Ratio of a 0.5625 aspect to the screen's aspect, folded to at most 1 in Start: 1080x1920
    /// gives 1, 1080x2160 gives 0.5625 / 0.5 = 1.125, inverted to about 0.889.
    /// </summary>
    public static float scIndex = 1;
    /// <summary>
    /// Height lost across all rows when tiles are scaled by scIndex; it is 0 when scIndex is 1.
    /// </summary>
    public static float cha = 1;
    public static bool isXuanShang = false;
    public static bool isZhuanTing = false;

    public static int testIII = 0;
    public static bool ismoveEnd = false;

    public static string sssss = "null";

    /// <summary>
    /// Lets only one challenge explanation run at a time; RenWuShuoMing sets it and RenWuJieGuo
    /// clears it.
    /// </summary>
    private static bool isOK = false;

    /// <summary>
    /// Cleared by YiBu and by caiSeNiao swaps; set again by ChekStop and by an examineSquare pass
    /// that finds no run.
    /// </summary>
    public static bool isOneDown = true;
    /// <summary>
    /// In mode 1, Update treats false as a pending move: it spends a step and schedules ChekStop.
    /// </summary>
    public static bool isOneDown2 = true;

    /// <summary>
    /// A value of 1 asks Update to schedule examineSquare in 2 seconds. Update bumps it to 2 so the
    /// request fires once, and examineSquare resets it to 0.
    /// </summary>
    public static byte isJianCe = 0;

    /// <summary>
    /// Tiles of the run being scanned; when a long run ends, one random entry receives a skill.
    /// </summary>
    private static List<GameObject> rdm = new List<GameObject>();

    /// <summary>
    /// While true, CheckDuSu does nothing.
    /// </summary>
    public static bool isDuSU = false;

    private GameObject squarePanel1;
    private GameObject squarePanel2;
    private GameObject squarePanel3;
    private GameObject squarePanel4;

    private Transform squareTransfrom;

    /// <summary>
    /// End panel under UI Root/GameAdjust; shown with a rating from GetXX when the game ends.
    /// </summary>
    public static GameObject jieShu;
    public static GameData data;

    public static Camera ca;

    /// <summary>
    /// The pending swap pair. While a1 is set, chekMoveSquare refuses new swaps; xiao or a blocked
    /// move in chekShengZi clears it.
    /// </summary>
    public static GameObject a1;
    public static GameObject b1;
    public Logic1 logic1;
    public Logic2 logic2;
    public Logic3 logic3;
    public Logic4 logic4;
    public Logic5 logic5;
    /// <summary>
    /// Counted down each second by CheckLianJi; when it reaches zero or below, the combo counter
    /// lianJiIndex resets.
    /// </summary>
    public static int lianJiTime;
    public static int lianJiIndex;
    /// <summary>
    /// Shots fired in the current FaZiDan volley.
    /// </summary>
    public static int coutJN;
    public static int gameTime;
    /// <summary>
    /// Decremented every frame in Update; on the frame it equals 0 exactly, any pending Lose is
    /// cancelled.
    /// </summary>
    public static int coutdd;

    /// <summary>
    /// squares indexes of spawn cells, filled by CheckChuBingDian and refilled by refreshSquare.
    /// </summary>
    private List<int> chuBingDian = new List<int>();

    public static int squareIndex;
    /// <summary>
    /// When set, Update runs examineSquare on the next frame and clears the flag.
    /// </summary>
    public static bool checkXiaoChu;
    /// <summary>
    /// While true, Update spins SquraeJN.CaiNiaoJNOBJ by 1.5 degrees per frame, for 501 frames
    /// (about 751 degrees), then stops and resets contIndex.
    /// </summary>
    public bool isXuanZhuan;

    private int contIndex;

    /// <summary>
    /// Candidate types for a paoPao tile, narrowed by UpUp.
    /// </summary>
    private List<PlaySquare.PlaySquareType> checkType = new List<PlaySquare.PlaySquareType>();

    /// <summary>
    /// When set, Update schedules JNChenck one second later.
    /// </summary>
    public static bool isjncheck;

    /// <summary>
    /// Rating 0 to 3 from GetXX.
    /// </summary>
    public static byte WinOrLose;
	
	private int testIndex;

    /// <summary>
    /// Set to 1 while InItPlay rerolls the starting board and to 2 afterwards; examineSquare only
    /// kills tiles and reschedules itself when it is 2.
    /// </summary>
    private static int isOne;

    void Start() {
        // Assigned before anything else so static methods called during setup can reach this
        // instance.
        me = this;
        isJianCe = 0;
		iseff = true;
		// Destroys at most one queued object every 0.08 seconds, starting 5 seconds in.
		InvokeRepeating ("RemoveOBJ", 5, 0.08f);
        InvokeRepeating("FaZiDan", 1, 0.2f);
        CancelInvoke("FaZiDan");
        YouXIJieSuan.IsSouPin = false;
        isZhuanTing = false;
        coutJN = 0;
        JieShuJN.Clear();

        // scIndex scales layout to the screen; see the field for worked values.
        scIndex = 0.5625f / (((float)Screen.width) / ((float)Screen.height));

        // Keeps the factor at most 1 whether the screen is narrower or wider than 0.5625.
        if (scIndex > 1) {
            scIndex = 1 / scIndex;
        }
        isOK = false;
        cha = (MapData.tileheight - MapData.tileheight * scIndex) * column;

        // data must exist before ResetData, because RankDataHuan reads through it.
        data = GameObject.Find("Camera").GetComponent<GameData>();
        // Order matters: ResetData creates and fills squares, InItPlay places those tiles and
        // attaches the rule component, then InItGameData arms the per-second check for timed
        // levels.
        ResetData();
        InItPlay(logicIndex);
        InItGameData();
        jieShu = GameObject.Find("UI Root").transform.FindChild("GameAdjust").FindChild("JIESU").gameObject;

        // stopTime drops by one each second from 5 seconds in.
        InvokeRepeating("CheckStopTime", 5, 1);
        // Mode 4 checks once a second whether the board has filled up.
        if (logicIndex == 4) {
            InvokeRepeating("Logic41", 5, 1);
        }
        PlaySoundEffect.PlaySoundAction(1, true, 0.66f);

        // In mode 2 the first automatic match check comes 6 seconds in.
        if (logicIndex == 2) {
            Invoke("addJianCe", 6);
        }
        if (logicIndex == 5) {
            logic4.testUU();
        }
    }
    void RemoveOBJ(){
		// Destroys the oldest queued object first.
		if (recyclingOBJ.Count>0) {
			Destroy(recyclingOBJ[0]);
			recyclingOBJ.RemoveAt(0);
		}
	}

    public void Checkq() {
        // Modes 1 and 3 have no case, so nothing runs for them; mode 2 uses this class's own
        // check.
        switch (logicIndex) {
            case 2:
                examineSquare();
                break;
            case 4:
                logic5.examineSquare();
                break;
            case 5:
                logic4.examineSquare();
                break;
        }
    }
	void OnGUI()
	{
	}

    public static void setXuanshangType(bool isxuanshangtype) {
        isXuanShang = isxuanshangtype;
    }

    void CheckStopTime() {
        stopTime--;
    }

    void Logic41() {
        // Skipped once the game has been decided (IsSouPin set).
        if (YouXIJieSuan.IsSouPin) {
            return;
        }
        int fullColumns = 0;
        for (int i = 0; i < line; i++) {
            int index = (squares.Count - 1 - i - line);
            int index2 = (squares.Count - 1 - i - line * 2);
            if (squares[index].GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.effective &&
                squares[index2].GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.effective) {
                fullColumns++;
            }
        }
        // The game ends only when every one of the line columns has both cells occupied.
        if (fullColumns >= line) {
            jieShu.SetActive(true);
            jieShu.GetComponent<YouXIJieSuan>().SetGameOver(GetXX());
        }
    }

    void InItGameData() {
        // With a value of 2 the level is timed, so CheckWinOrLose runs every second; in step mode
        // ChekStop calls it after each move.
        if (RankData.buShuOrShiJian == 2) {
            InvokeRepeating("CheckWinOrLose", 1, 1);
        }
    }

    void ResetData() {
        lianJiIndex = 0;
        gameTime = 0;
        checkXiaoChu = false;
		// Clears the usage counts of skills that CheckMoFaChui2 records.
		User.propss2.Clear ();
		dusu.Clear ();
        squareIndex = 0;
        rdm.Clear();
        isOneDown = true;
        gameScore = 0;
        squares.Clear();
        squares2.Clear();
        Invoke("CheckTime", 1);
        // Starts combo decay each second; ChongXinKaiShi cancels it before calling ResetData again
        // so two repeats do not run at once.
        InvokeRepeating("CheckLianJi", 1, 1);
        // Parent transform that GetSquare attaches new tiles to.
        squareTransfrom = GameObject.Find("square").transform;
        gameScoreLabel = GameObject.Find("gameScore").GetComponent<UILabel>();
        // gameScore is already 0, so adding 0 only refreshes the label.
        SetGameScore(0);

        // Must be set before CheckChuBingDian and AddMap, which use line as the row stride.
        line = MapData.line;
        column = MapData.column;

        CheckChuBingDian();

        a1 = null;
        b1 = null;

        ca = GameObject.Find("CameraE").GetComponent<Camera>();
        // Prefabs are loaded before AddMap instantiates them.
        square = Resources.Load("Squares/square");
        obstacle = Resources.Load("Squares/obstacle");
        RankDataHuan(gameRank);

        CheckWanFa.checkRankXX(gameRank);

        // y outside and x inside, so tiles are appended row by row and each lands at index x + y *
        // width.
        for (int y = 0; y < MapData.mapdata.GetLength(1); y++) {
            for (int x = 0; x < MapData.mapdata.GetLength(0); x++) {
                AddMap(x, y);
            }
        }
    }

    void CheckLianJi() {
        lianJiTime--;
        // A counter that has already passed zero also resets the combo each second.
        if (lianJiTime <= 0) {
            lianJiIndex = 0;
        }
    }

    public void LianJi() {
        if (YouXIJieSuan.IsSouPin) {
            return;
        }
        // Chance of a challenge by combo length: 3 gives 5, 4 gives 10, 5 gives 20, 6 gives 50 and
        // 7 gives 100; any other length gives 0.
        lianJiIndex++;
        int chance = 0;
        switch (lianJiIndex) {
            case 3:
                chance = 5;
                break;
            case 4:
                chance = 10;
                break;
            case 5:
                chance = 20;
                break;
            case 6:
                chance = 50;
                break;
            case 7:
                chance = 100;
                break;
        }
        // Range(0, 100) on ints yields 0 to 99, so a chance of 100 always fires; at a combo of 5,
        // rolls 0 to 19 fire.
        int roll = UnityEngine.Random.Range(0, 100);
        if (roll < chance) {
            lianJiIndex = 0;
            renwuMuBiaoLeiXing = RankData.yuanSu[UnityEngine.Random.Range(0, RankData.yuanSu.Length)];
            // The int overload excludes the maximum, so the type is 1 or 2.
            renWuLeiXing = UnityEngine.Random.Range(1, 3);
            string talk;
            if (renWuLeiXing == 1) {
                talk = "哈哈，终于识破你的弱点了，看招！";
                SetAnimator.setTalk(1, talk, 3);
            }
            else {
                talk = "哼哼！老虎不发威，你真当我是Hello Kitty了？！";
                SetAnimator.setTalk(2, talk, 3);
            }
            // The explanation follows after the 3-second taunt.
            Invoke("RenWuShuoMing", 3);
        }
    }

    void RenWuShuoMing() {
        // Ignores a second trigger while a challenge is already running.
        if (isOK) {
            return;
        }
        isOK = true;
        string talk;
        if (renWuLeiXing == 1) {
            talk = "10s内消除 " + renwu1[logicIndex - 1] + " 个";
            // setTalk returns the speech object, and InItMuBiao puts an icon of the target type
            // inside it at (150, 10); the challenge resolves after 10 seconds.
            InItMuBiao(renwuMuBiaoLeiXing, SetAnimator.setTalk(1, talk, 10), 150, 10);
            Invoke("ResetRenWuIndex", 10);
        }
        else if (renWuLeiXing == 0) {
            return;
        }
        else {
            // In step mode the speech stays for 500 and no timer is set, so the result is decided
            // elsewhere; in timed mode it resolves after 5 seconds.
            if (RankData.buShuOrShiJian == 1) {
                talk = "3步内不能消除";
                renwuBuShu = 3;
                InItMuBiao(renwuMuBiaoLeiXing, SetAnimator.setTalk(2, talk, 500), 150, 10);
            }
            else {
                talk = "5s内不能消除";
                InItMuBiao(renwuMuBiaoLeiXing, SetAnimator.setTalk(2, talk, 5), 150, 10);
                Invoke("ResetRenWuIndex", 5);
            }
        }
    }


    void ResetRenWuIndex() {
        // Resolves with the current type before clearing type and count, so RenWuJieGuo still sees
        // both.
        RenWuJieGuo(renWuLeiXing);
        renWuLeiXing = 0;
        renwuMuBiaoShuLiang = 0;
    }

    /// <summary>
    /// Ends a challenge and starts the FaZiDan volley, the tiles it clears being the reward, when
    /// the player meets it: type 1 once the target count is reached, type 2 when its moves or
    /// seconds pass. Type 3 (a type 2 broken) ends quietly with no volley.
    /// </summary>
    public void RenWuJieGuo(int rwIndex) {
        if (rwIndex == 0) {
            return;
        }
		//結束數量控制
		if (rwIndex != 3) {
			// Type 3 shows no animation.
			GameObject.Find("Animation").GetComponent<SetAnimator>().setAction(rwIndex,1);
		}
        // Stops any volley still running and resets the shot counter before a new one may start;
        // isOK is cleared so a new challenge can follow.
        CancelInvoke("FaZiDan");
        coutJN = 0;
        isOK = false;
        if (rwIndex == 1) {
            // A type 1 challenge short of its target ends with no volley and no speech; in mode 2
            // it needs 4 or more.
            if (renwuMuBiaoShuLiang >= renwu1[logicIndex - 1]) {
                renwuMuBiaoShuLiang = 0;
                renWuLeiXing = 0;
                // The volley starts 1 second later and fires every 0.2 seconds.
                InvokeRepeating("FaZiDan", 1, 0.2f);
                SetAnimator.setTalk(1, "小样，跟我逗？！", 3);
            }
        }
        else if (rwIndex == 3) {
            renWuLeiXing = 0;
            SetAnimator.setTalk(2, "你是猴子派来的逗逼吗？", 3);
        }
        else {
            InvokeRepeating("FaZiDan", 1, 0.2f);
            SetAnimator.setTalk(1, "我就不消，就不消，你来咬我啊！！", 3);
        }
    }

    /// <summary>
    /// Each tick fires one shot at a random effective plain tile that is not a wizard and is more
    /// than half visible. When coutJN passes 15, the volley ends, so a volley is at most 16 shots.
    /// </summary>
    void FaZiDan() {
        if (coutJN <= 15) {
            coutJN++;
            GameObject muBiao = null;

            List<GameObject> mb = new List<GameObject>();
            // Candidates are effective tiles that are not moFaShi, carry no skill and are more
            // than half filled.
            foreach (GameObject g in squares) {
                PlaySquare ps = g.GetComponent<PlaySquare>();
                if (ps.GetST() == PlaySquare.PlaySquareST.effective &&
                    ps.GetType() != PlaySquare.PlaySquareType.moFaShi &&
                    ps.GetJN() == PlaySquare.PlaySquareJN.wu
					&&ps.gameObject.GetComponent<UISprite>().fillAmount>0.5f) {
                    mb.Add(g);
                }
            }
            // With no such tile left (the board just cleared) the shot is skipped.
            if (mb.Count == 0) {
                return;
            }
            muBiao = mb[UnityEngine.Random.Range(0, mb.Count)];

            // The projectile starts at the zidanFaShe anchor, and TXYiDong is given the chosen
            // tile as its target.
            GameObject f = Instantiate(Resources.Load("Squares/shanDianTX")) as GameObject;
            f.transform.parent = GameObject.Find("zidanFaShe").transform;

            f.transform.localPosition = Vector3.one;
            f.transform.localScale = Vector3.one * 0.3f;

            f.GetComponent<TXYiDong>().SetMuBiao(muBiao);

            // Atan only covers -90 to 90 degrees, so the sign of the x difference picks which half
            // turn to add. A target level and to the right gives angle 0 and a 90-degree turn;
            // level and to the left gives 270. Equal x divides by zero, and Atan of plus or minus
            // infinity gives plus or minus 90.
            float angle = 180 / Mathf.PI * Mathf.Atan((f.transform.position.y - muBiao.transform.position.y) / (f.transform.position.x - muBiao.transform.position.x));
            if (f.transform.position.x - muBiao.transform.position.x < 0) {
                f.transform.Rotate(0, 0, angle - 90 + 180);
            }
            else {
                f.transform.Rotate(0, 0, angle + 90 + 180);
            }
        }
        else {
            // Reached on the tick after the 16th shot; it resets the counter and stops the repeat.
            coutJN = 0;
            CancelInvoke("FaZiDan");
        }
    }

    void ResetJN() {
        // Zeroes the volley counter without touching the repeat.
        coutJN = 0;
    }

    private void InItMuBiao(int type, GameObject sup, int x, int y) {
        // Builds a display-only icon of the given type: collider off, half scale, sprite depth 21,
        // inside sup at (x, y).
        GameObject a = Instantiate(Resources.Load("Squares/square")) as GameObject;
        PlaySquare square = a.GetComponent<PlaySquare>();
        square.SetType((PlaySquare.PlaySquareType)type);
        a.GetComponent<BoxCollider>().enabled = false;
        a.transform.parent = sup.transform;
        a.transform.localScale = Vector3.one * 0.5f;
        a.transform.localPosition = new Vector3(x, y, 0);
        a.GetComponent<UISprite>().depth = 21;
    }

    /// <summary>
    /// Cells marked 22 on either layer are spawn points. Their list index i + p * line is stored in
    /// chuBingDian for refreshSquare.
    /// </summary>
    void CheckChuBingDian() {
        chuBingDian.Clear();
        for (int i = 0; i < MapData.mapdata.GetLength(0); i++) {
            for (int p = 0; p < MapData.mapdata.GetLength(1); p++) {
                int t = MapData.mapdata[i, p];
                if (t == 22) {
                    chuBingDian.Add(i + p * line);
                }
            }
        }

        // A cell marked 22 on both layers is added twice, so refreshSquare visits it twice.
        for (int i = 0; i < MapData.mapdata2.GetLength(0); i++) {
            for (int p = 0; p < MapData.mapdata2.GetLength(1); p++) {
                int t = MapData.mapdata2[i, p];
                if (t == 22) {
                    chuBingDian.Add(i + p * line);
                }
            }
        }
    }

    public void CheckTime() {
        gameTime++;
    }

    /// <summary>
    /// Loads the level data and the opening and closing dialogue through the GameData instance in
    /// data, so Start must have set data first.
    /// </summary>
    public static void RankDataHuan(int rank) {
        data.GetRankData(GameData.gameDataXML, GameData.gameDataNode);
        data.GetRankData(GameData.kaiShiShuoMing, GameData.KaiShiDuiBai);
        data.GetRankData(GameData.jieShuShuoMing, GameData.JieShuDuiBai);
    }

    public static void SetGameScore(int s) {
        // With the double flag on, SetGameScore(30) adds 60; the label is updated on every call.
        if (GameControl.isShuangBeiFS) {
            gameScore += s * 2;
        }
        else {
            gameScore += s;
        }
        gameScoreLabel.text = gameScore.ToString();
    }

    public void ChongXinKaiShi() {
        // The scene stays: the old tiles and the repeating checks go before they are made again.
        foreach (GameObject g in squares) {
            Destroy(g);
        }
        CancelInvoke("CheckLianJi");
        CancelInvoke("refreshSquare");
        CancelInvoke("CheckWinOrLose");
        // ResetData empties squares at once, so the replacement tiles fill a fresh list while
        // Unity destroys the old ones at the end of the frame.
        ResetData();
        InItPlay(logicIndex);
        InItGameData();
    }

    void OnDestroy() {
        // Stops this component's pending calls; the static lists outlive it, which is why
        // ResetData clears them on the next board.
        CancelInvoke("ChekStop");
        CancelInvoke("examineSquare");
        CancelInvoke("refreshSquare");
        CancelInvoke("CheckWinOrLose");
        CancelInvoke("Lose");
        squares2.Clear();
        isJianCe = 0;
    }

    void Update() {
        // Spins the caiSeNiao effect object; see isXuanZhuan for the frame count.
        if (isXuanZhuan) {
            contIndex++;
            if (contIndex > 500) {
                isXuanZhuan = false;
                contIndex = 0;
            }
            SquraeJN.CaiNiaoJNOBJ.transform.Rotate(0, 0, 1.5f);
        }

        // Consumes the refresh flag once and runs a match check 2 seconds later.
        if (GameControl.isShuaXin) {
            GameControl.isShuaXin = false;
            Invoke("addJianCe", 2);
        }

        // Bumping to 2 keeps the request from being scheduled again on later frames until
        // examineSquare resets it.
        if (isJianCe == 1) {
            isJianCe++;
            Invoke("examineSquare", 2);
        }

        // Runs every frame, so the counter only matches 0 on one frame; after that it keeps
        // falling below zero.
        coutdd--;
        if (coutdd == 0) {
            YouXIJieSuan.z = 0;
            CancelInvoke("Lose");
        }
        // In mode 1 a false isOneDown2 marks a finished move: it spends one step and restarts the
        // 0.4-second ChekStop timer.
        if (logicIndex == 1) {
            if (!isOneDown2) {
                isOneDown2 = true;
                RankData.SetBuShu(-1);
                CancelInvoke("ChekStop");
                Invoke("ChekStop", 0.4f);            
			}
		}

        // Polls the active rule component's input every frame and starts a pending swap.
        CheckGame();

        if (checkXiaoChu) {
            checkXiaoChu = false;
            // Clearing the flag first keeps the check to one pass per request.
            examineSquare();
        }
        if (isjncheck) {
            isjncheck = false;
            // The skill check waits one second so skill effects can land first.
            Invoke("JNChenck", 1);
        }
    }

    void JNChenck() {
        switch (logicIndex) {
            case 2:
                // Mode 2 calls the Logic1 component's check here, not this class's examineSquare.
                logic1.examineSquare();
                break;
            case 5:
                // Mode 5 clears Logic4's click state and sets Logic4.ise before checking.
                Logic4.clickSquare = null;
                Logic4.ise = true;
                logic4.examineSquare();
                break;
            case 4:
                logic5.examineSquare();
                break;
        }
    }

    /// <summary>
    /// Runs 0.4 seconds after a move. It spreads duSu, rerolls paoPao tiles and moves maoQiu, in
    /// that order. Modes 2 and 5 then check for runs 0.1 seconds later, and step-mode levels check
    /// win or lose at once.
    /// </summary>
    public void ChekStop() {
		testIII++;
        isOneDown = true;
        CheckDuSu();
        ChekPaoPao();
        CheckMaoQiu();
        if (logicIndex == 2 || logicIndex == 5) {
            Invoke("examineSquare", 0.1f);
        }
        if (RankData.buShuOrShiJian == 1) {
            CheckWinOrLose();
        }
    }

    void CheckWinOrLose() {
        // Checks the double-score state before any score comparison.
        GameControl.ChekShuangBei();
        // Looks the end panel up again if the stored reference is gone.
        if (jieShu == null) {
            jieShu = GameObject.Find("UI Root").transform.FindChild("GameAdjust").transform.FindChild("JIESU").gameObject;
        }
        // Two settings pick the rules: fenShuOrShouJi 1 ends on score thresholds and 2 on
        // RankData.ShouJiWanCheng, while buShuOrShiJian 1 counts steps and any other value counts
        // seconds.
        if (RankData.fenShuOrShouJi == 1) {
            if (RankData.buShuOrShiJian == 1) {
                // Mode 3 spends its step here rather than in YiBu.
                if (logicIndex == 3) {
                    RankData.SetBuShu(-1);
                }
                // Reaching fengShi3 ends the level at once with top rating, before the steps run
                // out.
                if (gameScore >= RankData.fengShi3) {
                    YouXIJieSuan.IsSouPin = true;
                    jieShu.SetActive(true);
                    jieShu.GetComponent<YouXIJieSuan>().SetGameOver(GetXX());
                }
                else if (RankData.buShu <= 0) {
                    // With no steps left, a score of at least fengShi1 ends with a rating; a lower
                    // score marks the game decided and shows Lose 3 seconds later.
                    if (gameScore >= RankData.fengShi1) {
                        YouXIJieSuan.IsSouPin = true;
                        jieShu.SetActive(true);
                        jieShu.GetComponent<YouXIJieSuan>().SetGameOver(GetXX());
                    }
					else{
						YouXIJieSuan.IsSouPin = true;
						Invoke("Lose", 3);
					}
                }
            }
            else {
                // Advances the clock by one on each per-second call in timed levels.
                RankData.SetShiJian(1);
                if (gameScore >= RankData.fengShi3) {
                    YouXIJieSuan.IsSouPin = true;
                    jieShu.SetActive(true);
                    jieShu.GetComponent<YouXIJieSuan>().SetGameOver(GetXX());
                }
                else if (RankData.shiJian <= 0) {
                    if (gameScore >= RankData.fengShi1) {
                        YouXIJieSuan.IsSouPin = true;
                        jieShu.SetActive(true);
                        jieShu.GetComponent<YouXIJieSuan>().SetGameOver(GetXX());
                    }
					else{
						YouXIJieSuan.IsSouPin = true;
						Invoke("Lose", 3);
					}
                }
            }
        }
        else if (RankData.fenShuOrShouJi == 2) {
            if (RankData.buShuOrShiJian == 1) {
				if (logicIndex == 3) {
					RankData.SetBuShu(-1);
				}
                // Success only sets IsSouPin and returns; this method does not show jieShu on that
                // path.
                if (RankData.ShouJiWanCheng() && gameScore >= RankData.fengShi1) {
                    //胜利
                    YouXIJieSuan.IsSouPin = true;
                    return;
                }
                else if (RankData.buShu <= 0 && !RankData.ShouJiWanCheng()) {
                    Invoke("Lose", 3f);
                    YouXIJieSuan.IsSouPin = true;
                    return;
                }
            }
            else {
                RankData.SetShiJian(1);
                if (RankData.ShouJiWanCheng() && gameScore >= RankData.fengShi1) {
                    //胜利
                    YouXIJieSuan.IsSouPin = true;
                    return;
                }
                else if ((RankData.shiJian == 1) && !RankData.ShouJiWanCheng()) {
                    Invoke("Lose", 3);
                    YouXIJieSuan.IsSouPin = true;
                    return;
                }
            }
        }
    }

    void Lose() {
        jieShu.SetActive(true);
        // When ShouJiWanCheng is true, the panel gets a rating only if shiJian is 0; when it is
        // false, the rating is 0.
        if (RankData.fenShuOrShouJi == 2) {
            if (RankData.ShouJiWanCheng()) {
                if (RankData.shiJian == 0) {
                    jieShu.GetComponent<YouXIJieSuan>().SetGameOver(GetXX());
                }
            }
            else {
                jieShu.GetComponent<YouXIJieSuan>().SetGameOver(0);
            }
        }
        else {
            jieShu.GetComponent<YouXIJieSuan>().SetGameOver(GetXX());
        }
        // CheckWinOrLose can queue Lose more than once, so later copies are dropped here.
        CancelInvoke("Lose");
    }

    int GetXX() {
        // With ascending thresholds exactly one band matches: for fengShi 1000, 2000 and 3000, a
        // score of 999 gives 0, 2500 gives 2 and 3000 gives 3. If no band matches, the previous
        // WinOrLose is returned.
        if (gameScore >= RankData.fengShi1 && gameScore < RankData.fengShi2) {
            WinOrLose = 1;
        }
        if (gameScore >= RankData.fengShi2 && gameScore < RankData.fengShi3) {
            WinOrLose = 2;
        }
        if (gameScore >= RankData.fengShi3) {
            WinOrLose = 3;
        }
        if (gameScore < RankData.fengShi1) {
            WinOrLose = 0;
        }
        return WinOrLose;
    }

    void CheckGame() {
        SwitchThePlay(logicIndex);
        // ismoveEnd is set by DelayToInvokeDo when a swap is allowed; xiao runs 0.3 seconds later
        // so the slide animation finishes first.
        if (ismoveEnd) {
            ismoveEnd = false;
            Invoke("xiao", 0.3f);
        }
    }

    public static void ResetSQ() {

    }

    void SwitchThePlay(int lIndex) {
        // Each mode's component polls its own input every frame; the numbering here matches
        // InItPlay.
        switch (lIndex) {
            case 1:
                logic2.ClickSquare();
                break;
            case 2:
                logic1.ClickSquare();
                break;
            case 3:
                logic3.ClickSquare();
                break;
            case 4:
                logic5.ClickSquare();
                break;
            case 5:
                logic4.ClickSquare();
                break;
        }
    }

    void InItPlay(int lIndex) {
        switch (lIndex) {
            case 1:
                // Mode 1 places tiles, adds Logic2 and refills spawn cells every 0.15 seconds.
                chekSquaresArrangement();
                logic2 = gameObject.AddComponent<Logic2>();
                InvokeRepeating("refreshSquare", 1, 0.15f);
                break;
            case 2:
                isOne = 1;
                // The starting board is rerolled only when RankData.jiaochengIndex is -1;
                // otherwise the layout from MapData stays as loaded.
                if (RankData.jiaochengIndex == -1) {
                    // Repeats until examineSquare222 finds no run of three: each pass gives every
                    // tile it found a new random type and scans again.
                    while (true) {
						//查三个
						examineSquare222();
                        if (squares2.Count > 0) {
                            foreach (GameObject t in squares2) {
                                t.GetComponent<PlaySquare>().SetType(GetRandomType());
                            }
                            squares2.Clear();
                        }
                        else {
                            break;
                        }
                    }
                }
                // From here on examineSquare may kill tiles and reschedule itself.
                isOne = 2;
                chekSquaresArrangement();
                logic1 = gameObject.AddComponent<Logic1>();
                // Mode 2 runs its first full match pass after 5 seconds and refills every 0.1
                // seconds.
                Invoke("examineSquare", 5);
                InvokeRepeating("refreshSquare", 1, 0.1f);
                break;
            case 3:
                logic3 = gameObject.AddComponent<Logic3>();
                // Mode 3 uses Logic3's own placement instead of chekSquaresArrangement.
                logic3.chekSquaresArrangement();
                InvokeRepeating("refreshSquare", 1, 0.1f);
                break;
            case 4:
                Logic5.isMove = false;
                chekSquaresArrangement();
                logic5 = gameObject.AddComponent<Logic5>();
                // Mode 4 refills only every 10.1 seconds; refreshSquare also calls logic5.XiaoChu2
                // on each of those ticks.
                InvokeRepeating("refreshSquare", 1, 10.1f);
                break;
            case 5:
                chekSquaresArrangement();
                logic4 = gameObject.AddComponent<Logic4>();
                InvokeRepeating("refreshSquare", 1, 0.3f);
                // Mode 5 rerolls starting runs the same way as mode 2, but does so every time,
                // after placement.
                while (true) {
                    examineSquare222();
                    if (squares2.Count > 0) {
                        foreach (GameObject t in squares2) {
                            t.GetComponent<PlaySquare>().SetType(GetRandomType());
                        }
                        squares2.Clear();
                    }
                    else {
                        break;
                    }
                }
                break;
        }
    }

    //刷新方坵块
    public void refreshSquare() {
        if (logicIndex == 4) {
            // Mode 4 skips the refill when RankData.jiaochengIndex is not -1 or a ZhanTingJieMian
            // object exists.
            if (RankData.jiaochengIndex != -1) {
                return;
            }
            if (GameObject.Find("ZhanTingJieMian") != null) {
                return;
            }
            logic5.XiaoChu2();
        }
        int mfsIndex = 0;
        // mfsIndex counts tiles before the first moFaShi; it equals squares.Count only when none
        // is on the board.
        if (RankData.moFaShi > 0) {
            for (int i = 0; i < squares.Count; i++) {
                PlaySquare ps = squares[i].GetComponent<PlaySquare>();
                if (ps.GetType() == PlaySquare.PlaySquareType.moFaShi) {
                    break;
                }
                mfsIndex++;
            }
        }
        for (int i = 0; i < chuBingDian.Count; i++) {
            GameObject obj = squares[chuBingDian[i]];
            obj.GetComponent<UISprite>().enabled = true;
            PlaySquare ps = obj.GetComponent<PlaySquare>();
            // A spawn cell is refilled only when it is empty (invalid); its sprite is switched on
            // either way.
            if (ps.GetST() == PlaySquare.PlaySquareST.invalid) {
                ps.SetST(PlaySquare.PlaySquareST.effective);
                ps.SetType(GetRandomType());
            }
        }
        // Adds at most one moFaShi per call, at a random spawn cell, and only when the level
        // allows them and none exists; with 48 tiles and none present, mfsIndex ends at 48.
        if (RankData.moFaShi > 0 && mfsIndex == squares.Count && chuBingDian.Count>0) {
            mfsIndex = 0;
            int ran = UnityEngine.Random.Range(0, chuBingDian.Count);
            PlaySquare psmfs = squares[chuBingDian[ran]].GetComponent<PlaySquare>();
            psmfs.SetType(PlaySquare.PlaySquareType.moFaShi);
        }
    }

    PlaySquare.PlaySquareType GetRandomType() {
        // yuanSu holds type numbers, each with equal odds; it must not be empty, since Range(0, 0)
        // returns 0 and indexing would fail.
        int ran = UnityEngine.Random.Range(0, RankData.yuanSu.Length);
        return (PlaySquare.PlaySquareType)RankData.yuanSu[ran];
    }

    //对五子棋进行检查
    public void l5CheckE() {
        // Runs Logic5's check; used in mode 4.
        logic5.examineSquare();
    }

    //每询移动后的操作
    public void YiBu() {
        // Called once a swap is kept: it spends a step, blocks input and restarts the 0.4-second
        // ChekStop timer, so moves in quick succession lead to one ChekStop run.
        RankData.SetBuShu(-1);
        //开始消除前，AI不工作
        isOperation = false;
        isOneDown = false;
        isOneDown2 = true;
        CancelInvoke("ChekStop");
        Invoke("ChekStop", 0.4f);
        // Mode 2 also pushes its follow-up check back to 2 seconds after the move.
        if (logicIndex == 2) {
            CancelInvoke("addJianCe");
            Invoke("addJianCe", 2);
        }
    }

    //增加检测
    void addJianCe() {
        // Mode 2 only: runs a match pass, then lets GameControl.CheckRefresh judge the board when
        // squares2 is empty.
        if (logicIndex == 2) {
            examineSquare();
            if (squares2.Count == 0) {
                GameControl.CheckRefresh();
            }
        }
    }

    void xiao() {
        // Commits the swap in the list first, swapping both entries and their xy, so
        // SetCheckSameType sees the new layout.
        int aa = squares.IndexOf(a1);
        int bb = squares.IndexOf(b1);
        GameObject ta1 = a1;
        squares[aa] = b1;
        squares[bb] = ta1;

        Vector2 tmpXY = squares[aa].GetComponent<PlaySquare>().xy;
        squares[aa].GetComponent<PlaySquare>().xy = squares[bb].GetComponent<PlaySquare>().xy;
        squares[bb].GetComponent<PlaySquare>().xy = tmpXY;

        squares[aa].GetComponent<PlaySquare>().SetCheckSameType();
        squares[bb].GetComponent<PlaySquare>().SetCheckSameType();

        // When squares2 is still empty, the swap is undone: each tile slides back to the position
        // of its original cell, then list entries and xy are swapped back. For a1 at index 10 and
        // b1 at 11, b1 moves back to 11 and a1 to 10.
        if (squares2.Count == 0) {
            squares[aa].GetComponent<PlaySquare>().SetMovePosition(a1.GetComponent<PlaySquare>().getXY(a1.GetComponent<PlaySquare>().xy, 0, 0));
            squares[bb].GetComponent<PlaySquare>().SetMovePosition(b1.GetComponent<PlaySquare>().getXY(b1.GetComponent<PlaySquare>().xy, 0, 0));
            ta1 = a1;
            squares[aa] = ta1;
            squares[bb] = b1;

            tmpXY = squares[aa].GetComponent<PlaySquare>().xy;
            squares[aa].GetComponent<PlaySquare>().xy = squares[bb].GetComponent<PlaySquare>().xy;
            squares[bb].GetComponent<PlaySquare>().xy = tmpXY;
        }
        else {
            // A kept swap counts toward the combo and spends a move.
            LianJi();
            YiBu();
        }
        // Skill interaction between the two tiles runs whether or not the swap was kept.
        squareJN(squares[bb], squares[aa]);

        foreach (GameObject g in squaresJN) {
            PlaySquare p1 = g.GetComponent<PlaySquare>();
            // OBJIndex 3 gives the tile its JiangLiJN, 4 gives caiSeNiao with an effect, and
            // anything above 4 gives baoZha; the index is then reset to 0.
            if (p1.OBJIndex == 3) {
                p1.SetJN(p1.JiangLiJN);
            }

            if (p1.OBJIndex == 4) {
                p1.SetJN(PlaySquare.PlaySquareJN.caiSeNiao);
				//笔刷显示
				PlaySquare.eff.AddEffects(g.transform,Effects.jiNeng.caiSeNiao);
            }
            if (p1.OBJIndex > 4) {
                p1.SetJN(PlaySquare.PlaySquareJN.baoZha);
            }

            p1.OBJIndex = 0;
        }
        squaresJN.Clear();
        PlaySquare.JNOBJ = null;

        for (int i = 0; i < squares2.Count; i++) {
            GameObject go = squares2[i];
            PlaySquare ps = go.GetComponent<PlaySquare>();
            // Every tile found in a run is told to die.
            ps.SetDie();
        }
        if (squares2.Count > 0) {
            //消除了
            //考虑连击，继续检查
            Invoke("examineSquare", 1f);
            Invoke("examineSquare", 4f);

            // Level 16 advances the JiaoXue step only at steps 3 or 4; other levels only at steps
            // 1 or 2.
            if (RankData.jiaochengIndex > 0) {
                if (RankData.jiaochengIndex == 16) {
                    JiaoXue j = FindObjectOfType(typeof(JiaoXue)) as JiaoXue;
                    if (j.JiaoXueIndex == 3 || j.JiaoXueIndex == 4) {
                        j.CheckJX();
                    }
                }
                else {
                    JiaoXue j2 = FindObjectOfType(typeof(JiaoXue)) as JiaoXue;
                    if (j2.JiaoXueIndex == 1 || j2.JiaoXueIndex == 2) {
                        j2.CheckJX();
                    }
                }
            }
        }
        squares2.Clear();
        // Clearing a1 lets chekMoveSquare accept the next swap; b1 keeps its last value.
        a1 = null;
    }

    public static void squareJN(GameObject o1, GameObject o2) {
        PlaySquare ps = o1.GetComponent<PlaySquare>();
        PlaySquare ps2 = o2.GetComponent<PlaySquare>();
        // Either tile with caiSeNiao fires SquraeJN.CaiNiao, with the other tile as the second
        // argument; if both have it, both fire. SquraeJN.ChekJN then runs in every case.
        if (ps.GetJN() == PlaySquare.PlaySquareJN.caiSeNiao) {
            SquraeJN.CaiNiao(o1, o2);
            isOneDown = false;
        }
        if (ps2.GetJN() == PlaySquare.PlaySquareJN.caiSeNiao) {
            isOneDown = false;
            SquraeJN.CaiNiao(o2, o1);
        }

        SquraeJN.ChekJN(o1, o2);
    }

    public void AddSquares(string sname, int fk, int x, int y) {
        GameObject obj = GetSquare(sname, fk, x, y);
        // Tiles in row 0 start as die, so that row never takes part in swaps.
        if (y == 0) {
            obj.GetComponent<PlaySquare>().SetST(PlaySquare.PlaySquareST.die);
        }
        if (obj != null) {
            squares.Add(obj);
        }
    }

    public void AddMap(int x, int y) {
        int layer = MapData.mapdata[x, y];
        int layer2 = MapData.mapdata2[x, y];
        int FaKuai = MapData.fangKuai[x, y];
        // The name gets the "x,y" text, for example "2,3".
        AddSquares(x.ToString() + "," + y.ToString(), FaKuai, x, y);
        // A layer value of 0 means nothing on that layer; each nonzero layer is passed on with its
        // layer number, 1 or 2.
        if (layer != 0) {
            AddMapDaoJu(x, y, layer, 1);
        }
        if (layer2 != 0) {
            AddMapDaoJu(x, y, layer2, 2);
        }
    }

    void AddMapDaoJu(int x, int y, int layer, byte layerIndex) {
        // Spawn cells (22 on either layer) get no frame and no item.
        if (MapData.mapdata[x, y] == 22 || MapData.mapdata2[x, y] == 22) {
            return;
        }
        // Frames are made only for layer 1 and only for rows 1 to column - 2, leaving the bottom
        // and top rows out.
        if (y != column - 1 && y > 0 &&layerIndex==1) {
            GameObject obj = Instantiate(obstacle, Vector3.one, transform.rotation) as GameObject;

            obj.transform.parent = GameObject.Find("map").transform;
            obj.transform.localScale = Vector3.one;
            #region 判断关卡类型
            switch (logicIndex) {
                case 1:
                    // Modes 1 and 4 record a kuang size of 130 that differs from the sprite size
                    // they set.
                    obj.GetComponent<UISprite>().width = 120;
                    obj.GetComponent<UISprite>().height = 120;
                    kuangWidth = 130;
                    kuangHeight = 130;
                    obj.transform.localPosition = GetV3(logicIndex, x, y);
                    break;
                case 2:
                    obj.GetComponent<UISprite>().width = 120;
                    obj.GetComponent<UISprite>().height = 120;
                    kuangWidth = 120;
                    kuangHeight = 120;
                    obj.transform.localPosition = GetV3(logicIndex, x, y);
                    break;
                case 3:
                    obj.GetComponent<UISprite>().width = 226;
                    obj.GetComponent<UISprite>().height = 192;
                    kuangWidth = 226;
                    kuangHeight = 192;
                    obj.transform.localPosition = GetV3(logicIndex, x, y);
                    break;
                case 4:
                    obj.GetComponent<UISprite>().width = 140;
                    obj.GetComponent<UISprite>().height = 140;
                    kuangWidth = 130;
                    kuangHeight = 130;
                    obj.transform.localPosition = GetV3(logicIndex, x, y);
                    break;
                case 5:
                    obj.GetComponent<UISprite>().width = 176;
                    obj.GetComponent<UISprite>().height = 176;
                    kuangWidth = 176;
                    kuangHeight = 176;
                    obj.transform.localPosition = GetV3(logicIndex, x, y);
                    break;
            }
            #endregion
            if (logicIndex == 3) {
                obj.GetComponent<UISprite>().spriteName = "1216";
            }
            else {
                obj.GetComponent<UISprite>().spriteName = "1";
            }
            // Named "kuang" + x + y with no separator, so (2, 3) becomes "kuang23"; kuangJN and
            // CheckMoFaChui find frames by this name.
            obj.name = "kuang" + x + y;
        }
        
        // In row 0, when the level has moFaShi and layer 1 holds 1, an "sjdi" sprite of 120x65 is
        // placed tileheight / 3 - 6 above the cell position.
        if (y==0 && RankData.moFaShi > 0 && layer == 1 && MapData.mapdata[x,y] == 1) {
            GameObject obj = Instantiate(obstacle, Vector3.one, transform.rotation) as GameObject;
            obj.GetComponent<UISprite>().spriteName = "sjdi";
            obj.transform.parent = GameObject.Find("map").transform;
            obj.transform.localScale = Vector3.one;
            obj.GetComponent<UISprite>().width = 120;
            obj.GetComponent<UISprite>().height = 65;
            obj.transform.localPosition = new Vector3(GetV3(logicIndex, x, y).x, GetV3(logicIndex, x, y).y + MapData.tileheight / 3 - 6, GetV3(logicIndex, x, y).z);
            obj.name = "kuang"+x+y;
        }
        // InItMap sets up the map item for each nonzero layer value, including layer 2, which gets
        // no frame above.
        ca.GetComponent<InItMap>().InIt(layer, x, y);
    }

    GameObject GetSquare(string sname, int fk, int x, int y) {
        GameObject obj = Instantiate(square, transform.position, transform.rotation) as GameObject;

        obj.name += "_" + sname;
        // A chuBing value above 77 fixes the starting type, so 80 gives type 3; otherwise ranks 14
        // and 15 start the tile empty (invalid) for refills, and other levels get a random type.
        int type = MapData.chuBing[x, y] - 77;
        if (type > 0) {
            obj.GetComponent<PlaySquare>().SetType((PlaySquare.PlaySquareType)type);
        }
        else if (RankData.rank == 15 || RankData.rank == 14) {
            obj.GetComponent<PlaySquare>().SetST(PlaySquare.PlaySquareST.invalid);
        }
        else {
            obj.GetComponent<PlaySquare>().SetType(GetRandomType());
        }
        obj.name += "_" + sname;
        obj.gameObject.transform.parent = squareTransfrom.transform;
        obj.transform.localScale = Vector3.one;
        obj.gameObject.transform.localScale = Vector3.one;
        // The click area is a full tile, even where the sprite is drawn smaller.
        obj.GetComponent<BoxCollider>().size = new Vector3(MapData.tilewidth, MapData.tileheight, 1);

        switch (logicIndex) {
            case 1:
                obj.GetComponent<UISprite>().width = 108;
                obj.GetComponent<UISprite>().height = 108;
                break;
            case 2:
                obj.GetComponent<UISprite>().width = 108;
                obj.GetComponent<UISprite>().height = 108;
                break;
            case 3:
                obj.GetComponent<UISprite>().width = 170;
                obj.GetComponent<UISprite>().height = 170;
                break;
            case 4:
                obj.GetComponent<UISprite>().width = 130;
                obj.GetComponent<UISprite>().height = 130;
                break;
            case 5:
                obj.GetComponent<UISprite>().width = 152;
                obj.GetComponent<UISprite>().height = 152;
                break;
        }
        return obj;
    }

    void chekSquaresArrangement() {
        for (int i = 0; i < squares.Count; i++) {
            GameObject g = squares[i];

            int x = i % line;
            int y = i / line;

            g.transform.localPosition = GetV3(logicIndex, x, y);
            // mp2 keeps the tile's home position.
            g.GetComponent<PlaySquare>().mp2 = g.transform.localPosition;
            g.GetComponent<PlaySquare>().xy = new Vector2(i % line, i / line);
            // GetTF marks cells with no tile, or with the listed layer values, as die.
            if (GetTF(MapData.mapdata[i % line, i / line], 1)) {
                g.GetComponent<PlaySquare>().SetST(PlaySquare.PlaySquareST.die);
            }
            if (GetTF(MapData.mapdata2[i % line, i / line], 2)) {
                g.GetComponent<PlaySquare>().SetST(PlaySquare.PlaySquareST.die);
            }
        }
        // Mode 4 starts with every row above row 3 empty and uses a 140x140 click area.
        if (logicIndex == 4) {
            for (int i = 0; i < squares.Count; i++) {
                PlaySquare ps = squares[i].GetComponent<PlaySquare>();
                if (ps.xy.y > 3) {
                    ps.SetST(PlaySquare.PlaySquareST.invalid);
                }
                ps.GetComponent<BoxCollider>().size = new Vector3(140, 140, 0);
            }
        }
        if (logicIndex == 1) {
            for (int i = 0; i < squares.Count; i++) {
                PlaySquare ps = squares[i].GetComponent<PlaySquare>();
                ps.GetComponent<BoxCollider>().size = new Vector3(128, 118, 0);
            }
        }
    }

    public bool GetTF(int index, byte layerIndex) {
        bool a = false;
        // A 0 on layer 2 only means no second layer, so the cell stays live.
        if (layerIndex == 2 && index == 0) {
            return false;
        }
        // A 0 on layer 1 means no cell at all.
        if (index == 0) {
            return true;
        }
        // The four bingXue values also make the cell die; every other value leaves it live.
        switch ((InItMap.MapDataType)index) {
            case InItMap.MapDataType.bingXue1:
                a = true;
                break;
            case InItMap.MapDataType.bingXue2:
                a = true;
                break;
            case InItMap.MapDataType.bingXue3:
                a = true;
                break;
            case InItMap.MapDataType.bingXue4:
                a = true;
                break;
        }
        return a;
    }

    /// <summary>
    /// Pointer state for this class's own ClickSquare.
    /// </summary>
    float downX;
    float downY;
    float moveX;
    float moveY;
    GameObject clickSquare;

    public enum direction {
        up,
        down,
        left,
        right
    }

    bool isMove = false;

    void ClickSquare() {
        if (!isOperation) {
            return;
        }
        // A press on a die tile cancels the drag.
        if (Input.GetMouseButtonDown(0)) {
            isMove = true;
            downX = Input.mousePosition.x;
            downY = Input.mousePosition.y;
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit)) {
                clickSquare = hit.collider.gameObject;
                if (clickSquare.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.die) {
                    isMove = false;
                }
            }
        }
        if (isMove) {
            if (clickSquare == null)
                return;
            moveX = Input.mousePosition.x;
            moveY = Input.mousePosition.y;
            // The difference is down minus current, so a positive x means a drag to the left.
            // Horizontal drags over 14 pixels are tested before vertical drags over 13, and each
            // drag fires at most one swap.
            float x = downX - moveX;
            float y = downY - moveY;
            if (Math.Abs(x) > 14) {
                isMove = false;
                if (x > 0) {
                    chekMoveSquare(clickSquare, PlayManagement.direction.left);
                }
                else {
                    chekMoveSquare(clickSquare, PlayManagement.direction.right);
                }
            }
            else if (Math.Abs(y) > 13) {
                isMove = false;
                if (y > 0) {
                    chekMoveSquare(clickSquare, PlayManagement.direction.down);
                }
                else {
                    chekMoveSquare(clickSquare, PlayManagement.direction.up);
                }
            }
        }

        if (Input.GetMouseButtonUp(0)) {
            isMove = false;
        }
    }


    public void chekMoveSquare(GameObject square, PlayManagement.direction direction) {
        // Only one swap may be pending at a time.
        if (a1 != null) {
            return;
        }
        int index = -1;
        Vector2 xy = square.GetComponent<PlaySquare>().xy;
        switch (direction) {
            case PlayManagement.direction.up:
                // Moves off the grid are refused: up from the top row, down from row 0, left from
                // x 0 and right from x line - 1 (x 5 when line is 6).
                if (xy.y > column - 2) {
                    return;
                }
                index = squares.IndexOf(square) + line;
                break;
            case PlayManagement.direction.down:
                if (xy.y < 1) {
                    return;
                }
                index = squares.IndexOf(square) - line;
                break;
            case PlayManagement.direction.left:
                if (xy.x < 1) {
                    return;
                }
                index = squares.IndexOf(square) - 1;
                break;
            case PlayManagement.direction.right:
                if (xy.x > line - 2) {
                    return;
                }
                index = squares.IndexOf(square) + 1;
                break;
        }
        if (index < 0 || index > squares.Count - 1) {
            return;
        }
        GameObject gg = squares[index];
        // Logic4 gets both tiles even when the move is refused below.
        Logic4.obj1 = gg;
        Logic4.obj2 = square;
        // A frame wall between the two cells stops the swap.
        if (ShenZi(square, gg, direction)) {
            return;
        }
        PlaySquare.PlaySquareJN jn1 = gg.GetComponent<PlaySquare>().GetJN();
        JiaoXue j = FindObjectOfType(typeof(JiaoXue)) as JiaoXue;
        // While a JiaoXue list is active, only tiles in it may be swapped in.
        if (j != null && j.jiaoxueList.Count > 0 && !j.jiaoxueList.Contains(gg)) {
            //不属于教学范围内的交换移动
            //禁止移动
            return;
        }
        // The target tile must be effective, below the top row and free of shuTeng, duSu and
        // maoQiu; the dragged tile's own skill is not checked here.
        if (jn1 == PlaySquare.PlaySquareJN.shuTeng
            || jn1 == PlaySquare.PlaySquareJN.duSu
            || jn1 == PlaySquare.PlaySquareJN.maoQiu
            || gg.GetComponent<PlaySquare>().GetST() != PlaySquare.PlaySquareST.effective
            || gg.GetComponent<PlaySquare>().xy.y > column - 2) {
            return;
        }
        // Outside mode 1, both tiles start sliding and become the pending pair; the layer check
        // follows 0.01 seconds later.
        if (logicIndex != 1) {
            square.GetComponent<PlaySquare>().SetMovePosition(gg.transform.localPosition);
            gg.GetComponent<PlaySquare>().SetMovePosition(square.transform.localPosition);

            a1 = square;
            b1 = squares[index];
			// With forced swap on, a new Logic1 component handles the item, and a match check runs
			// one second later.
			if (GameControl.isQiangZhiJiaoHuan) {
                gameObject.AddComponent<Logic1>().CheckDaoJu(a1, b1);
                Invoke("examineSquare", 1f);
            }

            StartCoroutine(DelayToInvokeDo(.01f, direction, square, gg));
        }
		else if(GameControl.isQiangZhiJiaoHuan){
			gameObject.AddComponent<Logic1>().CheckDaoJu(square,squares[index]);
		}
    }

    bool ShenZi(GameObject a, GameObject b, PlayManagement.direction direction) {
        // b is checked against the opposite side: moving right tests a's child "15" and b's child
        // "14".
        PlayManagement.direction dd = PlayManagement.direction.down;
        switch (direction) {
            case PlayManagement.direction.up:
                dd = PlayManagement.direction.down;
                break;
            case PlayManagement.direction.down:
                dd = PlayManagement.direction.up;
                break;
            case PlayManagement.direction.left:
                dd = PlayManagement.direction.right;
                break;
            case PlayManagement.direction.right:
                dd = PlayManagement.direction.left;
                break;
        }
        if (kuangJN(a, direction) || kuangJN(b, dd)) {
            return true;
        }
        return false;
    }

    bool kuangJN(GameObject obj, PlayManagement.direction direction) {
        string d = string.Empty;
        switch (direction) {
            case PlayManagement.direction.up:
                d = "12";
                break;
            case PlayManagement.direction.down:
                d = "13";
                break;
            case PlayManagement.direction.left:
                d = "14";
                break;
            case PlayManagement.direction.right:
                d = "15";
                break;
        }
        PlaySquare p = obj.GetComponent<PlaySquare>();
        Transform st;
        try {
            // With no frame, GameObject.Find returns null, reading transform throws, and the catch
            // turns that into false.
            st = GameObject.Find("kuang"+(int)p.xy.x + (int)p.xy.y).transform.FindChild(d);
        }
        catch (Exception) {
            st = null;
        }
        if (st == null) {
            return false;
        }
        return true;
    }

    public IEnumerator DelayToInvokeDo(float time, PlayManagement.direction direction, GameObject square, GameObject s2) {
        yield return new WaitForSeconds(time);
        // Checks the layer wall values after the slide starts; if allowed, ismoveEnd lets
        // CheckGame schedule xiao.
        ismoveEnd = chekShengZi(direction);
        if (!ismoveEnd) {
            // xy has not changed yet, so each tile slides back to its own cell.
            square.GetComponent<PlaySquare>().SetMovePosition(square.GetComponent<PlaySquare>().getXY(square.GetComponent<PlaySquare>().xy, 0, 0));
            s2.GetComponent<PlaySquare>().SetMovePosition(s2.GetComponent<PlaySquare>().getXY(s2.GetComponent<PlaySquare>().xy, 0, 0));
        }
    }

    static bool chekShengZi(PlayManagement.direction direction) {
        PlaySquare p1 = a1.GetComponent<PlaySquare>();
        PlaySquare p2 = b1.GetComponent<PlaySquare>();
        int a1x = (int)p1.xy.x;
        int a1y = (int)p1.xy.y;
        int b1x = (int)p2.xy.x;
        int b1y = (int)p2.xy.y;

        // Both layers are checked. Moving up is blocked when a holds 12 or b holds 13; the other
        // directions mirror this with 13/12, 14/15 and 15/14.
        for (int q = 0; q < 2; q++) {
            int a, b;
            if (q == 0) {
                 a = MapData.mapdata[a1x, a1y];
                 b = MapData.mapdata[b1x, b1y];
            }
            else {
                a = MapData.mapdata2[a1x, a1y];
                b = MapData.mapdata2[b1x, b1y];
            }
            switch (direction) {
                case PlayManagement.direction.up:
                    if (a == 12 || b == 13) {
                        // Clearing a1 lets a new swap start after a blocked one.
                        a1 = null;
                        return false;
                    }
                    break;
                case PlayManagement.direction.down:
                    if (a == 13 || b == 12) {
                        a1 = null;
                        return false;
                    }
                    break;
                case PlayManagement.direction.left:
                    if (a == 14 || b == 15) {
                        a1 = null;
                        return false;
                    }
                    break;
                case PlayManagement.direction.right:
                    if (a == 15 || b == 14) {
                        a1 = null;
                        return false;
                    }
                    break;
            }
        }
        return true;
    }

    public void AddExamineSquare() {
        // Modes 2 and 5 run the check two seconds later.
        if (logicIndex == 2 || logicIndex == 5) {
            Invoke("examineSquare", 2f);
        }
    }

    public void examineSquare() {
        // Clearing the flag lets Update accept a new request.
        isJianCe = 0;
        if (logicIndex != 2) {
            return;
        }
        // Nothing is checked while a heiBan object exists.
        if (GameObject.Find("heiBan") != null) {
            return;
        }
        squares2.Clear();
        rdm.Clear();

        //横向
        int cl = 1;
        // By index, this first pass walks each vertical line of the board: y is the x position, x
        // the row, and it compares rows x and x + 1.
        for (int y = 0; y < MapData.line; y++) {
            cl = 1;
            for (int x = 0; x < MapData.column - 1; x++) {
                int indexF = y + x * line;
                int indexL = y + (x + 1) * line;
                GameObject gFrist = squares[indexF];
                GameObject gLast = squares[indexL];
                PlaySquare psF = gFrist.GetComponent<PlaySquare>();
                PlaySquare psL = gLast.GetComponent<PlaySquare>();
                bool iscancel = false;
                // A pair breaks the run when either tile is moFaShi, not effective, carries duSu,
                // maoQiu or caiSeNiao, lies in the top or bottom row, is empty (fill 0), or
                // differs in type.
                if (psF.GetType() == PlaySquare.PlaySquareType.moFaShi|| psL.GetType() == PlaySquare.PlaySquareType.moFaShi) {
                    iscancel = true;
                }

                PlaySquare.PlaySquareJN jn = gFrist.GetComponent<PlaySquare>().GetJN();
                if (psF.GetST() != PlaySquare.PlaySquareST.effective || psF.GetJN() == PlaySquare.PlaySquareJN.duSu
                    || psF.GetJN() == PlaySquare.PlaySquareJN.maoQiu
                    || psF.GetJN() == PlaySquare.PlaySquareJN.caiSeNiao
                    || psF.xy.y >= column - 1 || psF.xy.y == 0
                    || psL.GetST() != PlaySquare.PlaySquareST.effective || psL.GetJN() == PlaySquare.PlaySquareJN.duSu
                    || psL.GetJN() == PlaySquare.PlaySquareJN.maoQiu
                    || psL.GetJN() == PlaySquare.PlaySquareJN.caiSeNiao
                    || psL.xy.y >= column - 1 || psF.xy.y == 0
                    || psF.GetType() != psL.GetType()) {
                    iscancel = true;
                }
                if (gFrist.GetComponent<UISprite>().fillAmount==0 || gLast.GetComponent<UISprite>().fillAmount == 0) {
                    iscancel = true;
                }
                if (!iscancel) {
                    cl++;
                    // With matches in rows 1, 2 and 3, the pair (2, 3) brings cl to 3 and adds
                    // rows 3, 2 and 1; a fourth match adds only the new tile.
                    if (cl == 3) {
                        GameObject c2 = squares[y + (x + 1) * line];
                        GameObject c3 = squares[y + x * line];
                        GameObject c4 = squares[y + (x - 1) * line];
                        squares2.Add(c2);
                        squares2.Add(c3);
                        squares2.Add(c4);
                        rdm.Add(c2);
                        rdm.Add(c3);
                        rdm.Add(c4);
                    }
                    if (cl > 3) {
                        GameObject c2 = squares[y + (x + 1) * line];
                        squares2.Add(c2);
                        rdm.Add(c2);
                    }
                }
                else {
                    // When a run of 4 ends, one random tile from rdm gets hengXiao; a run of 5 or
                    // more gives caiSeNiao.
                    if (cl == 4) {
                        int ran = UnityEngine.Random.Range(0, rdm.Count);
                        GameObject oo = rdm[ran];
                        oo.GetComponent<PlaySquare>().SetJN(PlaySquare.PlaySquareJN.hengXiao);
                        rdm.Clear();
                    }
                    if (cl > 4) {
                        int ran = UnityEngine.Random.Range(0, rdm.Count);
                        GameObject oo = rdm[ran];
                        oo.GetComponent<PlaySquare>().SetJN(PlaySquare.PlaySquareJN.caiSeNiao);
                        rdm.Clear();
                    }
                    cl = 1;
                }
            }
        }
        //竖向
        for (int x = 0; x < MapData.column - 1; x++) {
            cl = 1;
            for (int y = 0; y < MapData.line - 1; y++) {
                int indexF = y + x * line;
                int indexL = (y + 1) + x * line;
                GameObject gFrist = squares[indexF];
                GameObject gLast = squares[indexL];
                PlaySquare psF = gFrist.GetComponent<PlaySquare>();
                PlaySquare psL = gLast.GetComponent<PlaySquare>();
                bool iscancel = false;
                if (psF.GetType() == PlaySquare.PlaySquareType.moFaShi || psL.GetType() == PlaySquare.PlaySquareType.moFaShi) {
                    iscancel = true;
                }
                PlaySquare.PlaySquareJN jn = gFrist.GetComponent<PlaySquare>().GetJN();
                if (psF.GetST() != PlaySquare.PlaySquareST.effective || psF.GetJN() == PlaySquare.PlaySquareJN.duSu
                    || psF.GetJN() == PlaySquare.PlaySquareJN.maoQiu
                    || psF.GetJN() == PlaySquare.PlaySquareJN.caiSeNiao
                    || psF.xy.y >= column - 1 || psF.xy.y == 0
                    || psL.GetST() != PlaySquare.PlaySquareST.effective || psL.GetJN() == PlaySquare.PlaySquareJN.duSu
                    || psL.GetJN() == PlaySquare.PlaySquareJN.maoQiu
                    || psL.GetJN() == PlaySquare.PlaySquareJN.caiSeNiao
                    || psL.xy.y >= column - 1 || psF.xy.y == 0 || psF.GetType() != psL.GetType()) {
                    iscancel = true;
                }
                if (gFrist.GetComponent<UISprite>().fillAmount == 0 || gLast.GetComponent<UISprite>().fillAmount == 0) {
                    iscancel = true;
                }
                if (!iscancel) {
                    cl++;
                    if (cl == 3) {
                        GameObject c2 = squares[y + 1 + (x) * line];
                        GameObject c3 = squares[y + x * line];
                        GameObject c4 = squares[y - 1 + (x) * line];
                        squares2.Add(c2);
                        squares2.Add(c3);
                        squares2.Add(c4);

                        // rdm keeps building only while the new run's type matches its first tile;
                        // a different type starts it over.
                        if(rdm.Count>0){
                            if(rdm[0].GetComponent<PlaySquare>().GetType()==c3.GetComponent<PlaySquare>().GetType()) {
                                rdm.Add(c2);
                                rdm.Add(c3);
                                rdm.Add(c4);
                            }
                            else {
                                rdm.Clear();
                                rdm.Add(c2);
                                rdm.Add(c3);
                                rdm.Add(c4);
                            }
                        }
                        else {
                            rdm.Add(c2);
                            rdm.Add(c3);
                            rdm.Add(c4);
                        }
                    }
                    if (cl > 3) {
                        GameObject c2 = squares[y + 1 + (x) * line];
                        squares2.Add(c2);
                        rdm.Add(c2);
                    }
                }
                else {
                    // Skills here go by rdm's size: 4 gives shuXiao, 5 gives caiSeNiao and more
                    // than 5 gives baoZha.
                    if (rdm.Count == 4) {
                        int ran = UnityEngine.Random.Range(0, rdm.Count);
                        GameObject oo = rdm[ran];
                        oo.GetComponent<PlaySquare>().SetJN(PlaySquare.PlaySquareJN.shuXiao);
                        rdm.Clear();
                    }
                    if (rdm.Count == 5) {
                        int ran = UnityEngine.Random.Range(0, rdm.Count);
                        GameObject oo = rdm[ran];
                        oo.GetComponent<PlaySquare>().SetJN(PlaySquare.PlaySquareJN.caiSeNiao);
                        rdm.Clear();
                    }
                    if (rdm.Count > 5) {
                        int ran = UnityEngine.Random.Range(0, rdm.Count);
                        GameObject oo = rdm[ran];
                        oo.GetComponent<PlaySquare>().SetJN(PlaySquare.PlaySquareJN.baoZha);
                        rdm.Clear();
                    }
                    cl = 1;
                }
            }
        }
        if (squares2.Count == 0) {
            isOneDown = true;
        }
        else {
			// Finding a run resets YouXIJieSuan.dengdai2.
			YouXIJieSuan.dengdai2 = 0;
		}
        if (isOne == 2 || logicIndex != 2) {
            if (squares2.Count > 0) {
                // Checks again in 2.5 seconds to catch runs formed as tiles fall in.
                Invoke("examineSquare", 2.5f);
            }
            else {
                isOneDown = true;
            }
            for (int i = 0; i < squares2.Count; i++) {
                GameObject go = squares2[i];
                // Tiles holding caiSeNiao, including one just granted, are kept.
                if (go.GetComponent<PlaySquare>().GetJN() != PlaySquare.PlaySquareJN.caiSeNiao) {
                    go.GetComponent<PlaySquare>().SetDie();
                }
            }
        }
        if (squares2.Count > 0) {
            // With n entries, the score added is GetCountScore(n) * n; a tile in both a row and a
            // column run is in squares2 twice and counts twice.
            int s = Numerical.GetCountScore(squares2.Count);
            SetGameScore(s * squares2.Count);
        }
        squares2.Clear();
    }

	//测试
	public void examineSquare222() {
		squares2.Clear();
		rdm.Clear();

		//横向
		int cl = 1;
		for (int y = 0; y < MapData.line; y++) {
			cl = 1;
			for (int x = 0; x < MapData.column - 1; x++) {
				int indexF = y + x * line;
				int indexL = y + (x + 1) * line;
				GameObject gFrist = squares[indexF];
				GameObject gLast = squares[indexL];
				bool iscancel = false;

				PlaySquare.PlaySquareJN jn = gFrist.GetComponent<PlaySquare>().GetJN();
				// The tests differ from examineSquare: only the first tile's skill and the second
				// tile's state are checked, tiles of type die never match, and row 0 is not left
				// out.
				if ( jn == PlaySquare.PlaySquareJN.duSu
					|| jn == PlaySquare.PlaySquareJN.maoQiu
					|| jn == PlaySquare.PlaySquareJN.caiSeNiao
					|| gLast.GetComponent<PlaySquare>().GetST() != PlaySquare.PlaySquareST.effective) {
					iscancel = true;
				}

				PlaySquare psF = gFrist.GetComponent<PlaySquare>();
				
				if (gFrist.GetComponent<UISprite>().fillAmount == 0 || gLast.GetComponent<UISprite>().fillAmount == 0) {
					iscancel = true;
				}
				if (psF.GetType() == gLast.GetComponent<PlaySquare>().GetType() && psF.GetST() == PlaySquare.PlaySquareST.effective && psF.GetType()!=PlaySquare.PlaySquareType.die && !iscancel && psF.xy.y < column - 1) {
					cl++;
					if (cl == 3) {
						GameObject c2 = squares[y + (x + 1) * line];
						GameObject c3 = squares[y + x * line];
						GameObject c4 = squares[y + (x - 1) * line];
						squares2.Add(c2);
						squares2.Add(c3);
						squares2.Add(c4);
					}
					if (cl > 3) {
						GameObject c2 = squares[y + (x + 1) * line];
						squares2.Add(c2);
					}
				}
				else {
					cl = 1;
				}
			}
		}
		//竖向
		for (int x = 0; x < MapData.column - 1; x++) {
			cl = 1;
			for (int y = 0; y < MapData.line - 1; y++) {
				int indexF = y + x * line;
				int indexL = (y + 1) + x * line;
				GameObject gFrist = squares[indexF];
				GameObject gLast = squares[indexL];
				bool iscancel = false;
				PlaySquare.PlaySquareJN jn = gFrist.GetComponent<PlaySquare>().GetJN();
				if (jn == PlaySquare.PlaySquareJN.duSu
					|| jn == PlaySquare.PlaySquareJN.maoQiu
					|| jn == PlaySquare.PlaySquareJN.caiSeNiao
					|| gLast.GetComponent<PlaySquare>().GetST() != PlaySquare.PlaySquareST.effective) {
					iscancel = true;
				}
				if (gFrist.GetComponent<UISprite>().fillAmount == 0 || gLast.GetComponent<UISprite>().fillAmount == 0) {
					iscancel = true;
				}
				PlaySquare psF = gFrist.GetComponent<PlaySquare>();
				if (psF.GetType() == gLast.GetComponent<PlaySquare>().GetType() && psF.GetST() == PlaySquare.PlaySquareST.effective && psF.GetType() != PlaySquare.PlaySquareType.die&&!iscancel && psF.xy.y < column - 1) {
					cl++;
					if (cl == 3) {
						GameObject c2 = squares[y + 1 + (x) * line];
						GameObject c3 = squares[y + x * line];
						GameObject c4 = squares[y - 1 + (x) * line];
						squares2.Add(c2);
						squares2.Add(c3);
						squares2.Add(c4);
					}
					if (cl > 3) {
						GameObject c2 = squares[y + 1 + (x) * line];
						squares2.Add(c2);
					}
				}
				else {
					cl = 1;
				}
			}
		}
	}

    public static void SquareJN(GameObject obj) {
        PlaySquare.PlaySquareJN type = obj.GetComponent<PlaySquare>().GetJN();
        // caiSeNiao does nothing here; it acts through squareJN on a swap.
        switch (type) {
            case PlaySquare.PlaySquareJN.hengXiao:
                SquraeJN.HengXiao(obj);
                break;
            case PlaySquare.PlaySquareJN.shuXiao:
                SquraeJN.ShuXiao(obj);
                break;
            case PlaySquare.PlaySquareJN.baoZha:
                SquraeJN.BaoZha(obj);
                break;
            case PlaySquare.PlaySquareJN.caiSeNiao:
                break;
        }
    }

    void CheckMaoQiu() {
        List<GameObject> mqs = new List<GameObject>();
        mqs.Clear();
        for (int i = 0; i < squares.Count; i++) {
            PlaySquare ps = squares[i].GetComponent<PlaySquare>();
            if (ps.GetJN() == PlaySquare.PlaySquareJN.maoQiu) {
                // Collects maoQiu tiles with at least one free neighbour; CheckDuSuFangXiang fills
                // ps.fx as it goes.
                if (CheckDuSuFangXiang(ps)) {
                    mqs.Add(ps.gameObject);
                }
            }
        }
        for (int i = 0; i < mqs.Count; i++) {
            PlaySquare ps = mqs[i].GetComponent<PlaySquare>();
            // fx is rebuilt, since earlier moves in this loop may have changed the neighbours.
            CheckDuSuFangXiang(ps);
            // fx codes: 0 is up (+line), 1 down (-line), 2 left (-1), 3 right (+1); GetSq maps
            // them the same way.
            int fx = ps.fx[UnityEngine.Random.Range(0, ps.fx.Count)];
            PlaySquare ps2 = GetSq(ps, fx).GetComponent<PlaySquare>();
            ps.SetJN(PlaySquare.PlaySquareJN.wu);
            // The maoQiu sprite (child "20") moves to the target, and the skill moves with it.
            foreach (Transform t in ps.transform) {
                if (t.gameObject.GetComponent<UISprite>().spriteName == "20") {
                    t.gameObject.transform.parent = ps2.transform;
                    t.gameObject.transform.localPosition = Vector3.zero;
                    break;
                }
            }
            ps2.squareJN = PlaySquare.PlaySquareJN.maoQiu;
        }
    }

    GameObject GetSq(PlaySquare ps, int fx) {
        GameObject a = null;
        try {
            switch (fx) {
                case 0:
                    a = squares[squares.IndexOf(ps.gameObject) + line];
                    break;
                case 1:
                    a = squares[squares.IndexOf(ps.gameObject) - line];
                    break;
                case 2:
                    a = squares[squares.IndexOf(ps.gameObject) - 1];
                    break;
                case 3:
                    a = squares[squares.IndexOf(ps.gameObject) + 1];
                    break;
            }
        }
        catch (Exception) {
            // An index off either end of squares throws and gives null.
            return null;
        }
        return a;
    }

    void CheckDuSu() {
        if (isDuSU) {
            return;
        }
        List<GameObject> dsqs = new List<GameObject>();
        // Only dusu sources with a free neighbour can spread; one is picked at random.
        for (int i = 0; i < dusu.Count; i++) {
            PlaySquare dp = dusu[i].GetComponent<PlaySquare>();
            if (CheckDuSuFangXiang(dp)) {
                dsqs.Add(dp.gameObject);
            }
        }
        if (dsqs.Count == 0) {
            return;
        }
        int s1 = UnityEngine.Random.Range(0, dsqs.Count);
        PlaySquare ps = dsqs[s1].GetComponent<PlaySquare>();
        int[] seek = CheckosqFX(ps);
        // CheckosqFX packs neighbour indexes at the front, so a 0 in slot 0 means none is free.
        // Index 0 can never be a neighbour because of the > 0 and +line/+1 limits, so 0 always
        // means an empty slot.
        if (seek[0] == 0) {
            return;
        }
        int s2 = 0;
        for (int i = 0; i < seek.Length; i++) {
            if (seek[i] != 0) {
                s2++;
            }
        }
        GameObject sk = null;
        while (true) {
            // CheckosqFX only stores neighbours that already pass this test, so the first draw
            // ends the loop.
            GameObject g = squares[seek[UnityEngine.Random.Range(0, s2)]];
            if (g.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.effective
				&&g.GetComponent<UISprite>().fillAmount>0.5f) {
                sk = g;
                break;
            }
        }

        // duSu spreads to one tile per ChekStop.
        sk.GetComponent<PlaySquare>().AddJN(PlaySquare.PlaySquareJN.duSu);
    }

    bool CheckDuSuFangXiang(PlaySquare ps) {
        bool dothe = false;
        // The index comes from xy, not from the list position, and matches it when squares is in
        // row-major order.
        int index = (int)(ps.xy.x + ps.xy.y * line);
        int dsz = index + line;
        int dsx = index - line;
        int dz = index - 1;
        int dy = index + 1;
        ps.fx.Clear();

        if (dsz < squares.Count) {
            PlaySquare aa = squares[dsz].GetComponent<PlaySquare>();
            if (aa.GetST() == PlaySquare.PlaySquareST.effective &&
                aa.GetJN() != PlaySquare.PlaySquareJN.maoQiu &&
                aa.GetJN() != PlaySquare.PlaySquareJN.duSu &&
                aa.GetJN() != PlaySquare.PlaySquareJN.shuTeng &&
                aa.gameObject.GetComponent<UISprite>().fillAmount > 0.5f) {
                dothe = true;
                ps.fx.Add(0);
            }
        }
        // A down neighbour must lie above row 0 and be more than half filled.
        if (dsx > 0) {
            PlaySquare bb = squares[dsx].GetComponent<PlaySquare>();
            if (bb.GetST() == PlaySquare.PlaySquareST.effective &&
                bb.GetJN() != PlaySquare.PlaySquareJN.maoQiu &&
                bb.GetJN() != PlaySquare.PlaySquareJN.duSu &&
                bb.GetJN() != PlaySquare.PlaySquareJN.shuTeng &&
                bb.gameObject.GetComponent<PlaySquare>().xy.y > 0
                && bb.gameObject.GetComponent<UISprite>().fillAmount > 0.5f) {
                dothe = true;
                ps.fx.Add(1);
            }
        }
        if (dz / line == (int)ps.xy.y && dz > 0) {
            PlaySquare cc = squares[dz].GetComponent<PlaySquare>();
            if (cc.GetST() == PlaySquare.PlaySquareST.effective &&
                cc.GetJN() != PlaySquare.PlaySquareJN.maoQiu &&
                cc.GetJN() != PlaySquare.PlaySquareJN.duSu &&
                cc.GetJN() != PlaySquare.PlaySquareJN.shuTeng) {
                dothe = true;
                ps.fx.Add(2);
            }
        }
        if (dy / line == (int)ps.xy.y && dy < squares.Count) {
            PlaySquare dd = squares[dy].GetComponent<PlaySquare>();
            if (dd.GetST() == PlaySquare.PlaySquareST.effective &&
                dd.GetJN() != PlaySquare.PlaySquareJN.maoQiu &&
                dd.GetJN() != PlaySquare.PlaySquareJN.duSu &&
                dd.GetJN() != PlaySquare.PlaySquareJN.shuTeng) {
                dothe = true;
                ps.fx.Add(3);
            }
        }
        return dothe;
    }
    //检测毒素方向
    int[] CheckosqFX(PlaySquare ps) {
        // Up, down, left and right are tried in that order, and each free one goes into the first
        // empty slot; with only left and right free, the result is [left, right, 0, 0].
        int[] dirarry = new int[4];
        int index = (int)(ps.xy.x + ps.xy.y * line);
        int dsz = index + line;
        int dsx = index - line;
        int dz = index - 1;
        int dy = index + 1;

        int[] neighbours = new int[] { dsz, dsx, dz, dy };
        for (int i = 0; i < neighbours.Length; i++) {
            switch (i) {
                case 0:
                    if (dsz < squares.Count) {
                        PlaySquare aa = squares[dsz].GetComponent<PlaySquare>();
                        for (int j = 0; j < dirarry.Length; j++) {
                            if (dirarry[j] == 0 && aa.GetJN() != PlaySquare.PlaySquareJN.shuTeng && aa.GetJN() != PlaySquare.PlaySquareJN.duSu && aa.GetJN() != PlaySquare.PlaySquareJN.maoQiu && aa.GetST() == PlaySquare.PlaySquareST.effective && aa.gameObject.GetComponent<UISprite>().fillAmount > 0.5f) {
                                dirarry[j] = neighbours[i];
                                break;
                            }
                        }
                    }
                    break;
                case 1:
                    if (dsx > 0) {
                        PlaySquare bb = squares[dsx].GetComponent<PlaySquare>();
                        for (int j = 0; j < dirarry.Length; j++) {
                            if (dirarry[j] == 0 && bb.GetJN() != PlaySquare.PlaySquareJN.shuTeng && bb.GetJN() != PlaySquare.PlaySquareJN.duSu && bb.GetJN() != PlaySquare.PlaySquareJN.maoQiu && bb.GetST() == PlaySquare.PlaySquareST.effective && bb.gameObject.GetComponent<UISprite>().fillAmount > 0.5f) {
                                dirarry[j] = neighbours[i];
                                break;
                            }
                        }
                    }
                    break;
                case 2:
                    if (dz / line == (int)ps.xy.y && dz > 0) {
                        PlaySquare cc = squares[dz].GetComponent<PlaySquare>();
                        for (int j = 0; j < dirarry.Length; j++) {
                            if (dirarry[j] == 0 && cc.GetJN() != PlaySquare.PlaySquareJN.shuTeng && cc.GetJN() != PlaySquare.PlaySquareJN.duSu && cc.GetJN() != PlaySquare.PlaySquareJN.maoQiu && cc.GetST() == PlaySquare.PlaySquareST.effective && cc.gameObject.GetComponent<UISprite>().fillAmount > 0.5f) {
                                dirarry[j] = neighbours[i];
                                break;
                            }
                        }
                    }
                    break;
                case 3:
                    if (dy / line == (int)ps.xy.y && dy < squares.Count) {
                        PlaySquare dd = squares[dy].GetComponent<PlaySquare>();
                        for (int j = 0; j < dirarry.Length; j++) {
                            if (dirarry[j] == 0 && dd.GetJN() != PlaySquare.PlaySquareJN.shuTeng && dd.GetJN() != PlaySquare.PlaySquareJN.duSu && dd.GetJN() != PlaySquare.PlaySquareJN.maoQiu && dd.GetST() == PlaySquare.PlaySquareST.effective && dd.gameObject.GetComponent<UISprite>().fillAmount > 0.5f) {
                                dirarry[j] = neighbours[i];
                                break;
                            }
                        }
                    }
                    break;
            }
        }
        return dirarry;
    }

    void ChekPaoPao() {
        foreach (GameObject ds in squares) {
            checkType.Clear();
            PlaySquare aa = ds.GetComponent<PlaySquare>();
            // A paoPao tile takes a type that cannot complete a three: a type is removed when both
            // tiles above, both below, both left, both right, the pair above and below, or the
            // pair right and left already share it.
            if (aa.GetJN() == PlaySquare.PlaySquareJN.paoPao) {
                int cs = squares.IndexOf(ds);
                for (int i = 0; i < RankData.yuanSu.Length; i++) {
                    checkType.Add((PlaySquare.PlaySquareType)RankData.yuanSu[i]);
                }
                UpUp(aa, 0, 1, 0, 2);
                UpUp(aa, 0, -1, 0, -2);
                UpUp(aa, -1, 0, -2, 0);
                UpUp(aa, 1, 0, 2, 0);
                UpUp(aa, 0, 1, 0, -1);
                UpUp(aa, 1, 0, -1, 0);
                // If every type is ruled out, any type may be chosen.
                if (checkType.Count == 0) {
                    aa.SetType(GetRandomType());
                }
                else {
                    aa.SetType(checkType[UnityEngine.Random.Range(0, checkType.Count)]);
                }
            }
        }
    }

    void UpUp(PlaySquare ps, int x, int y, int x2, int y2) {
        int index = squares.IndexOf(ps.gameObject);
        // Offsets become list steps, x + y * line; a neighbour off the board throws and is only
        // logged.
        try {
            PlaySquare p1 = squares[index + x + y * line].GetComponent<PlaySquare>();
            PlaySquare p2 = squares[index + x2 + y2 * line].GetComponent<PlaySquare>();
            if (p1.GetType() == p2.GetType()) {
                checkType.Remove(p1.GetType());
            }
        }
        catch (Exception) {
            Debug.Log("pao pao jian ce err");
        }
    }

    public void CheckMoFaChui(GameObject obj) {
        PlaySoundEffect.PlaySoundAction(15,false,1);
        PlaySquare a = obj.GetComponent<PlaySquare>();
        if (a == null) {
            return;
        }
        int x = (int)a.xy.x;
        int y = (int)a.xy.y;
        // Hammer use starts from the frame object of the tile's cell.
        GameObject target = GameObject.Find("kuang"+x+y);
		if (target == null) {
			return;
		}
        GameObject neiRong = null;
        foreach (Transform t in target.transform) {
            GameObject g = t.gameObject;
            int jiange = -1;
			// jiange is -1 again on each child, so every child named 8 to 11 passes and the last
			// one in child order is kept.
			if (g.name == "8" || g.name == "9" || g.name == "10" || g.name == "11") {
                if (jiange < int.Parse(g.name)) {
                    neiRong = g;
                }
            }
        }
		if (neiRong == null) {
			return;
		}
        GameControl.moFaChuiMuBiao = obj;
        InItMap.CheckJNDaoJu(neiRong.GetComponent<MapDaoJu>().xy);
    }

    //使用技能，减少剩余技能数量
    public void CheckMoFaChui2(int jn) {
        // Spends one use of the skill with type jn and updates the JiNengChao slot whose "Sprite"
        // child shows "ji" + jn.
        foreach (DictionaryEntry de in User.propss) { 
            Props prop = de.Value as Props;
            if (prop.type == jn) {
                prop.number--;
                UILabel label = null;
                foreach (Transform t in GameObject.Find("JiNengChao").transform) {
                    if (t.gameObject.name.Substring(0, 2) == "JN" && t.gameObject.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName == ("ji" + jn)) {
                        label = t.FindChild("Label").GetComponent<UILabel>();
                    }
                }
				// Without a matching slot, the method stops before recording usage and before the
				// match check.
				if (label == null) {
					return;
				}
                label.text = prop.number.ToString();
                //本地统计技能使用次数
                Props prop2 = User.propss2[prop.type.ToString()] as Props;
                if (prop2 == null) {
                    // The first use of a type adds a record with count "1"; later uses add to it.
                    User.propss2.Add(prop.type.ToString(), new Props(prop.type.ToString(), "1"));
                }
                else {
                    prop2.number++;
                }
                break;
            }
        }

        // After a skill, modes 2 and 5 check for runs one second later.
        if (logicIndex == 2 || logicIndex == 5) {
            Invoke("examineSquare", 1f);
        }
    }

    public static Vector3 GetV3(int wanfa, int x, int y) {
		// Mode 3 uses a staggered layout: odd columns are raised by half a tile, and the vertical
		// spacing depends on the screen aspect d.
		if (wanfa == 3 ) {
			float d = ((float)Screen.width) / ((float)Screen.height);
			float cc = 0.999f - scIndex;
			// cc is 0.999 - scIndex, and is replaced by 1 when scIndex is within 0.002 of 0.999.
			if(Mathf.Abs(cc)<0.002)
			{
				cc = 1;
			}

			if (d >= 0.6f) {//1080*540
				return new Vector3(offsetx + x * (MapData.tilewidth - 50 + 5) * scIndex + (MapData.tilewidth - 50) * (1 - scIndex) * line / 2 - 20,
					y * (MapData.tileheight + 15 * (1 - scIndex + cc)) - column / 2 * MapData.tileheight + x % 2 * MapData.tileheight / 2 - 130, 0);
			}
			else {
				return new Vector3(offsetx + x * (MapData.tilewidth - 50 + 5) * scIndex + (MapData.tilewidth - 50) * (1 - scIndex) * line / 2 - 20,
					y * (MapData.tileheight - MapData.tileheight * (0.63f - d) + 15) * (scIndex + (cc == 1 ? 0 : cc)) - column / 2 * MapData.tileheight + x % 2 * (MapData.tileheight / 2) - 100, 0);
			}
		}
		// Other modes set the horizontal gap ss (2 gives 3, 4 gives 30, 5 gives 20, others 10) and
		// the vertical gap hh (4 gives 16, 5 gives 5, others 0).
		int  ss = 10;
		var hh = 0;
		
		if (wanfa == 5) {
			ss = 20;
			hh = 5;
		}
		if (wanfa == 4) {
			ss = 30;
			hh = 16;
		}
		if (wanfa == 2) { 
			ss = 3;
		}
        // z comes from the tile already at this index, so squares must hold it; AddMap adds the
        // tile before AddMapDaoJu asks for this position.
        GameObject obj = squares[x + y * line];
        return new Vector3(
						   offsetx + x * (MapData.tilewidth + ss) * scIndex + MapData.tilewidth * (1 - scIndex) * line / 2 - ss * line / 2,
						   y * (MapData.tileheight + hh) - column / 2 * MapData.tileheight - 70 - hh * column, 
						   obj.transform.localPosition.z);
    }
}
