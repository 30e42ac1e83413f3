/*
 * Drives a player info screen. Start caches labels and grids by scene path and fills the name,
 * coin and diamond texts from User. It adds one skill cell per prop of type 11 or lower and one
 * icon per accumulation point, and greys out the month card when User.isMonthlyUser is 0. Update
 * turns a short press into a raycast pick that opens either the point reward panel, filled from
 * User.accumulations, or the skill panel. It toggles or swaps the skill panel through SetAnimation
 * and SkillTip, and uses a delayed Delay call for swaps. SetV keeps a static portrait sprite and a
 * GetDataInterface, and sends a portrait change when a layer 9 sprite is released on.
 */
using UnityEngine;
using System.Collections;

public class RenWuXinXi : MonoBehaviour {

	// 跳转界面和月卡领取谈判窗用的
	private static int numlayer;
	private GameObject JudianShuoMing;
	private GameObject JjiNengShuoMing;
	private UILabel mingzi;
	private UILabel chengwei;
	private UILabel jinbi;
	private UILabel zhuanshi;
	public GameObject obj_zhanlingjudian;          //带出Prefab
    private GameObject gd_zhanlingjudian;          //用于的到Grid的GameObject
    private int i_zhanlingjudian=0;

    public GameObject obj_jineng;                  //带出技能
    private GameObject table_jineng;               //得到Table的GameObject
    /// <summary>
    /// Counts the skill cells that Changejineng adds; their order comes from the cell names, not
    /// from this count.
    /// </summary>
    private int i_jineng;

    private Transform zhanlingjudian;
    /// <summary>
    /// The press and release screen positions. A release counts as a click only when the two are at
    /// most 30 pixels apart, so drags are not taken as picks.
    /// </summary>
    private Vector3 vs;
    private Vector3 ve;

	// 金币有变化的时候调用声音
	private string lastNum;
	
	// 这两个string用的是延迟用得 就是 界面出现成功后再出现说明界面 
	private string indexDelay;
	private string clicknameDelay;
	void Start () {
        
        zhanlingjudian=GameObject.Find("zhanlingjudian").transform.FindChild("Scroll View");

        
        SetYueKa();

        // 换头像
        SetV.SetTouXiang(User.PortraitNumber.ToString());
		mingzi= GameObject.Find("Touxiang_Use").transform.FindChild("mingzi").GetComponent<UILabel>();
		jinbi = GameObject.Find("0jinbidi_lable_Use").transform.FindChild("jinbi").GetComponent<UILabel>();
		zhuanshi = GameObject.Find("zhuanshi_lable_Use").transform.Find("zhuanshi").GetComponent<UILabel>();
		 
        //站棱锥得
        gd_zhanlingjudian = GameObject.Find("zhanlingjudian").transform.FindChild("Scroll View").FindChild("Grid").gameObject;
        //技能
        table_jineng = GameObject.Find("jineng_ScrollView _use").transform.FindChild("Scroll View").FindChild("root").FindChild("Table").gameObject;


        JudianShuoMing = GameObject.Find("RenWuXinXI").transform.FindChild("Panel_judianjiangli_new").gameObject;
        JjiNengShuoMing = GameObject.Find("RenWuXinXI").transform.FindChild("Panel_jinegshuoming_new").gameObject;

        Changemingzi(User.gameName);
        Changejinbi(User.money.ToString());
        Changezhuanshi(User.diamond.ToString());
		
		 

		// Walks the User.propss entries; only props with type 11 or lower become skill cells,
		// named after their type.
		System.Collections.IDictionaryEnumerator enumerator = User.propss.GetEnumerator();
        while (enumerator.MoveNext())
        {
			Props p = enumerator.Value as Props;
			if (p.type <= 11) {
				 
				Changejineng(p.type.ToString(),p.number.ToString());
             
			}
        }

        foreach (AccumulationPoint a in User.accumulations)
        {
            ChangeZhanlingjudian(a.mapNumber.ToString());
        }

        // 无名
        if (User.gameName == null || User.gameName == string.Empty)
        {
            GameObject.Find("Touxiang_Use").transform.FindChild("TouXIang_NoName").gameObject.SetActive(true);
            GameObject.Find("Touxiang_Use").transform.FindChild("mingziBanckGround").gameObject.SetActive(false);
            GameObject.Find("Touxiang_Use").GetComponent<UISprite>().enabled = false;
        }

		// 记录最新金币的数值
		lastNum = jinbi.text;

	}

