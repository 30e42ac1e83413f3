/*
 * Fills the skill-change list: Start makes one entry for each skill 1 to 11 under the scroll
 * view's Table. An entry is normal when the skill's wanfa array contains the mode code from
 * GetWanFa, and dimmed otherwise. Both builders share the counter i_jineng for names, and the
 * table sorts alphabetically, so zero-padded names keep numeric order. Dimmed entries get 50 added
 * to their names, which sorts them after every normal one, and they also lose their collider and
 * gain a dark overlay.
 */
using UnityEngine;

public class GenghuanJineng : MonoBehaviour {
    GameObject table_jineng;
    int i_jineng = 1;
    public GameObject obj_jineng;

	void Start () {

        table_jineng = gameObject.transform.FindChild("Scroll View").FindChild("Root").FindChild("Table").gameObject;
        // i = 0 is skipped, so only skill keys "1" to "11" are read.
        for (int i = 0; i < 12; i++)
        {
            if (i > 0)
            {
                Props prop = User.propss[i.ToString()] as Props;
                bool isNomal = false;
                for (int j = 0; j < prop.wanfa.Length;j++)
                {
                    if(GetWanFa() == prop.wanfa[j])
                    {
                        isNomal = true;
                        break;
                    }
                }
                if (isNomal)
                {
                    Changejineng("ji" + i);
                }
                else
                {
                    ChangejinengRGB("ji" + i);
                }
            }
        }
        GenghuanJineng2.SetJn1();
	}
    /// <summary>
    /// The order of checks matters: fenShuOrShouJi 2 with buShuOrShiJian 2 gives 1 before the
    /// buShuOrShiJian 2 test can give 2. fenShuOrShouJi 1 with buShuOrShiJian 2 gives 2. Any
    /// buShuOrShiJian other than 1 or 2 gives 0.
    /// </summary>
    int GetWanFa()
    {
        if(RankData.fenShuOrShouJi == 2 && RankData.buShuOrShiJian == 2)
        {
            return 1;
        }
        if (RankData.buShuOrShiJian == 2)
        {
            return 2;
        }
        if(RankData.fenShuOrShouJi == 2 && RankData.buShuOrShiJian == 1)
        {
            return 3;
        }
        if (RankData.buShuOrShiJian == 1)
        {
            return 4;
        }
        return 0;
    }
	void Update () {
	
	}
	public void Changejineng(string spritename)
	{
		GameObject obj = Instantiate(obj_jineng) as GameObject;
		if (i_jineng <= 9)
		{
			// Padding turns 3 into "03", so it sorts before "10".
			obj.name = "0" + i_jineng.ToString();
		}
		else
		{
			obj.name = (i_jineng).ToString();
		}
		i_jineng ++;
		obj.transform.parent = table_jineng.transform;
		obj.transform.localScale = Vector3.one;
		// Starts far below the view; UITable.Reposition then lays out the children.
		obj.transform.localPosition = new Vector3 (0,- 50000,0);
		obj.transform.FindChild ("jineng").GetComponent<UISprite> ().spriteName = spritename;

		table_jineng.GetComponent<UITable>().sorting = UITable.Sorting.Alphabetic;
		table_jineng.GetComponent<UITable> ().Reposition();
	}
    /// <summary>
    /// 快去开启技能潮吧
    /// </summary>
    public void ChangejinengRGB(string spritename)
    {
        GameObject obj = Instantiate(obj_jineng) as GameObject;
        if (i_jineng <= 9)
        {
            obj.name = "0" + i_jineng.ToString();
        }
        else
        {
            obj.name = (i_jineng).ToString();
        }
        // A counter of 4 gives "04", then 54; normal names never exceed "11", so every dimmed name
        // sorts after them.
        obj.name = (int.Parse(obj.name) + 50).ToString();
        i_jineng++;
        obj.transform.parent = table_jineng.transform;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = new Vector3(0, -50000, 0);
        UISprite s = obj.transform.FindChild("jineng").GetComponent<UISprite>();
        s.spriteName = spritename;

        table_jineng.GetComponent<UITable>().sorting = UITable.Sorting.Alphabetic;
        table_jineng.GetComponent<UITable>().Reposition();
        // Without a collider the dimmed entry receives no click or press.
        obj.GetComponent<BoxCollider>().enabled = false;
        GameObject go = new GameObject();
        go.AddComponent("UISprite");
        go.transform.parent = obj.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<UISprite>().atlas = obj.GetComponent<UISprite>().atlas;
        go.GetComponent<UISprite>().spriteName = "andi";
        // The overlay takes the entry's atlas and size, at depth 14, over the entry faded to alpha
        // 0.6.
        go.GetComponent<UISprite>().depth = 14;
        go.GetComponent<UISprite>().width = obj.GetComponent<UISprite>().width;
        go.GetComponent<UISprite>().height = obj.GetComponent<UISprite>().height;
        obj.GetComponent<UISprite>().alpha = 0.6f;
    }
}
