/*
 * Sets up the level's goal panel from RankData when a level starts. checkRankXX picks the step or
 * time caption, then either shows one score target or calls ShouJi. ShouJi builds one icon per
 * collection target through AddMuBiao and lays the icons out in a row. The static fields are
 * scratch slots for the latest template and clones, and MuBiaoList holds the icons of the latest
 * build so ShouJi can position them.
 */
using UnityEngine;
using System.Collections.Generic;
public class CheckWanFa : MonoBehaviour {

    // Use this for initialization

    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
    /// <summary>
    /// Scratch slot for the template being cloned; each clone step overwrites it.
    /// </summary>
    static Object gameObj;
    static GameObject fenshu, MuBiao, MuBiaoNumber;
    /// <summary>
    /// Icons created by the latest ShouJi call, in the order they were added; ShouJi clears it
    /// first, and only ShouJi calls AddMuBiao.
    /// </summary>
    public static List<GameObject> MuBiaoList = new List<GameObject>();
    /// <summary>
    /// Copies RankData.wanfa into PlayManagement.logicIndex before anything else, because AddMuBiao
    /// reads logicIndex to choose sprite names.
    /// </summary>
    public static void checkRankXX(int rank) {
        PlayManagement.logicIndex = RankData.wanfa;
        // A value of 1 selects step mode and any other value selects time mode; the counter for
        // the chosen mode is reset to zero.
        if (RankData.buShuOrShiJian == 1) {
            GameObject.Find("BuShu/bushu").GetComponent<UILabel>().text = "步数:";
            RankData.SetBuShu(0);
        } else {
            GameObject.Find("BuShu/bushu").GetComponent<UILabel>().text = "时间:";
            RankData.SetShiJian(0);
        }
        // Score mode clones the existing BuShu/number label as a template, so that label must
        // exist in the scene when this runs.
        if (RankData.fenShuOrShouJi == 1) {
            gameObj = GameObject.Find("BuShu/number");
            fenshu = Instantiate(gameObj) as GameObject;
            fenshu.transform.parent = GameObject.Find("MuBiao").transform.FindChild("ban");
            fenshu.GetComponent<UILabel>().text = RankData.fengShi1.ToString();
            fenshu.name = "fenshu";
            // This position and scale are replaced a few lines below; the label ends up centred at
            // (0, -5), at scale one, with font size 45.
            fenshu.transform.localPosition = new Vector3(-130, 0, 0);
            fenshu.transform.localScale = Vector3.one * 2;

            fenshu.GetComponent<UILabel>().pivot = UIWidget.Pivot.Center;
            fenshu.transform.localPosition = new Vector3(0, -5, 0);
            fenshu.transform.localScale = Vector3.one;
            fenshu.GetComponent<UILabel>().fontSize = 45;
            fenshu.GetComponent<UILabel>().spacingX = 5;
        } else {
            ShouJi();
        }

    }
    /// <summary>
    /// Adds an icon for each target whose count is above zero, in the fixed order below, and that
    /// order is also the left-to-right order. For example, jin 5 and huo 3 give jin at -60 and huo
    /// at 60.
    /// </summary>
    private static void ShouJi() {
        MuBiaoList.Clear();
        if (RankData.jin > 0) {
            AddMuBiao("jin", "square1", RankData.jin.ToString());
        }
        if (RankData.mu > 0) {
            AddMuBiao("mu", "square2", RankData.mu.ToString());
        }
        if (RankData.shui > 0) {
             AddMuBiao("shui", "square3", RankData.shui.ToString());
        }
        if (RankData.huo > 0) {
             AddMuBiao("huo", "square4", RankData.huo.ToString());
        }
        if (RankData.tu > 0) {

             AddMuBiao("tu", "square5", RankData.tu.ToString());
        }
        if (RankData.shengMing > 0) {

             AddMuBiao("shengMing", "square6", RankData.shengMing.ToString());
        }
        if (RankData.kongJian > 0) {

             AddMuBiao("kongJian", "square7", RankData.kongJian.ToString());
        }


        if (RankData.moFaShi > 0) {
             AddMuBiao("mofashi", "mofashi", RankData.moFaShi.ToString());
           
        }
        if (RankData.fengYin > 0) {
             AddMuBiao("fengYin", "fengYin", RankData.fengYin.ToString());
            
        }
        if (RankData.shuiJing > 0) {
             AddMuBiao("shuiJing", "shuiJing", RankData.shuiJing.ToString());
           
        }
        
        // Icons sit 120 apart and are centred on zero. Only counts of 2, 3 and 4 are placed here;
        // a single icon, or five or more, keep the zero position that AddMuBiao gave them.
        if (MuBiaoList.Count == 2) {
            MuBiaoList[0].transform.localPosition = new Vector3(-60, 0, 0);
            MuBiaoList[1].transform.localPosition = new Vector3(60, 0, 0);

        }
        if (MuBiaoList.Count == 3) {
            MuBiaoList[0].transform.localPosition = new Vector3(-120, 0, 0);
            MuBiaoList[1].transform.localPosition = new Vector3(0, 0, 0);
            MuBiaoList[2].transform.localPosition = new Vector3(120, 0, 0);

        }
        if (MuBiaoList.Count == 4) {
            MuBiaoList[0].transform.localPosition = new Vector3(-180, 0, 0);
            MuBiaoList[1].transform.localPosition = new Vector3(-60, 0, 0);
            MuBiaoList[2].transform.localPosition = new Vector3(60, 0, 0);
            MuBiaoList[3].transform.localPosition = new Vector3(180, 0, 0);

        }
    }
    /// <summary>
    /// Builds one target icon from the Squares/square prefab, plus a copy of the BuShu/number label
    /// that shows the count.
    /// </summary>
    private static void AddMuBiao(string MuBiaoName, string textrueName, string number) {

        gameObj = Resources.Load("Squares/square");
        MuBiao = Instantiate(gameObj) as GameObject;
        // Switches off PlaySquare and UIAdjust on the clone so it is display only and does not act
        // as a board tile.
        MuBiao.GetComponent<PlaySquare>().enabled = false;
        MuBiao.GetComponent<UIAdjust>().enabled = false;
        // Resets the container's scale to one before parenting, so the icon and label sizes set
        // below are not scaled by it.
        GameObject.Find("MuBiao/MuBiaoNeiRong").transform.localScale = Vector3.one;
        MuBiao.transform.parent = GameObject.Find("MuBiao/MuBiaoNeiRong").transform;
        MuBiao.transform.localScale = Vector3.one;
        MuBiao.GetComponent<UISprite>().width = 50;
        MuBiao.GetComponent<UISprite>().height = 50;
        MuBiao.name = MuBiaoName;
        MuBiao.transform.localPosition = Vector3.zero;
        // In logic mode 3 the fengYin and shuiJing icons use sprites with the _216 suffix; for
        // example, fengYin becomes fengYin_216.
        if (PlayManagement.logicIndex == 3) {
            if (textrueName == "fengYin" || textrueName == "shuiJing") {
                textrueName += "_216";
            }
        }
        MuBiao.GetComponent<UISprite>().spriteName = textrueName;
        MuBiaoList.Add(MuBiao);
        MuBiao.transform.localScale = Vector3.one;
        gameObj = GameObject.Find("BuShu/number");
        MuBiaoNumber = Instantiate(gameObj) as GameObject;
        MuBiaoNumber.transform.parent = MuBiao.transform;
        MuBiaoNumber.GetComponent<UILabel>().text = number;
        // This depth is overwritten below; the icon and the label both end at depth -10.
        MuBiaoNumber.GetComponent<UILabel>().depth = 20;
        MuBiaoNumber.transform.localScale = Vector3.one;
        MuBiaoNumber.GetComponent<UILabel>().fontSize = 40;

        // The count label is left-aligned, starting at (25, -10) relative to the icon.
        MuBiaoNumber.GetComponent<UILabel>().pivot = UIWidget.Pivot.Left;
        MuBiaoNumber.transform.localPosition = new Vector3(25, -10, 0);
        MuBiaoNumber.GetComponent<UILabel>().spacingX = 0;
        MuBiaoNumber.GetComponent<UILabel>().spacingY = 0;
        MuBiao.GetComponent<UISprite>().depth = -10;
        MuBiaoNumber.GetComponent<UILabel>().depth = -10;
        GetDataInterface.ClearUnusedResource();
    }
}
