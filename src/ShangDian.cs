/*
 * Runs the store screen. Start finds the tab panels, the item table and the grids, shows money and
 * diamonds, opens the tab saved under the shangcheng preference and adds a row for each leading
 * entry of User.shops. Update treats a press and a nearby release as a tap and raycasts it. A hit
 * on a jineng object under a Shop row opens the description panel filled from that shop. Update
 * also plays a coin sound when the money text changes. Row builders give each new row a
 * zero-padded numeric name and re-sort alphabetically, so the names set the display order.
 */
using UnityEngine;

public class ShangDian : MonoBehaviour {
	private GameObject shangdian;
	public GameObject daoju_new;
	public GameObject zuanshi_new;
	public GameObject jinbi_new;
	private GameObject daojuObj;
	private GameObject zhuanshiObj;
	private GameObject jinbiObj;

	private GameObject daojuString;
	private GameObject zuanshiString;
	private GameObject jinbiString;
	
	
	private GameObject tb_daoju;
	private GameObject gd_jinbi;
	private GameObject gd_zhuanshi;
	
	private UILabel jinbi;
	private Vector3 vs;  
	private Vector3 ve;
	
	/// <summary>
	/// Money label text seen last frame; it is set after Start fills the labels, so the opening
	/// value plays no sound.
	/// </summary>
	private string lastNum;

	private string[] buyInfo;
	// Use this for initialization

	void Start ()
	{
		daojuObj = GameObject.Find("shangdian").transform.FindChild("daoju_ScrollView_Use").gameObject; 
		zhuanshiObj = GameObject.Find("shangdian").transform.FindChild("zhuanshi_ScrollView_Use").gameObject; 
		jinbiObj	= GameObject.Find("shangdian").transform.FindChild("jinbi_ScrollView_Use").gameObject;
		shangdian = GameObject.Find("Shangcheng").transform.FindChild("Panel_Jinengshuoming_new").gameObject;
		
		daojuString = GameObject.Find("daoju_new");
		zuanshiString =GameObject.Find("zuanshi_new");
		jinbiString = GameObject.Find("yuansubi_new");
		
		// GetInt returns 0 for a missing key, which falls to the default item tab; values 2 and 3
		// both open the UseZhanshi tab.
		int changeShangcheng = PlayerPrefs.GetInt("shangcheng");
		
		tb_daoju =GameObject.Find("shangdian").transform.FindChild("daoju_ScrollView_Use").FindChild("Scroll View")
		.FindChild("root").FindChild("Table").gameObject;
		
		gd_zhuanshi =GameObject.Find("shangdian").transform.FindChild("zhuanshi_ScrollView_Use").FindChild("Scroll View").FindChild("Grid").gameObject;
		
		gd_jinbi = GameObject.Find("shangdian").transform.FindChild("jinbi_ScrollView_Use").FindChild("Scroll View").FindChild("Grid").gameObject;
		
		GameObject.Find("money").GetComponent<UILabel>().text = User.money.ToString();
		GameObject.Find("zuanshi").GetComponent<UILabel>().text = User.diamond.ToString();   
		jinbi = GameObject.Find("money").GetComponent<UILabel>(); 
		
		lastNum = jinbi.text;
		
		switch(changeShangcheng)
		{
			case 1:UseDaoju();break;
			case 2:UseZhanshi();break;
			case 3:UseZhanshi();break;
			default:UseDaoju();break; 
		}   
		
		// Stops at the first shop whose orderidID parses above 100, so later entries are skipped
		// even if their ids are lower, and the order of User.shops matters.
		foreach (Shop shop in User.shops){ 
			if(int.Parse(shop.orderidID)>100)
				break;
			ChangedaojuOBJ(shop);	
		}
	} 
	
