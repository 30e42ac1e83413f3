/*
 * Runs the skill-item popup on the result screen: it fills in an item's icon, texts and price, and
 * lets the player close the popup, buy the item with diamonds or use an owned one. The same
 * component sits on the panel and on its buttons; InItTiShi is called on the panel, while each
 * button's OnClick picks its action by its GameObject name and acts on its parent panel. Closing
 * or timing out can end the level through YouXIJieSuan when it is in recommend mode.
 */
using UnityEngine;
using LitJson;

public class FuFeiYinDao : MonoBehaviour {

    /// <summary>
    /// Child objects cached by InItTiShi on its first call and reused on later calls.
    /// </summary>
    private GameObject jnTuBiao;
    private GameObject jnShuLiang;
    private GameObject jnMingZi;
    private GameObject jnShuoMing;
    private GameObject gouMaiJiaGeLeiXing;
    private GameObject gouMaiJiaGe;
    private GameObject dqyoType;
    private GameObject yongyouShuLiang;
    private GameObject button;
    private GameObject shiyong;
    /// <summary>
    /// Shared by every instance because it is static; it blocks a second buy click for one second
    /// after a purchase request.
    /// </summary>
    public static bool isShuangji = false;
	// Use this for initialization
	void Start () {
        // Self-destructs after ten seconds; if the result screen is still in recommend mode, the
        // loss is then finalized. Only the panel's copy times out, or each button's would end the
        // level again.
        if (transform.parent.GetComponent<FuFeiYinDao>() == null)
            Invoke("RemoveOBJ", 10f);
        ResetSJ();
	}

    /// <summary>
    /// 删除场景物体
    /// </summary>
    private void RemoveOBJ()
    {
        // Destroy takes effect at the end of the frame, so the game-over check below still runs.
        Destroy(this.gameObject);
        if(GameObject.Find("JIESU") == null)
        {
            return;
        }
        // Only a recommend-mode result screen is finalized as a loss here; otherwise closing just
        // removes the popup.
        YouXIJieSuan jieSuan =  GameObject.Find("JIESU").GetComponent<YouXIJieSuan>();
        if(jieSuan.isTuiJian)
        {
            YouXIJieSuan.z = 0;
            jieSuan.SetGameOver(-1);
        }
    }
    // Update is called once per frame
    void Update () {
	
	}


    /// <summary>
    /// 重置双击
    /// </summary>
    void ResetSJ()
    {
        // Also called from Start, so a new popup never inherits a block left by an earlier one.
        isShuangji = false;

    }



    /// <summary>
    /// 关闭
    /// </summary>
    void XXX()
    {
        // Runs one second after the failure message, giving the message time to show before the
        // whole panel goes away.
        Destroy(this.gameObject.transform.parent.gameObject);
        if (GameObject.Find("JIESU") == null)
        {
            return;
        }
        YouXIJieSuan jieSuan = GameObject.Find("JIESU").GetComponent<YouXIJieSuan>();
        if (jieSuan.isTuiJian)
        {
            YouXIJieSuan.z = 0;
            jieSuan.SetGameOver(-1);
        }
    }