	// Update is called once per frame
	void Update () {


        if (Input.GetMouseButtonDown(0))
        {
            vs = Input.mousePosition;
        }
        if (Input.GetMouseButtonUp(0))
        {
            ve = Input.mousePosition;
            // Example: a press at (100,200) and a release at (120,220) are about 28.3 apart, so
            // this counts as a click and is raycast from the release position.
            if (Vector3.Distance(vs, ve) <= 30)
            {
                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if(Physics.Raycast(ray, out hit))
                {

                    // 选择层级
					GameObject obj = hit.collider.gameObject;
					// The layer is chosen from the name of the hit object's parent, not the object
					// itself.
					if (obj.transform.parent.name == "lingquxiangqing_Button") {
						numlayer = 1;    // 领取详情
					} else if(obj.transform.parent.name == "genghuantouxiang_Button"){
						numlayer = 0;    // 头像
					} else if(obj.transform.parent.name == "Table") {
						numlayer = 2;    // 技能
					} else {
						numlayer = -1;
					}
		
					// 如果被遮挡就返回
					RaycastHit [] allHit = Physics.RaycastAll(ray);
					for (int i = 0; i < allHit.Length; i ++) {
						if(allHit[i].collider.gameObject.name == "jiaceng" && numlayer != 2) 
						{
							return;
						}
					}

                    // 展棱说明
                    try
                    {
						// The reward detail treats the hit's name as a map number and swaps it for
						// that point's index in User.accumulations. If the name is not a number,
						// int.Parse throws and the empty catch moves on to the skill checks.
						int accu;
						int whitchAccu = int.Parse(obj.name);
						for (int i = 0; i < User.accumulations.Count; i ++) {
							AccumulationPoint a = User.accumulations[i] as AccumulationPoint;
							if (a.mapNumber == (whitchAccu)) {
								whitchAccu = i;
								break;
							}
						}
						accu = whitchAccu;

                        // 砖石个数
						JudianShuoMing.GetComponent<SetAnimation>().SetTrue();
                        JudianShuoMing.transform.FindChild("judianjiangli").transform.FindChild("judianjiangli_huode").GetComponent<UILabel>().text = User.accumulations[accu].diamondHours.ToString();
                        // 时间
						int hour = User.accumulations[accu].countTime2 / 3600000;
						int minute = (User.accumulations[accu].countTime2 - (hour * 3600000)) / 60000;
		
						string time = hour.ToString() + ":" + minute.ToString();
                        JudianShuoMing.transform.FindChild("judianjiangli").transform.FindChild("judianjiangli_shijian").GetComponent<UILabel>().text = time;
                    }
                    catch (System.Exception)
                    {
						
                    }

					// 单纯点中蒙块
					if (obj.name == "jiaceng") {
						return;
					}

					// 技能的说明
                    string st = obj.name.Substring(0, 2);
                    if (st == "ji")
                    {
						// 销毁教学画面
						JiaoXue j = FindObjectOfType(typeof(JiaoXue)) as JiaoXue;
						if(j != null)
						{
							j.DeleteJieMianJiaoXue();
						}


                        string objname = JjiNengShuoMing.GetComponent<SetAnimation>().clickObjName;
                        // 当说明界面正在显示,并且收到的点击和上次是一样的
                        if (JjiNengShuoMing.gameObject.activeSelf && (objname == obj.name))
                        {
                            JjiNengShuoMing.GetComponent<SetAnimation>().Setfalse();
                            JjiNengShuoMing.GetComponent<SetAnimation>().clickObjName = string.Empty;
                        } 
						else if (!JjiNengShuoMing.gameObject.activeSelf || (objname == string.Empty))
                        {
                            // Characters 2–3 give the type, so "ji07" becomes 7 and the prop is
                            // looked up under the key "7".
                            int index = int.Parse(obj.name.Substring(2, 2));
                            Props props = User.propss[index.ToString()] as Props;

                            JjiNengShuoMing.GetComponent<SetAnimation>().SetTrue();
							
                            JiNengShuoMing jj = JjiNengShuoMing.transform.FindChild("jineng_TIpAll_Use").GetComponent<JiNengShuoMing>();
                            jj.InIt();
                            jj.Changejinenghsuoming(props.name, "获得", props.shuoMing, string.Empty, "ji" + props.type);
                            // SkillTip.rayObj has to be set before SkillShow, which places the tip
                            // at that object.
                            SkillTip.rayObj = hit.collider.gameObject;
                            JjiNengShuoMing.GetComponent<SkillTip>().SkillShow();
                            JjiNengShuoMing.GetComponent<SetAnimation>().clickObjName = obj.name;
                        } else if (JjiNengShuoMing.gameObject.activeSelf && (objname != obj.name)) {
							indexDelay = obj.name.Substring(2,2);
							// Parsing and reprinting drops the leading zero, so Delay looks up
							// "7", not "07".
							indexDelay = int.Parse(indexDelay).ToString();
							clicknameDelay = obj.name;
							JjiNengShuoMing.GetComponent<SetAnimation>().Setfalse();
							SkillTip.rayObj = hit.collider.gameObject;
							Invoke("Delay", 0.3f);
						}
                    }

                }
            }
        }

		jinbiChange();                      // 金币变化时调用声音	
	
	}

