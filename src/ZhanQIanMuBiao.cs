/*
 * Builds the pre-battle goal panel. Start rebuilds the shared JiNengCao.dic table, which maps
 * piece sprite names to their target counts from RankData, and finds the score and collection
 * areas. It then shows either a score goal or, for a collection goal, one icon-with-count entry
 * per target, which Setdacheng adds to the shouji grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZhanQIanMuBiao : MonoBehaviour
{

    public GameObject targetZQ;
    private GameObject fenshu;
    private GameObject shouji;
    private UILabel targetWZ;

    // Use this for initialization
    void Start()
    {

        JiNengCao.dic = new Dictionary<string ,sbyte> ();
       
        
        // The dictionary was replaced just above, so it is empty and the fill always runs; the
        // keys double as sprite names in Setdacheng.
        if (JiNengCao.dic.Count <= 0)
        {
            JiNengCao.dic.Add("square1", RankData.jin2);
            JiNengCao.dic.Add("square2", RankData.mu2);
            JiNengCao.dic.Add("square3", RankData.shui2);
            JiNengCao.dic.Add("square4", RankData.huo2);
            JiNengCao.dic.Add("square5", RankData.tu2);
            JiNengCao.dic.Add("square6", RankData.shengMing2);
            JiNengCao.dic.Add("square7", RankData.kongJian2);
            // Logic index 3 uses the _216 variants of the seal and crystal keys, so those entries
            // show the _216 sprites.
            if ( PlayManagement.logicIndex == 3 )
            {
                JiNengCao.dic.Add("fengYin_216", RankData.fengYin2);

                JiNengCao.dic.Add("shuiJing_216", RankData.shuiJing2);
            }
            else
            {
                JiNengCao.dic.Add("fengYin", RankData.fengYin2);

                JiNengCao.dic.Add("shuiJing", RankData.shuiJing2);
            }
            JiNengCao.dic.Add("mofashi", RankData.moFaShi2);
        }

        fenshu = GameObject.Find("Panel_Zhanqianzhunbei/zhanqianzhunbei/RenWuMuBiao").transform.FindChild("fenshu").gameObject;
        shouji = GameObject.Find("Panel_Zhanqianzhunbei/zhanqianzhunbei/RenWuMuBiao").transform.FindChild("shouji").gameObject;
        targetWZ = GameObject.Find("Panel_Zhanqianzhunbei/zhanqianzhunbei/RenWuMuBiao").transform.FindChild("target_wenzi").gameObject.GetComponent<UILabel>();
        // fenShuOrShouJi is compared as a string: "1" is a score goal, "2" a collection goal, and
        // any other value changes nothing.
        ZhanQianMuBiao(RankData.fenShuOrShouJi.ToString());
      
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void ZhanQianMuBiao(string target)
    {
        
        if (target == "1")
        {
            fenshu.SetActive(true);

            shouji.SetActive(false);

            targetWZ.text = "分数:";


            fenshu.GetComponent<UILabel>().text =  RankData.fengShi1.ToString();
        }
        else if (target == "2")
        {
            shouji.SetActive(true);

            fenshu.SetActive(false);


            // A positive moFaShi makes mofashi the only goal shown; otherwise every entry with a
            // count above zero gets an icon.
            if ( RankData.moFaShi > 0 )
            {
                this.targetWZ.text = "收集:";

                Setdacheng(JiNengCao.dic["mofashi"].ToString(), "mofashi");
            }
            else
            {
                this.targetWZ.text = "消除:";


                foreach (KeyValuePair<string, sbyte> pair in JiNengCao.dic)
                {
                    if (pair.Value > 0)
                    {
                        Setdacheng(pair.Value.ToString(), pair.Key);
                    }
                }

               
            }

        }



    }


    /// <summary>
    /// 添加
    /// </summary>
    public void Setdacheng(string count, string spriteName)
    {
        GameObject obj1 = shouji;
        // Each call loads and instantiates the prefab and adds an empty holder under shouji; the
        // prefab's Label child is moved to the holder, so icon and count sit side by side as
        // siblings.
        GameObject obj2 = Instantiate(Resources.Load("UI_prefab1/ShouJiTS/jiesuanjiemian_Shibai")) as GameObject;
        GameObject obj3 = new GameObject();

        //挂载父物体
        obj3.transform.parent = obj1.transform;

        //修改T大小
        obj3.transform.localScale = Vector3.one;

        //修改T位置
        obj3.transform.localPosition = Vector3.one;

        obj2.transform.FindChild("Label").transform.parent = obj3.transform;

        obj2.transform.parent = obj3.transform;

        obj2.transform.localScale = new Vector3(1, 1, 1);

        obj2.GetComponent<UISprite>().width = 120;

        obj2.GetComponent<UISprite>().height = 120;

        obj2.transform.localPosition = Vector3.zero;
        //修改文本
        obj3.transform.FindChild("Label").localScale = Vector3.one;

        obj3.transform.FindChild("Label").GetComponent<UILabel>().pivot = UIWidget.Pivot.BottomLeft;

        obj3.transform.FindChild("Label").localPosition = new Vector3(-40, -40, 0);

        obj3.transform.FindChild("Label").GetComponent<UILabel>().text = count;

        

        // Label depth 50 above sprite depth 40 draws the count over the icon.
        obj3.transform.FindChild("Label").GetComponent<UILabel>().depth = 50;

        obj3.transform.FindChild("Label").GetComponent<UILabel>().fontSize = 50;

        // This position replaces the one set a few steps earlier, so (56, -40) is what takes
        // effect.
        obj3.transform.FindChild("Label").transform.localPosition = new Vector3(56f, -40, 0f);

        obj2.transform.GetComponent<UISprite>().spriteName = spriteName;

        obj2.transform.GetComponent<UISprite>().depth = 40;

        // The holder is already parented, so childCount includes it: the first holder under an
        // empty grid is named 01, the second 02.
        obj3.name = "0" + obj1.transform.childCount.ToString( );
        // The _216 crystal sprite gets a wider 139x120 box, and its count moves to x 60.
        if (obj2.GetComponent<UISprite>().spriteName == "shuiJing_216")
        {
            obj2.GetComponent<UISprite>().width = 139;
            obj2.GetComponent<UISprite>().height = 120;

         obj3.transform.FindChild("Label").transform.localPosition = new Vector3(60f, -40, 0f);
        }

			obj1.GetComponent<UIGrid> ().sorting = UIGrid.Sorting.Alphabetic;

         // Reposition lays the holders out in the grid, ordered alphabetically by their names.
         obj1.GetComponent<UIGrid>().Reposition();
    }
}
