/*
 * Repositions this object's NGUI grid, or its table if there is no grid, once on the first Update
 * after Start. state is 1 for a grid, 2 for a table and 3 once done; it stays 0 when neither
 * exists, and then nothing happens.
 */
using UnityEngine;

public class GridAndTableUpdate : MonoBehaviour {
    int state;
    void Start() {
        UIGrid grid = gameObject.GetComponent<UIGrid>();
        if (grid != null)
        {
            state = 1;
        }
        else
        {
            UITable table = gameObject.GetComponent<UITable>();
            if (table != null)
            {
                state = 2;
            }
        }
    }


    void Update() {
        if (state == 1)
        {
            gameObject.GetComponent<UIGrid>().Reposition();
            state = 3;
        }
        if (state == 2)
        {
            gameObject.GetComponent<UITable>().Reposition();
            state = 3;
        }
    }
}