	// 金币变化调用声音
	private void jinbiChange() {
		// This compares label text, so any change to the label plays sound 18 once and becomes the
		// new baseline.
		if (jinbi.text != lastNum) {
			PlaySoundEffect.PlaySoundAction(18, false, 1f);
			lastNum = jinbi.text;
		}
	}

	// 上面技能点中，界面出现后再开的说明界面延迟
	private void Delay() {
		// Runs from Invoke and reads the indexDelay and clicknameDelay saved by the last swap
		// click; it repeats the open branch of Update.
		Props props = User.propss[indexDelay] as Props;
		
		JjiNengShuoMing.GetComponent<SetAnimation>().SetTrue();

		JiNengShuoMing jj = JjiNengShuoMing.transform.FindChild("jineng_TIpAll_Use").GetComponent<JiNengShuoMing>();
		jj.InIt();
		jj.Changejinenghsuoming(props.name, "获得", props.shuoMing, string.Empty, "ji" + props.type);
		JjiNengShuoMing.GetComponent<SkillTip>().SkillShow();
		JjiNengShuoMing.GetComponent<SetAnimation>().clickObjName = clicknameDelay;
	}

    public void Changemingzi(string mz)
    {
        mingzi.text = mz;
    }


    public void Changechengwei(string cw)
    {
    }


    public void Changejinbi(string num)
    {   
        jinbi.text = num;

    }

    public void Changezhuanshi(string num)
    {
        zhuanshi.text = num;
    }

    public void ChangeZhanlingjudian(string spritename)
    {
        //复制Prefab
        GameObject go = Instantiate(obj_zhanlingjudian) as GameObject;
      
		// Pads map numbers 9 or lower with a zero, so alphabetic sorting keeps numeric order.
		if(int.Parse(spritename) <= 9)
		{
			go.name =  "0" + spritename;
		}
		else
		{
			go.name =  spritename;
		}
		
        //重设GameObject的父物体
        go.transform.parent = gd_zhanlingjudian.transform;
        //重设GameObject的缩放
        go.transform.localScale = new Vector3(1, 1, 1);
        //重设GameObject的位置
		go.transform.localPosition = new Vector3(50000,-50000,0);
		go.transform.FindChild("judian").gameObject.SetActive(true);
		//设置法阵 的icon
		go.transform.FindChild("judian").GetComponent<UISprite> ().spriteName = spritename;
		//改变Table的排序方式（按照你给的名称排序）
		gd_zhanlingjudian.GetComponent<UIGrid>().sorting = UIGrid.Sorting.Alphabetic;
		//改变Table大小实现表格的完美对齐
		gd_zhanlingjudian.GetComponent<UIGrid>().Reposition();

    }

