/*
 * Reads XML configuration text assets from Unity Resources and copies their rows into static game
 * state on User, RankData, KaiShiShuoMing, JieShuShuoMing and PlayManagement, and into the
 * activity panel reached through ButtonAll.me.button3. GetRankData is the entry point: it loads a
 * file, collects the children of its Root element that match the requested node name, and hands
 * them to the parser chosen by comparing the file path. The level, start-dialogue and end-dialogue
 * parsers read PlayManagement.gameRank, so it must be set before those files are requested.
 * Parsing the activity file also loads the chest file. JiaoXueData holds one parsed teaching row.
 */
using UnityEngine;
using System.Collections.Generic;   
using System.Xml;


/// <summary>
///读取配置文件配置信息管理类， xml
/// </summary>
	public class GameData : MonoBehaviour {
	
		/// <summary>
		/// Attribute names for a chest row, read by position in setBox: id, target, then five
		/// item-id/count pairs.
		/// </summary>
		private string[] Boxname = new string[12]{ "id","target","item1id","number1","item2id","number2","item3id","number3","item4id","number4","item5id","number5"};
		/// <summary>
		/// Attribute names for an activity row, read by position in SetHYD.
		/// </summary>
		private string[] HYDname = new string[4]{ "id","target","reward","message"};
	    // 存储信息
		private string[] shopName = {"orderid","itemNumber","itemsid","itemsname","itemprice", "itemdiscount","itemCurrency","itemImage" };
		/// <summary>
		/// Attribute names for a sign-in reward row.
		/// </summary>
		private string[] qiandaoName = new string[4]{ "day","itemid","itemsname","number" };
		/// <summary>
		/// Attribute names for a dialogue line, shared by the start and end dialogue parsers.
		/// </summary>
		private string[] shuoMingName = new string[3]{ "id", "renwu", "neirong" };
		/// <summary>
		/// Attribute names for a level row. SetRankData reads them by index, so index 19 is the
		/// comma-separated element list and index 20 the teaching index; reordering this array
		/// changes which field gets which value.
		/// </summary>
		private string[] name = new string[21]{ "id", "wanfa", "bushuoshijian", "fenshuoshouji", "bushuo", "shijian", "jin", "mu", "shui", "huo", "tu", "shengming", "kongjian", "shuijing", "fengyin", "xing1", "xing2", "xing3", "mofashi", "yuansu", "jiaocheng" };
		private string[] jiaoxueName = new string[3]{ "id", "elementValue1", "elementValue2" };

		/// <summary>
		/// Resource paths passed to GetRankData as fileName. Dispatch compares against these exact
		/// strings, so a caller must pass the same value or no parser runs.
		/// </summary>
		public static string gameDataXML = "GameData/guanka.xml";
		public static string DaoJuXML = "GameData/daoju.xml";
		public static string priceXML = "GameData/config/PriceInfo.xml";
		public static string jieShuShuoMing = "GameData/JieShuDuiBai.xml";
		public static string kaiShiShuoMing = "GameData/KaiShiDuiBai.xml";
		public static string qiandaoXML = "GameData/config/GameDetal.xml";
		public static string HD_hyd = "GameData/hd/ActiveRating.xml";
		public static string HD_hyd_row = "row";
		public static string HD_box = "GameData/hd/ChestReward.xml";
		public static string jiaoxueXML = "GameData/jiaoxue.xml";

		/// <summary>
		/// Name of the document element every file must have; anything else yields no rows.
		/// </summary>
		public static string sFirstLevelNode = "Root";
		public static string gameDataNode = "TaskSeries";
		public static string daoJuNode = "daoju";
		public static string priceNode = "ITEM";
		public static string KaiShiDuiBai = "KaiShiDuiBai";
		public static string JieShuDuiBai = "JieShuDuiBai";
	    public static string qiandaoNode = "REWARD";
		public static string jiaoxueNode = "jiaocheng"; 

		
		// 初始化
	void Start () {
				
		}
		
		// Update is called once per frame

		void Update () {
				
		}

		//根据文件名进入相应的解析的函数。
		public void GetRankData(string fileName, string NodeName)
		{
			// Resources.Load takes a path without extension, so everything from the first dot is
			// dropped, e.g. "GameData/config/PriceInfo.xml" becomes "GameData/config/PriceInfo".
			// Resources.Load returns null for a missing asset, which then fails at textAsset.text.
			TextAsset textAsset = (TextAsset)Resources.Load(fileName.Split('.')[0]);
			//asset文件的
			XmlDocument  xml = new XmlDocument();
			xml.LoadXml(textAsset.text.Trim());

			// A document has one element at its top, so this matches at most one node and the loop
			// runs once or not at all.
			XmlNodeList nodeList = xml.SelectNodes(sFirstLevelNode);
			foreach (XmlNode rootNode in nodeList)
			{
				XmlNodeList nodeListChild = null;
				nodeListChild = rootNode.SelectNodes(NodeName);
				// Independent ifs rather than else-if; only one branch matches because the path
				// strings differ.
				if(fileName ==HD_hyd) SetHYD(nodeListChild);
				if(fileName ==HD_box) setBox(nodeListChild);
				if(fileName ==gameDataXML)
				{
					// gameRank is 1-based: rank 3 selects the third TaskSeries child. A rank above
					// the row count throws here.
					XmlNode Task = nodeListChild[PlayManagement.gameRank-1];
					SetRankData(Task);//关卡数据
				}

				if( fileName ==DaoJuXML)//道具数据
				{
					setDaoJu(nodeListChild);
				}
				if(fileName == priceXML)//价格表
				{
					SetShop(nodeListChild);
				}
				if(fileName == kaiShiShuoMing)//开始对白
				{
					SetKaiShiShuoMing(nodeListChild);
				}
				if(fileName == jieShuShuoMing)//结束对白
				{
					SetJieShuShuoMing(nodeListChild);
				}
				if( fileName == qiandaoXML)//签到
				{
					 SetSignInToAward(nodeListChild);
				}
				if( fileName == jiaoxueXML)//教学
				{
					SetJiaoxue(nodeListChild);
				}
			 }	
			
		}
	//宝箱
	void setBox(XmlNodeList nodeListChild)
	{
		// Chests built here for the panel; separately, every row's item list goes into
		// User.boxAll.
		List<HD_HuoYueDu_BaoXiang> baoxiang = new List<HD_HuoYueDu_BaoXiang>();
		// Cleared first so reloading the chest file replaces rather than appends.
		User.boxAll.Clear();
		for (int i = 0; i < nodeListChild.Count; ++i)
		   {

			XmlNode Task = nodeListChild[i];
			
            string  id   = Task.Attributes[Boxname[0]].Value;
			string  target = Task.Attributes[Boxname[1]].Value;
			string  item1id= Task.Attributes[Boxname[2]].Value;
			string  number1= Task.Attributes[Boxname[3]].Value;
			string  item2id= Task.Attributes[Boxname[4]].Value;
			string  number2= Task.Attributes[Boxname[5]].Value;
			string  item3id= Task.Attributes[Boxname[6]].Value;
			string  number3= Task.Attributes[Boxname[7]].Value;
			string  item4id= Task.Attributes[Boxname[8]].Value;
			string  number4= Task.Attributes[Boxname[9]].Value;
			string  item5id= Task.Attributes[Boxname[10]].Value;
			string  number5= Task.Attributes[Boxname[11]].Value;
			
				int idInt = int.Parse(id);
				List<User.haoyouzu> zus = new List<User.haoyouzu>();

				// Only rows with id below 11 become panel chests, and only when the open-state
				// list exists. The state is taken by row position i, not by id, so the file order
				// must match User.HD_bxkq.
				if(idInt<11&&User.HD_bxkq!=null){
					HD_HuoYueDu_BaoXiang bx = new HD_HuoYueDu_BaoXiang(idInt,target,User.HD_bxkq[i], item1id);
					baoxiang.Add(bx);
				}

				// An item id of "-1" marks an unused slot; its count is not parsed. E.g. item1id
				// "5", number1 "2", others "-1" gives one entry {item 5, number 2}.
				if(item1id!="-1")
				{
					User.haoyouzu zu ;
					zu = new User.haoyouzu();
					zu.item = int.Parse(item1id);
					zu.number = int.Parse(number1);
					zus.Add(zu);
				}
			
				if(item2id!="-1")
				{
					User.haoyouzu zu ;
					zu = new User.haoyouzu();
					zu.item = int.Parse(item2id);
					zu.number = int.Parse(number2);
					zus.Add(zu);
				}
				
				if(item3id!="-1")
				{
					User.haoyouzu zu ;
					zu = new User.haoyouzu();
					zu.item = int.Parse(item3id);
					zu.number = int.Parse(number3);
					zus.Add(zu);
				}
				
				if(item4id!="-1")
				{
					User.haoyouzu zu ;
					zu = new User.haoyouzu();
					zu.item = int.Parse(item4id);
					zu.number = int.Parse(number4);
					zus.Add(zu);
				}
				if(item5id!="-1")
				{
					User.haoyouzu zu ;
					zu = new User.haoyouzu();
					zu.item = int.Parse(item5id);
					zu.number = int.Parse(number5);
					zus.Add(zu);
				}
				
				
				
			// Key is "hd" followed by the raw id text, e.g. id "3" gives "hd3".
			User.boxAll.Add("hd"+id,zus);
			
			}
		ButtonAll.me.button3.SetBaoXiang(baoxiang);
	}
	//活跃度
	void SetHYD(XmlNodeList nodeListChild)
	{//id	target	reward	message 活跃度	
		List<HD_HuoYueDu_NeiRong> shuju = new List<HD_HuoYueDu_NeiRong>();//活跃度的数据。
		// Starts at 1, so the first row of the activity file is never shown; row i pairs with
		// User.HD_HYECS[i].
		for (int i = 1; i < nodeListChild.Count; ++i)
		{
		
			XmlNode Task = nodeListChild[i];
            string  id   = Task.Attributes[HYDname[0]].Value;
			string target = Task.Attributes[HYDname[1]].Value;
			string reward = Task.Attributes[HYDname[2]].Value;
			string message = Task.Attributes[HYDname[3]].Value;
			string cishu = string.Empty;
			try                            
		   {
				// Any exception (missing list or too short) falls back to a count of zero.
				cishu = User.HD_HYECS[i];

            }
			catch (System.Exception)
			{	
				cishu = "0";
			}

			int target2 = int.Parse(target);
			int cishu1 = int.Parse(cishu);
			// Progress is capped at the target: count 7 with target 5 shows 5.
			cishu1 = (cishu1 > target2 ) ? target2 : cishu1;
			HD_HuoYueDu_NeiRong shunJu = new HD_HuoYueDu_NeiRong(id,message,reward,cishu1.ToString(), target);
			shuju.Add(shunJu);
		}
		ButtonAll.me.button3.SetHYNR(shuju);
		int hyd = 0;
		try
		{
			// Index 0 of User.HD_HYECS holds the total activity value; on any failure it stays 0.
			hyd = int.Parse(User.HD_HYECS[0]);

		}
		catch (System.Exception)
		{
			

		}
		// Loads the chest file only after the activity list and total are pushed, so chests are
		// parsed on every activity load.
		ButtonAll.me.button3.SetHuoYueDu(hyd);
		//活跃度奖励。
		GetRankData (HD_box, HD_hyd_row);

	}

	//商城数据
	void SetShop(XmlNodeList nodeListChild)
	{	User.shops.Clear ();
		// Every ITEM child becomes one Shop built from the eight attributes in shopName order, all
		// kept as strings.
		foreach (XmlNode child in nodeListChild)//ITEM
		{
			string orderid = child.Attributes[shopName[0]].Value;
			string itemNumber = child.Attributes[shopName[1]].Value;
			string itemsid = child.Attributes[shopName[2]].Value;
			string itemsname = child.Attributes[shopName[3]].Value;
			string itemprice = child.Attributes[shopName[4]].Value;
			string itemdiscount = child.Attributes[shopName[5]].Value;
			string itemCurrency = child.Attributes[shopName[6]].Value;
			string itemImage = child.Attributes[shopName[7]].Value;
			Shop shop = new Shop(orderid, itemNumber, itemsid, itemsname,itemprice, itemdiscount ,itemCurrency,itemImage);
			
			User.shops.Add (shop);
		}

   }
		//签到数据
	void SetSignInToAward (XmlNodeList nodeListChild)
	{
			// Cleared so the list mirrors the file; rows keep file order.
			User.signIntoReward.Clear();
		foreach (XmlNode child in nodeListChild)//REWARD
		{
			string day = child.Attributes[qiandaoName[0]].Value;
			string itemid = child.Attributes[qiandaoName[1]].Value;
			string itemsname = child.Attributes[qiandaoName[2]].Value;
			string number = child.Attributes[qiandaoName[3]].Value;
	
			SignIntoReward reward = new SignIntoReward (day, itemid, itemsname, number);
			
			User.signIntoReward.Add (reward);
		}
	
	}

	/// <summary>
	/// Updates Props that already exist in User.propss rather than creating them; the n-th daoju
	/// node (counting from 1) goes to key "n", so the first node maps to "1".
	/// </summary>
	void setDaoJu(XmlNodeList nodeListChild)
	{
		int x = 0;
		foreach(XmlNode daojulist in nodeListChild)
		{
			x++;
			Props pro = User.propss [x.ToString ()] as Props;
			string s = daojulist.Attributes ["wanfa"].Value;
			// Comma-separated values become bytes, e.g. "1,2,3" gives {1,2,3}; each must be 0 to
			// 255 or byte.Parse throws.
			string[] ss = s.Split (',');
			pro.wanfa = new byte[ss.Length];
			for (int i = 0; i < ss.Length; ++i) {
				pro.wanfa [i] = byte.Parse ((ss [i]));
			}
			
			pro.name = daojulist.Attributes ["name"].Value;

			pro.bushuoShijian = sbyte.Parse(daojulist.Attributes["bushuoShijian"].Value);

			pro.FenshouShouji = sbyte.Parse(daojulist.Attributes["FenshouShouji"].Value);

			pro.shuoMing = daojulist.Attributes["shuoming"].Value;
		}
	}
	 //开始时的对白
		void SetKaiShiShuoMing(XmlNodeList nodeListChild)
	{
		// 找第x关卡,其中X为关卡数

		XmlNode Task = nodeListChild[PlayManagement.gameRank-1];
		// The rank these lines were loaded for is recorded alongside them.
		KaiShiShuoMing.rankIndex = PlayManagement.gameRank;
		
		// The three lists are parallel: index k in each belongs to the same duihua line, which
		// holds only because all three are cleared and appended together.
		KaiShiShuoMing.id.Clear();
		KaiShiShuoMing.renWuTetrue.Clear();
		KaiShiShuoMing.neiRong.Clear();
		foreach (XmlNode daoju in Task.SelectNodes("duihua"))// 节点节点
		{
			KaiShiShuoMing.id.Add( int.Parse(daoju.Attributes[shuoMingName[0]].Value));
			KaiShiShuoMing.renWuTetrue.Add(daoju.Attributes[shuoMingName[1]].Value);
			KaiShiShuoMing.neiRong.Add(daoju.Attributes[shuoMingName[2]].Value);
			
		}
	}
	//结束时的对白
	void SetJieShuShuoMing(XmlNodeList nodeListChild)
	{
		XmlNode Task = nodeListChild[PlayManagement.gameRank-1];
		JieShuShuoMing.shiBaiid.Clear();
		JieShuShuoMing.shiBairenWuTetrue.Clear();
		JieShuShuoMing.shiBaiNeiRong.Clear();
		JieShuShuoMing.id.Clear();
		JieShuShuoMing.renWuTetrue.Clear();
		JieShuShuoMing.shengLiNeiRong.Clear();
		
		// Lines with id 1 fill the victory lists. shiBaiid and shiBairenWuTetrue receive an entry
		// for every line, id 1 included, while shiBaiNeiRong receives only the other lines.
		foreach (XmlNode daoju in Task.SelectNodes("duibai"))// 节点节点
		{
			int idd = int.Parse(daoju.Attributes[shuoMingName[0]].Value);

			if(idd==1)
			{
				JieShuShuoMing.id.Add(int.Parse(daoju.Attributes[shuoMingName[0]].Value));
				JieShuShuoMing.renWuTetrue.Add(daoju.Attributes[shuoMingName[1]].Value);
				JieShuShuoMing.shengLiNeiRong.Add(daoju.Attributes[shuoMingName[2]].Value);
			}
			else
			{
				JieShuShuoMing.shiBaiNeiRong.Add(daoju.Attributes[shuoMingName[2]].Value);
			}
			JieShuShuoMing.shiBaiid.Add(int.Parse(daoju.Attributes[shuoMingName[0]].Value));
			JieShuShuoMing.shiBairenWuTetrue.Add(daoju.Attributes[shuoMingName[1]].Value);	
		}
	}
	/// <summary>
	///关卡数据
	/// </summary>
	/// <param name="Task">Task node.</param>
	void SetRankData(XmlNode Task)
	{ 
		// Level fields are parsed into fixed-width types; sbyte accepts -128 to 127 and short
		// -32768 to 32767, and a value outside its range throws OverflowException.
		RankData.rank = short.Parse(Task.Attributes [name [0]].Value);

		RankData.wanfa = sbyte.Parse (Task.Attributes [name [1]].Value);
		RankData.buShuOrShiJian = sbyte.Parse (Task.Attributes [name [2]].Value);
		RankData.fenShuOrShouJi = sbyte.Parse (Task.Attributes [name [3]].Value);
		RankData.buShu = int.Parse (Task.Attributes [name [4]].Value);
		RankData.shiJian = short.Parse (Task.Attributes [name [5]].Value);
		RankData.jin = sbyte.Parse (Task.Attributes [name [6]].Value);
		RankData.mu = sbyte.Parse (Task.Attributes [name [7]].Value);
		RankData.shui = sbyte.Parse (Task.Attributes [name [8]].Value);
		RankData.huo = sbyte.Parse (Task.Attributes [name [9]].Value);
		RankData.tu = sbyte.Parse (Task.Attributes [name [10]].Value);
		RankData.shengMing = sbyte.Parse (Task.Attributes [name [11]].Value);
		RankData.kongJian = sbyte.Parse (Task.Attributes [name [12]].Value);
		RankData.shuiJing = sbyte.Parse (Task.Attributes [name [13]].Value);
		RankData.fengYin = sbyte.Parse (Task.Attributes [name [14]].Value);
		RankData.fengShi1 = int.Parse (Task.Attributes [name [15]].Value);
		RankData.fengShi2 = int.Parse (Task.Attributes [name [16]].Value);
		RankData.fengShi3 = int.Parse (Task.Attributes [name [17]].Value);
		RankData.moFaShi = sbyte.Parse (Task.Attributes [name [18]].Value);
		
		// The second set is parsed from the same attributes as the first, so both sets hold equal
		// values right after a level loads.
		RankData.jin2 = sbyte.Parse (Task.Attributes [name [6]].Value);
		RankData.mu2 = sbyte.Parse (Task.Attributes [name [7]].Value);
		RankData.shui2 = sbyte.Parse (Task.Attributes [name [8]].Value);
		RankData.huo2 = sbyte.Parse (Task.Attributes [name [9]].Value);
		RankData.tu2 = sbyte.Parse (Task.Attributes [name [10]].Value);
		RankData.shengMing2 = sbyte.Parse (Task.Attributes [name [11]].Value);
		RankData.kongJian2 = sbyte.Parse (Task.Attributes [name [12]].Value);
		RankData.shuiJing2 = sbyte.Parse (Task.Attributes [name [13]].Value);
		RankData.moFaShi2 = sbyte.Parse (Task.Attributes [name [18]].Value);
		RankData.fengYin2 = sbyte.Parse (Task.Attributes [name [14]].Value);
		RankData.buShu2 = int.Parse (Task.Attributes [name [4]].Value);
		
		RankData.shiJian2 = short.Parse (Task.Attributes [name [5]].Value);
		// The level's play mode becomes the logic index used by PlayManagement.
		PlayManagement.logicIndex = RankData.wanfa;
		
		
		//元素
		string[] strArray = Task.Attributes [name [19]].Value.Split (',');
		
		// Element list, comma-separated like the item play modes, e.g. "0,2,4" gives three bytes.
		RankData.yuanSu = new byte[strArray.Length];
		
		for (int i = 0; i < strArray.Length; ++i) {
			RankData.yuanSu [i] = byte.Parse (strArray [i]);
		}
		
		RankData.jiaochengIndex = int.Parse (Task.Attributes [name [20]].Value);

	}
	//教学
	void SetJiaoxue(XmlNodeList nodeListChild)
	{
		// Cleared so each load holds exactly the file's rows in order.
		User.jiaoXues.Clear ();
		foreach (XmlNode child in nodeListChild) //node
		{
			string id = child.Attributes [jiaoxueName [0]].Value;
			string elementValue1 = child.Attributes [jiaoxueName [1]].Value;
			string elementValue2 = child.Attributes [jiaoxueName [2]].Value;
			
			JiaoXueData gameData = new JiaoXueData (id, elementValue1, elementValue2);
			
			User.jiaoXues.Add (gameData);
			
		}
	}
}


	
	

	/// <summary>
	/// One teaching row: a numeric id and two element strings kept unparsed.
	/// </summary>
	public class JiaoXueData : MonoBehaviour {
	public string elementValue1;
	public string elementValue2;
	public int id;

	public JiaoXueData (string id,string elementlist1, string elementlist2) {
		// The id text must be an integer or int.Parse throws FormatException.
		this.id = int.Parse (id);
		elementValue1 =elementlist1;
		elementValue2 =elementlist2;


	}


	void Start () {
	

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