	// Update is called once per frame
	void Update (){  

        #region 商品点击查看
        if (Input.GetMouseButtonDown(0))
		{
			vs = Input.mousePosition;
			// If the description panel is already open, the press point is moved far off screen so
			// the release cannot count as a tap.
			if ((GameObject.Find("Shangcheng").transform.FindChild("Panel_Jinengshuoming_new")).gameObject.activeSelf)
				vs = new Vector3(100000, 100000, 1);
		}
 
		if (Input.GetMouseButtonUp(0))
		{
			ve = Input.mousePosition;
			// A tap is a release within 30 pixels of the press: a press at (100,200) and a release
			// at (110,220) are about 22.4 apart, which counts.
			if (Vector3.Distance(vs, ve) <= 30)
			{
				RaycastHit hit;
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);                 
				if (Physics.Raycast(ray, out hit))
				{
					GameObject obj = hit.collider.gameObject;
					Shop shop = obj.transform.parent.GetComponent<Shop>();
					if (shop != null &&  obj.name == "jineng")
					{
						Transform he = (GameObject.Find("Shangcheng").transform.FindChild("Panel_Jinengshuoming_new").FindChild("jinengshuoming")).transform;
						float positionY = obj.transform.position.y;
						if (obj.transform.position.y > 2.5f) 
							positionY = 2.5f;
						else if(obj.transform.position.y < .43f)
							positionY = .43f;

						shangdian.GetComponent<SetAnimation>().SetTrue();
						// The icon sprite is ji plus itemImage, and the description comes from
						// User.propss keyed by daoJuid, cast to Props.
						shangdian.transform.FindChild("jinengshuoming").GetComponent<SCjinengshuoming>().ChangeShuoming
						("ji"+shop.itemImage,shop.daoJuName,shop.daoJuNumber,shop.jiaGe,shop.zheKou,(User.propss[shop.daoJuid] as Props).shuoMing);
					}
				}
			}
		}
        #endregion

