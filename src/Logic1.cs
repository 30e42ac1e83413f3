/*
 * Handles swipe input on the board. Each call of ClickSquare reads the mouse. On a press it
 * raycasts to find the touched square and runs the tutorial and item hooks. It then waits until
 * the pointer has moved more than 14 pixels horizontally or 13 vertically, and passes the square
 * and the direction to chekMoveSquare. Drag state lives in static fields, so every instance shares
 * it and it persists between calls; a drag only completes if ClickSquare is called repeatedly.
 * CheckDaoJu records targets for the isMoFaChui and isQiangZhiJiaoHuan items in GameControl.
 */
using UnityEngine;

public class Logic1 : PlayManagement
{
    /// <summary>
    /// True from a press on a movable square until the first swipe past the threshold, a release,
    /// or a blocking check, so one press yields at most one move.
    /// </summary>
    static bool isMove = false;
    /// <summary>
    /// Set from outside; the next ClickSquare call clears it and runs examineSquare once, before
    /// any other check.
    /// </summary>
    public static bool isJianche = false;
    static GameObject clickSquare;
    /// <summary>
    /// Screen position of the press, compared with the current pointer position while isMove is
    /// true.
    /// </summary>
    static float downX;
    static float downY;
    static float moveX;
    static float moveY;
    // Use this for initialization
    void Start()
    {
        // Stores the camera in the inherited ca field; the raycast below uses Camera.main instead.
        ca = GameObject.Find("Camera").GetComponent<Camera>();
    }
    // Update is called once per frame
    void Update()
    {
    }
    public void ClickSquare()
    {
        if (isJianche)
        {
            isJianche = !isJianche;
            examineSquare();
        }
        // In a step-limited level (buShuOrShiJian 1), no input is accepted once buShu reaches
        // zero.
        if (RankData.buShuOrShiJian == 1 && RankData.buShu <= 0)
        {
            return;
        }
        if (stopTime > 0)
        {
            return;
        }
        if(YouXIJieSuan.z!=0)
        {
            return;
        }
        if(YouXIJieSuan.IsSouPin)
        {
            return;
        }
        // Also drops a drag in progress, so it does not resume when operation is allowed again.
        if (!isOperation)
        {
            isMove = false;
            return;
        }

        if (!isMove && Input.GetMouseButtonDown(0))
        {
            isDuSU = false;
            // Cleared before the raycast, so a miss leaves it null, and the isMove block below
            // then cancels the drag at once.
            clickSquare = null;
            if (isZhuanTing)
            {
                // Returns before isMove is set, so no drag starts while isZhuanTing is true.
                return;
            }
            isMove = true;
            downX = Input.mousePosition.x;
            downY = Input.mousePosition.y;
            //判断点击的方块
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                clickSquare = hit.collider.gameObject;

                PlaySquare ps;
                try
                {
                    ps = clickSquare.GetComponent<PlaySquare>();
                }
                catch (System.Exception)
                {
                    ps = null;
                }
                
                // A hit that is not a PlaySquare, or a square above row column-2, cannot be
                // dragged; such a press only advances the tutorial steps listed below and then
                // ends.
                if (ps == null || ps.xy.y > column-2)
                {
                    isMove = false;
                    if (RankData.jiaochengIndex > 0)
                    {
                        JiaoXue jx = GameObject.FindObjectOfType(typeof(JiaoXue)) as JiaoXue;
                        switch (RankData.jiaochengIndex)
                        {
                            case 10:
                                if (jx.JiaoXueIndex == 3)
                                {
                                    jx.CheckJX();
                                }
                                break;
                            case 16:
                                if (jx.JiaoXueIndex == 1 || jx.JiaoXueIndex == 2)
                                {
                                    jx.CheckJX();
                                }
                                break;
                            case 4:
                                if (jx.JiaoXueIndex == 3)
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
                // Runs on every accepted press, so item targeting happens even when the press goes
                // on to become a move.
                this.CheckDaoJu(clickSquare, null);

                if (ps == null)
                {
                    isMove = false;
                    return;
                }
                PlaySquare.PlaySquareJN jn = ps.GetJN();
                // Squares carrying these skills are fixed in place.
                if (jn == PlaySquare.PlaySquareJN.shuTeng || jn == PlaySquare.PlaySquareJN.duSu || jn == PlaySquare.PlaySquareJN.maoQiu)
                {
                    isMove = false;
                    return;
                }
                ResetSQ();
                // A dead square cancels the drag, but the rest of this block still runs.
                if (ps.GetST() == PlaySquare.PlaySquareST.die)
                {
                    isMove = false;
                }
                int tempX = (int)clickSquare.GetComponent<PlaySquare>().xy.x;
                int tempY = (int)clickSquare.GetComponent<PlaySquare>().xy.y;
            }
        }
        // Also runs in the frame of the press, so a fast swipe can fire at once.
        if (isMove)
        {
            if (clickSquare == null)
            {
                isMove = false;
                return;
            }
            moveX = Input.mousePosition.x;
            moveY = Input.mousePosition.y;

            // Positive dx means the pointer moved left, and positive dy means it moved down,
            // because screen y grows upward. Example: a press at (100,200) with the pointer now at
            // (80,205) gives dx 20 > 14, so the move is left; the horizontal test wins whenever
            // both pass.
            float dx = downX - moveX;
            float dy = downY - moveY;

            if (System.Math.Abs(dx) > 14f)
            {
                isMove = false;
                if (dx > 0)
                {
                    this.chekMoveSquare(clickSquare, direction.left);
                }
                else
                {
                    this.chekMoveSquare(clickSquare, direction.right);
                }
            }
            else if (System.Math.Abs(dy) > 13f)
            {
                isMove = false;
                if (dy > 0)
                {
                    this.chekMoveSquare(clickSquare, direction.down);
                }
                else
                {
                    this.chekMoveSquare(clickSquare, direction.up);
                }
            }
        }
        if (isMove && Input.GetMouseButtonUp(0))
        {
            isMove = false;
        }
    }


    /// <summary>
    /// Records item targets from a clicked square. With isMoFaChui, obj becomes the target and
    /// CheckMoFaChui2(2) runs. With isQiangZhiJiaoHuan, a non-null obj2 fills both slots at once;
    /// otherwise obj fills the first empty slot.
    /// </summary>
    public void CheckDaoJu(GameObject obj, GameObject obj2)
    {
       
        if (GameControl.isMoFaChui)
        {
            GameControl.moFaChuiMuBiao = obj;
            this.CheckMoFaChui2(2);
           
        }

        if (GameControl.isQiangZhiJiaoHuan)
        {
            if(obj2!=null)
            {
                GameControl.QiangZhiJiaoHuanobj = obj;
                GameControl.QiangZhiJiaoHuanobj2 = obj2;
            }else if (GameControl.QiangZhiJiaoHuanobj == null)
            {
                GameControl.QiangZhiJiaoHuanobj = obj;
            }else
            {
                GameControl.QiangZhiJiaoHuanobj2 = obj;
            }
                
            if (GameControl.QiangZhiJiaoHuanobj2 != null)
            {
                Vector2 xy1 = GameControl.QiangZhiJiaoHuanobj.GetComponent<PlaySquare>().xy;
                Vector2 xy2 = GameControl.QiangZhiJiaoHuanobj2.GetComponent<PlaySquare>().xy;

                // The second target must be within one cell on each axis, diagonals included.
                // (2,3) and (3,4) give dx 1 and dy 1, so it stays; (2,3) and (4,3) give dx 2, so
                // the second slot is cleared and another square can be picked.
                int dx = (int)Mathf.Abs(xy1[0] - xy2[0]);

                int dy = (int)Mathf.Abs(xy1[1] - xy2[1]);

                if (dx > 1 || dy > 1)
                {
                    GameControl.QiangZhiJiaoHuanobj2 = null;
                }

                if (GameControl.QiangZhiJiaoHuanobj2 != null)
                {
                    // The board is rechecked, one second later through Invoke, only when
                    // logicIndex is 2.
                    if (PlayManagement.logicIndex==2)
                    {
                        Invoke("examineSquare", 1f);
                    }
                }
            }
        }
    }
}
