/*
 * Builds the reward detail list. Start finds the grid, makes sure SetV.net is set, and adds one
 * row per entry in User.accumulations. Each row shows the level, a diamond sprite, diamondHours
 * and countTime1 as hours and minutes; Start then calls GetAccumulation. Update rewrites the
 * claimable label from AccumulationPoint.diamondWard every frame, so later changes to that static
 * value show without any further call.
 */
using UnityEngine;

public class jianglixiangqing : MonoBehaviour {
	public GameObject obj;          //带出Prefab
    private GameObject gd;          //用于的到Grid的GameObject
    private int i=0;
	/// <summary>
	/// Indexed by mapNumber − 1, so map 3 shows 36. mapNumber has to be between 1 and 18, or the
	/// lookup throws.
	/// </summary>
	private int[] rank = {12,24,36,48,60,66,78,90,102,114,126,132,144,156,168,180,192,198};
	private bool sss = true;
	void Start () {
		gd = GameObject.Find("zhanling_Scroll view_Use").transform.FindChild("Scroll View").FindChild("Grid").gameObject;
        
		// SetV.Start may not have run yet, so this fills the shared interface the same way it
		// does.
		if(SetV.net == null)
		{
            SetV.net = GameObject.Find("Camera").GetComponent<GetDataInterface>();
		}

        for (int j = 0; j < User.accumulations.Count; j++)
        {
			AccumulationPoint a = User.accumulations[j];

			Changejianglixiangqing(rank[a.mapNumber-1].ToString(), "zhuanshi", a.diamondHours.ToString(), GetHHMM(a.countTime1));
        }
        // Asked after the rows are built from the list fetched on entering the screen: the reply
        // refills User.accumulations on the network thread, and only refreshes the total here.
        SetV.net.GetAccumulation(User.id);
		SetKelingqujiangli(string.Empty,AccumulationPoint.diamondWard.ToString());
	}

	// 转成时分
	string GetHHMM(int time) {
		int hour = time / 3600000;
		// time is in milliseconds: 3,900,000 gives hour 1 and minute 5, returned as "1:5".
		int minute = (time - (hour * 3600000)) / 60000;
		return hour.ToString () + ":" + minute.ToString ();
	}
	void Update () {
		SetKelingqujiangli(string.Empty,AccumulationPoint.diamondWard.ToString());
	}

    public void Changejianglixiangqing(string level, string spritename, string amount, string time)
    {
        //复制Prefab
        GameObject go = Instantiate(obj) as GameObject;
        //对GameObject中UILabel赋值
        go.name = i.ToString();
        // Rows are named by the counter i in the order they are added.
        i++;
        //重设GameObject的父物体
        go.transform.parent = gd.transform;
        //重设GameObject的缩放
        go.transform.localScale = new Vector3(1, 1, 1);
        //重设GameObject的位置
		go.transform.localPosition = new Vector3(0,-50000,0);
		go.transform.FindChild("weizi").GetComponent<UILabel>().text = level;
		go.transform.FindChild("jianglileixing").GetComponent<UISprite>().spriteName = spritename;
		go.transform.FindChild("jianglijine").GetComponent<UILabel>().text = amount;
		go.transform.FindChild("zhanjushijian").GetComponent<UILabel>().text = time;
		//改变Table的排序方式（按照你给的名称排序）
        gd.GetComponent<UIGrid>().sorting = UIGrid.Sorting.Vertical;
        //改变Table大小实现表格的完美对齐
        gd.GetComponent<UIGrid>().Reposition();
    }

	public void SetKelingqujiangli(string spriteName, string amount) {
		// Both parameters are ignored for the sprite, which is always "ji31"; only amount is shown.
		GameObject.Find ("RenWuXinXI").transform.FindChild ("Panel_jianglixiangqing_new").FindChild("jianglixiangqing").FindChild("kelingqujiangli_sprite").GetComponent<UISprite>().spriteName = "ji31";
		GameObject.Find ("RenWuXinXI").transform.FindChild ("Panel_jianglixiangqing_new").FindChild("jianglixiangqing").FindChild("kelingqujiangli_lable").GetComponent<UILabel>().text = amount;
	}
}
