/*
 * Adds point icons to the grid found under "zhanlingjudian". Each call instantiates the prefab,
 * names it from a running counter, turns on its "judian" child with the given sprite, and lays the
 * grid out again with vertical sorting.
 */
using UnityEngine;

public class Zhanlingjudian : MonoBehaviour {
    public GameObject obj_zhanlingjudian;          //带出Prefab
    private GameObject gd;          //用于的到Grid的GameObject
    private int i=0;
	// Use this for initialization
	void Start () {
        
        gd = GameObject.Find("zhanlingjudian").transform.FindChild("Scroll View").FindChild("Grid").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ChangeZhanlingjudian(string spritename)
    {
        //复制Prefab
        GameObject go = Instantiate(obj_zhanlingjudian) as GameObject;
        // Names come from the counter i, so the first icon is "0", the second "1", and so on.
        go.name = i.ToString();
        i++;
        //重设GameObject的父物体
        go.transform.parent = gd.transform;
        //重设GameObject的缩放
        go.transform.localScale = new Vector3(1, 1, 1);
        //重设GameObject的位置
		go.transform.localPosition = new Vector3(0,-50000,0);
		go.transform.FindChild("judian").gameObject.SetActive(true);
		//设置法阵 的icon
		go.transform.FindChild("judian").GetComponent<UISprite>().spriteName = spritename;
		//改变Table的排序方式（按照你给的名称排序）
        gd.GetComponent<UIGrid>().sorting = UIGrid.Sorting.Vertical;
        //改变Table大小实现表格的完美对齐
        gd.GetComponent<UIGrid>().Reposition();
    }
}