    /// <summary>
    /// Dispatches on the clicked object's name; at most one branch matches, since each button has
    /// its own name.
    /// </summary>
    void OnClick()
    {

        if (this.gameObject.name == "XXX")
        {
            // The player has no steps left and at most one second of time, so closing means the
            // level is lost: the panel is hidden now and removed by XXX after one second.
            if (RankData.buShu <= 0 && RankData.shiJian <= 1)
            {
                SetAnimator.setTalk(2, JieShuShuoMing.shiBaiNeiRong[0], 100f);
                Invoke("XXX",1f);
                UISprite[] sprites = this.gameObject.transform.parent.GetComponentsInChildren<UISprite>();
                foreach (UISprite SP in sprites)
                {
                    SP.enabled = false;
                }
                UILabel[] bq = this.gameObject.transform.parent.GetComponentsInChildren<UILabel>();
                foreach (UILabel la in bq)
                {
                    la.enabled = false;
                }
             
            }
            else
            {
                // Otherwise the player can still play, so only the popup is removed and the game
                // is not ended.
                YouXIJieSuan.z = 0;
                Destroy(this.gameObject.transform.parent.gameObject);
            }
        }
        if (this.gameObject.name == "Button")
        {
            if (isShuangji)
            {
                return;
            }
            // The guard is set before the purchase request, so repeated clicks within one second
            // send only one request.
            isShuangji = true;
            Invoke("ResetSJ", 1f);
            string jninde = this.gameObject.transform.parent.transform.FindChild("JN").gameObject.GetComponent<UISprite>().spriteName;
            // Sprite names carry the item number after "ji". For example, "ji4" becomes "4", which
            // matches a shop entry whose orderidID is "104", and BuyProps is then called with 104.
            jninde = jninde.Replace("ji", string.Empty);
            foreach (Shop shopTemp in User.shops)
            {
                if (int.Parse(shopTemp.orderidID) - 100 == int.Parse(jninde))
                {

                    if (User.diamond >= int.Parse(shopTemp.jiaGe))
                    {
                        GameObject.Find("Camera").GetComponent<GetDataInterface>().BuyProps(User.id, int.Parse(jninde) + 100, int.Parse(shopTemp.daoJuNumber));


                    }
                    else
                    {
                        Debug.Log("钻石不足 请充值");
                    }

                    // Stops at the first matching shop entry, even when the player lacks the
                    // diamonds.
                    break;
                }
            }
           
          
        }

        if (this.gameObject.name == "shiYong")
        {
            string jninde = this.gameObject.transform.parent.transform.FindChild("JN").gameObject.GetComponent<UISprite>().spriteName;
            jninde = jninde.Replace("ji", string.Empty);
            // The owned count is lowered here, before the skill's effect is applied.
            Props ps = User.propss[jninde] as Props;
            ps.number -= 1;
            // Item 4 adds steps; every other item adds time.
            if (jninde == "4")
            {
                GameObject.Find("CameraE").GetComponent<GameControl>().ZengJiaBuShu();
            }
            else
            {
                GameObject.Find("CameraE").GetComponent<GameControl>().ZengJiaShiJian();
            }

            YouXIJieSuan.IsSouPin = false;
            PlayManagement.coutdd = 2;
            // isTuiJian is cleared before JIESU is deactivated, because GameObject.Find does not
            // find inactive objects, so the lookup on the next line would fail once it is hidden.
            GameObject.Find("JIESU").GetComponent<YouXIJieSuan>().isTuiJian = false;
			GameObject.Find("JIESU").gameObject.SetActive(false);
            Destroy(this.gameObject.transform.parent.gameObject);
            // The skill bar is rebuilt so that it shows the lowered count.
            GameObject.Find("JiNengChao").GetComponent<JiNengCao>().InItJNC();
           
            Props pss = User.propss2[ps.type.ToString()] as Props;
            // With no entry yet, a new one starts at a count of "1".
            if (pss == null)
            {
                Props psss = new Props(jninde, "1");
                User.propss2.Add(jninde, psss);
            }
            else
            {
                pss.number += 1;
            }

            


        }
     




    }

    /// <summary>
    /// 初始化提示消息
    /// </summary>
    /// <param name="tuBiaoName"></param>
    /// <param name="jnsl"></param>
    /// <param name="jnName"></param>
    /// <param name="jnSM"></param>
    /// <param name="gmType"></param>
    /// <param name="gmJiaGe"></param>
    /// <param name="hbType"></param>
    /// <param name="yongyousl"></param>
    public void InItTiShi(string tuBiaoName,string jnsl , string jnName , string jnSM , string gmType , string gmJiaGe , string hbType , string yongyousl)
    {


        // A null jnTuBiao marks the first call; every child is then found by its path under this
        // panel.
        if (jnTuBiao == null)
        {
            jnTuBiao = this.gameObject.transform.FindChild("JN").gameObject;
            jnShuLiang = this.gameObject.transform.FindChild("JNShuLiang").gameObject;
            jnMingZi = this.gameObject.transform.FindChild("JNname").gameObject;
            jnShuoMing = this.gameObject.transform.FindChild("JNinfo").gameObject;
            gouMaiJiaGeLeiXing = this.gameObject.transform.FindChild("Button/Sprite").gameObject;
            gouMaiJiaGe = this.gameObject.transform.FindChild("Button/Label").gameObject;
            dqyoType = this.gameObject.transform.FindChild("myInfo/Sprite").gameObject;
            yongyouShuLiang = this.gameObject.transform.FindChild("myInfo/Label").gameObject;
            button = this.gameObject.transform.FindChild("Button").gameObject;
            shiyong = this.gameObject.transform.FindChild("shiYong").gameObject;
        }






        jnTuBiao.GetComponent<UISprite>().spriteName = tuBiaoName;
        jnShuLiang.GetComponent<UILabel>().text = jnsl;
        jnMingZi.GetComponent<UILabel>().text = jnName;
        jnShuoMing.GetComponent<UILabel>().text = jnSM;
        gouMaiJiaGeLeiXing.GetComponent<UISprite>().spriteName = gmType;
        gouMaiJiaGe.GetComponent<UILabel>().text = gmJiaGe;
        dqyoType.GetComponent<UISprite>().spriteName = hbType;
        yongyouShuLiang.GetComponent<UILabel>().text = yongyousl;



        string cece = tuBiaoName.Replace("ji", string.Empty);
        // The key comes from the icon name the same way as in OnClick, so "ji4" reads entry "4".
        Props pp = User.propss[cece] as Props;
         
        // If the player owns at least one of the item, the use button replaces the buy button;
        // with zero owned, only buy is shown.
        if (pp.number > 0)
        {
            button.gameObject.SetActive(false);
            shiyong.gameObject.SetActive(true);

        }
        else
        {
            shiyong.gameObject.SetActive(false);
            button.gameObject.SetActive(true);
        }

    }
}
