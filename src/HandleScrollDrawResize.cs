/*
 * Rescales this panel's transform from the scales of two targets, once in Start and once more on
 * the first Update, since bCanActive starts true. x is kept, y becomes the width-to-height product
 * ratio and z the width product. If bCanUseMoveType is set and the type is vertical, the first
 * child's grid cell height is also rescaled, on the first run only.
 */
using UnityEngine;

public class HandleScrollDrawResize : MonoBehaviour {

    public enum MoveType
    {
        horizontal,
        vertical
    }

    public Transform target;
    public Transform target2;
    public bool bCanActive;
    public MoveType mt;
    public bool bCanUseMoveType;
    UIPanel panel;

	// Use this for initialization
	void Start () 
    {
        bCanActive = true;
        panel = GetComponent<UIPanel>();
        HandleResize();
	}
	
	// Update is called once per frame
	void Update () 
    {
	    if(bCanActive)
        {
            bCanActive = false;
            HandleResize();
        }
	}
    void HandleResize()
    {

        if (target == null)
        {
            return;
        }
        Vector3 vgrid_canvaScale = target.localScale;
        Vector3 oldgridscale = transform.localScale;

        // If either target is missing, nothing changes.
        if (target2 == null)
        {
            return;
        }
        Vector3 vgrid_tableCanvasScale = target2.localScale;

        float widthScale = vgrid_canvaScale.x * vgrid_tableCanvasScale.x;
        float heightScale = vgrid_canvaScale.y * vgrid_tableCanvasScale.y;

        float basicWidth = 1;

        // Targets (2,1,1) and (1,0.5,1) give widthScale 2 and heightScale 0.5, so y becomes 4 and
        // z 2; basicWidth 1 leaves them unchanged.
        transform.localScale = new Vector3(
                        oldgridscale.x,
                        widthScale / heightScale,
                        widthScale) / basicWidth;


        if (bCanUseMoveType)
        {
            // Clearing the flag keeps the cell height from being rescaled again when Update calls
            // this a second time.
            bCanUseMoveType = false;
            // 滑动方向刚体大小适配
            if (mt == MoveType.vertical)
            {
                // 当前滑动方向垂直 滑动画板的表格高度 适配
                UIGrid grids = transform.GetChild(0).GetComponent<UIGrid>();
                // Uses the scale from before the change: cellHeight 100 with an old scale of (1,2)
                // becomes 50.
                int cellHeigh = Mathf.RoundToInt(grids.cellHeight / oldgridscale.y * oldgridscale.x);
                grids.cellHeight = cellHeigh;
                grids.Reposition();
            }
        }
    }
}