    public void Changejineng(string spritename, string count)
    {
        //复制Prefab
        GameObject go = Instantiate(obj_jineng) as GameObject;

		int numQian = int.Parse (spritename);
		// Type 7 becomes "ji07" and type 11 "ji11", so alphabetic table order follows type order
		// up to 99. The sprite name stays unpadded ("ji7").
		if(numQian <= 9)
		{
			go.name =  "ji0" + spritename;
		}
		else
		{
			go.name =  "ji" + spritename;
		}

        i_jineng++;

        //重设GameObject的父物体
        go.transform.parent = table_jineng.transform;
        //重设GameObject的缩放
        go.transform.localScale = new Vector3(1, 1, 1);
        //重设GameObject的位置
		go.transform.localPosition = new Vector3(0,-50000,0);
		go.transform.FindChild("jineng").GetComponent<UISprite> ().spriteName = "ji" + spritename;
		go.transform.FindChild("Label").GetComponent<UILabel> ().text = count;
		go.transform.FindChild("Label").GetComponent<UILabel> ().pivot = UIWidget.Pivot.Center;
		// The count label is centred and placed at a fixed offset inside each cell.
		go.transform.FindChild("Label").localPosition = new Vector3 (56, -55, 0);
		//改变Table的排序方式（按照你给的名称排序）
        table_jineng.GetComponent<UITable>().sorting = UITable.Sorting.Alphabetic;
        //改变Table大小实现表格的完美对齐
        table_jineng.GetComponent<UITable>().Reposition();

    }


	// 月卡灰色激活判断
	private void SetYueKa() {
		// Only the values 0 and 1 change the card; any other value leaves it as the scene set it.
		if (User.isMonthlyUser == 0) {
			GameObject.Find("yuka").GetComponent<UISprite>().spriteName = "yueka02";
			GameObject.Find("yuka").GetComponent<BoxCollider>().enabled = false;
		}
		if (User.isMonthlyUser == 1) {
			GameObject.Find("yuka").GetComponent<UISprite>().spriteName = "yueka01";
			GameObject.Find("yuka").GetComponent<BoxCollider>().enabled = true;
		}
	}
}

public class SetV : MonoBehaviour
{
	/// <summary>
	/// Static so that SetTouXiang works without an instance; SetTouXiang fills it on demand if
	/// Start has not run yet.
	/// </summary>
	private static UISprite renWuXinXiTX;
	public static GetDataInterface net;
	void Start()
	{
		renWuXinXiTX = GameObject.Find("touXiang").GetComponent<UISprite>();
         net = GameObject.Find("Camera").GetComponent<GetDataInterface>();
	}

    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // Mask 512 selects layer 9 only, within 100 units.
            if(Physics.Raycast(ray, out hit, 100, 512))
            {
                GameObject obj = hit.collider.gameObject;
                if (obj.name == "Sprite")
                {
					// The picked object's child "Sprite" holds the portrait number as its sprite
					// name. The number is parsed and sent with User.id, then set28 is called for
					// the same id.
					string sn = obj.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName;
					net.SetPortraitNumber(User.id, int.Parse(sn));
                    net.set28(User.id);
                }
            }
        }
    }

	public static void SetTouXiang(string txIndex) {
		if ( renWuXinXiTX == null ) {
			renWuXinXiTX = GameObject.Find("touXiang").GetComponent<UISprite>();
		}
		renWuXinXiTX.spriteName = txIndex;
	}
}
