/*
 * Holds one boss stage's data (gk, id, name, logo, jb, zs, score) on a list entry, fills it from
 * raw values or from another entry, and on click opens the Panel_Boss_new panel and hands itself
 * to that panel's guankajiangli component.
 */
using UnityEngine;

public class BossGK : MonoBehaviour 
{

    public int gk;
    public int id;
    public string name;
    public int logo;
    public int jb;
    public int zs;
    public int score;  //分数


    private UISprite touxiang;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetBossGK1(int gk1, int id1, string name1, int logo1, int jb1, int zs1,int score1)
    {
        gk = gk1;
        id = id1;
        name = name1;
        logo = logo1;
        jb = jb1;
        zs = zs1;
        score = score1;
    }

    /// <summary>
    /// Both setters overwrite all seven fields together; this one copies them from an existing
    /// entry.
    /// </summary>
    public void SetBossGK2(BossGK temp)
    {
        gk = temp.gk;
        id = temp.id;
        name = temp.name;
        logo = temp.logo;
        jb = temp.jb;
        zs = temp.zs;
        score = temp.score;
    }

    /// <summary>
    /// The panel is shown first, then filled; GetComponent returns this same component, so
    /// setMessage receives this entry's current values.
    /// </summary>
    void OnClick()
    {
        GameObject.Find("ZhuJieMian").transform.FindChild("Panel_Boss_new").GetComponent<SetAnimation>().SetTrue();
        BossGK temp = this.transform.GetComponent<BossGK>();
        temp.name = name;
        temp.jb = jb;
        temp.zs = zs;
        temp.score = score;
        GameObject.Find("ZhuJieMian").transform.FindChild("Panel_Boss_new").FindChild("boss").GetComponent<guankajiangli>().setMessage(temp);
    }


    private void settouxiang()
    {
        try
        {
            touxiang = this.transform.FindChild("Sprite").GetComponent<UISprite>();
            // The sprite is chosen by the logo number as text, e.g. logo 5 selects sprite "5".
            touxiang.spriteName = logo.ToString();
        }
        catch
        {
            touxiang = this.transform.FindChild("Sprite").GetComponent<UISprite>();
            touxiang.spriteName = logo.ToString();
        }
    }



}
