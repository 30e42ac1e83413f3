using UnityEngine;

/// <summary>
/// Repositions the grid or table once, on the first frame after Start, so children created during
/// Start are laid out.
/// </summary>
public class GridAndTableUpdate : MonoBehaviour {
    int i;
    void Start() {
        UIGrid grid = gameObject.GetComponent<UIGrid>();
        if (grid != null)
        {
            i = 1;
        }
        else
        {
            UITable table = gameObject.GetComponent<UITable>();
            if (table != null)
            {
                i = 2;
            }
        }
    }


    void Update() {
        // State 1 means grid, 2 means table, 3 means done; with neither component the state stays
        // 0 and nothing runs.
        if (i == 1)
        {
            gameObject.GetComponent<UIGrid>().Reposition();
            i = 3;
        }
        if (i == 2)
        {
            gameObject.GetComponent<UITable>().Reposition();
            i = 3;
        }
    }
}