        #region 金币音效
        jinbiChange();
        #endregion
    }
	
	#region 改变金币音效
	void jinbiChange ()
	{
		// Compares the text, so any change, up or down, plays sound 18 once and records the new
		// text.
		if (jinbi.text != lastNum)
		{
			PlaySoundEffect.PlaySoundAction(18,false,1.0f);
			lastNum = jinbi.text;
		}
	}
	#endregion
  	/// <summary>
  	/// Change marks a tab with anniudi and plays sound 3; Return restores anniudi01.
  	/// </summary>
  	public void UseDaoju()
	{
		daojuObj.SetActive(true);   
		Change(daojuString);    
		zhuanshiObj.SetActive(false);   
		Return(zuanshiString);   
	}   
	public void UseZhanshi()
	{
		daojuObj.SetActive(false);   
		Return(daojuString);   
		zhuanshiObj.SetActive(true);   
		Change(zuanshiString);   
	}   
	public void UseJinBi()
	{
		daojuObj.SetActive(false);  
		Return(daojuString);    
		zhuanshiObj.SetActive(false);  
		Return(zuanshiString);    
	}
	
	private void Change(GameObject tab)
	{
		PlaySoundEffect.PlaySoundAction(3,false,1.0f);
		tab.GetComponent<UISprite>().spriteName = "anniudi";  
	}
	
	private void Return(GameObject tab) 
	{
		tab.GetComponent<UISprite>().spriteName = "anniudi01";
	}


	public void  Changedaoju(string name,string type,string price,string spriteName)
	{
		GameObject row = Instantiate(daoju_new) as GameObject;  
		row.transform.parent = tb_daoju.transform;
		row.transform.localScale = Vector3.one;
		row.transform.localPosition = new Vector3(0,-50000,0);
		
		int count = tb_daoju.transform.childCount;
		// childCount already includes the new row, so count-1 is its index; index 5 becomes 05 and
		// 12 stays 12, which keeps alphabetic order numeric up to 99.
		if(count-1<=9)
		 	row.name = "0"+(count-1).ToString();
		else
			row.name = (count-1).ToString();		
		row.transform.FindChild("name").GetComponent<UILabel>().text = name;
		row.transform.FindChild("price").GetComponent<UILabel>().text = price;   
		row.transform.FindChild("jineng").FindChild("Sprite").GetComponent<UISprite>().spriteName =  spriteName;   
		tb_daoju.GetComponent<UITable>().sorting = UITable.Sorting.Alphabetic;
		tb_daoju.GetComponent<UITable>().Reposition();
	}
	
	public void  ChangedaojuOBJ(Shop shop)
	{
		GameObject row = Instantiate(daoju_new) as GameObject;  
		row.GetComponent<Shop>().InItShop(shop);
		row.transform.parent = tb_daoju.transform;
		row.transform.localScale = Vector3.one;
		row.transform.localPosition = new Vector3(0,-50000,0);
		
		// daoJuid must parse as an integer. Images 33 and 34 get order 1 and the name 00, so they
		// sort first; the others use daoJuid plus 2, so daoJuid 3 gives order 5 and the name 04.
		int order = int.Parse(shop.daoJuid);
		if(shop.itemImage == "33" || shop.itemImage == "34")
			order = 1;
		else
			order = order + 2;	
		
		if(order-1<=9)
		 	row.name = "0"+(order-1).ToString();
		else
			row.name = (order-1).ToString();	
		tb_daoju.GetComponent<UITable>().sorting = UITable.Sorting.Alphabetic;    
		tb_daoju.GetComponent<UITable>().Reposition();
		// Discount text 100 hides the chuxiao marker; any other value shows it.
		if(shop.zheKou == "100")
		{
			row.transform.FindChild("chuxiao").gameObject.SetActive(false);
		}else
		{
			row.transform.FindChild("chuxiao").gameObject.SetActive(true);
		}
	}
	public void  ChangedaojuOBJ2(Shop shop)
	{
		// Only shops with huoBiLeixing 32 are added, and they are numbered from 50 plus daoJuid,
		// so daoJuid 3 gives order 53 and the row name 52.
		if(shop.huoBiLeixing!="32")
			return ;
		GameObject row = Instantiate(daoju_new) as GameObject;  
		row.GetComponent<Shop>().InItShop(shop);
		row.transform.parent = tb_daoju.transform;
		row.transform.localScale = Vector3.one;
		row.transform.localPosition = new Vector3(0,-50000,0);
		int order = int.Parse(shop.daoJuid);
		order  = 50+order; 
		if(order-1<=9)
		 	row.name = "0"+(order-1).ToString();
		else
			row.name = (order-1).ToString();	
		tb_daoju.GetComponent<UITable>().sorting = UITable.Sorting.Alphabetic;    
		tb_daoju.GetComponent<UITable>().Reposition();
		if(shop.zheKou == "100")
		{
			row.transform.FindChild("chuxiao").gameObject.SetActive(false);
		}else
		{
			row.transform.FindChild("chuxiao").gameObject.SetActive(true);
		}
	}
	public void  Changezhaunshi(string text)
	{ 
		GameObject row = Instantiate(zuanshi_new) as GameObject;  
		row.transform.parent = gd_zhuanshi.transform;
		row.transform.localScale = Vector3.one;
		row.transform.localPosition = new Vector3(0,-50000,0);
		int count = gd_zhuanshi.transform.childCount;
		if(count-1<=9)
		 	row.name = "0"+(count-1).ToString();
		else
			row.name = count.ToString();		
		gd_zhuanshi.GetComponent<UIGrid>().sorting = UIGrid.Sorting.Alphabetic;
		gd_zhuanshi.GetComponent<UIGrid>().Reposition();
		row.transform.FindChild("Label").GetComponent<UILabel>().text = text;
	}
	
	public void  Changejinbi(string text)
	{ 
		GameObject row = Instantiate(jinbi_new) as GameObject;  
		row.transform.parent = gd_jinbi.transform;
		row.transform.localScale = Vector3.one;
		row.transform.localPosition = new Vector3(0,-50000,0);
		
		int count = gd_jinbi.transform.childCount;
		if(count-1<=9)
		 	row.name = "0"+(count-1).ToString();
		else
			row.name = (count-1).ToString();		
		
		gd_jinbi.GetComponent<UIGrid>().sorting = UIGrid.Sorting.Alphabetic;
		gd_jinbi.GetComponent<UIGrid>().Reposition();
		row.transform.FindChild("Label").GetComponent<UILabel>().text = text;
	}
	

	/// <summary>
	/// Adds a sample row only on the frame the right mouse button goes down, and only when
	/// something calls this method.
	/// </summary>
	public void ChangeTest()
	{
		if(Input.GetMouseButtonDown(1))
			 Changedaoju("name","jinbi","sdsd","ji3");
	}
}
