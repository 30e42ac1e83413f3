/*
 * Loads a level map from an XML resource and publishes it through static fields that other classes
 * read directly. Start clears the portal table and then reads "MapData/" plus
 * PlayManagement.gameRank. The map element's width, height and tile sizes set the grid size, the
 * tile interval and the board offsets in PlayManagement. Five grids of width by height are then
 * reallocated and filled from the comma-separated data of each layer, chosen by its name
 * attribute. The "shuxing" layer also builds portal pairs, linking a cell that holds v to the cell
 * that holds v + 1.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Text;
using System.Xml;


/// <summary>
/// 读取xml文件初始化地图数据mapdata
/// </summary>
public class MapData : MonoBehaviour {

	//初始化地图数据
	public const string version = "version";
	public const string width = "width";
	public const string height = "height";
	public const string tw = "tilewidth";
	public const string th = "tileheight";
	static public int[,]	mapdata;
	static public int[,]	mapdata2;
	static public int[,]	chuanSongData;
	static public int[,]	chuBing;
	static public int[,]	fangKuai;
	static public int		line;  //宽
	static public int		column; //高
	static public int tilewidth; //块尺寸
	static public int tileheight;
	
	public string sFirstLevelNode = "map";//获取的第一节点的名称
	public string sSecondLevelNode = "layer";//获取的第二节点名称
	public string sThirdLevelNode = "data";//获取的第三级节点名称

	public static Hashtable chuanSongMen = new Hashtable();//传送门

	private string sconfigXMLText = "MapData/";//配置文件所在的路径 
	private string sconfigCSVText = "test.csv";
	// Use this for initialization
	void Start () {
		//初始化地图数据
		ResetData();
		ReadConfigFromXML(sconfigXMLText + PlayManagement.gameRank+ ".xml");
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// 重置数据
	/// </summary>
	private void ResetData(){
		// The table is static and outlives this component, so it is emptied before a new map adds
		// its portals.
		chuanSongMen.Clear ();
	}

	/// <summary>
	/// 按根节点读取xml文件
	/// </summary>
	/// <param name="fileName">配置文件名</param>
	private void ReadConfigFromXML(string fileName)
	{
		// Resources.Load takes a path without extension, so everything from the first '.' on is
		// dropped: "MapData/3.xml" becomes "MapData/3".
		TextAsset ta =(TextAsset) Resources.Load(fileName.Split('.')[0]);
		XmlDocument xd = new XmlDocument();
		xd.LoadXml(ta.text.ToString().Trim());
		XmlNodeList xnl = xd.SelectNodes(sFirstLevelNode);
		//通过对xml的解析，获取关心的值，并存储，或者使用一遍历就退出。   
		foreach (XmlNode xm in xnl)
		{
			XmlNodeList xnllist = xm.SelectNodes(sSecondLevelNode);//获取layer节点
			line = int.Parse(xm.Attributes[width].Value);//属性1==宽
			column = int.Parse(xm.Attributes[height].Value);//属性2==高
			tilewidth = int.Parse (xm.Attributes [tw].Value);
			tileheight = int.Parse (xm.Attributes [th].Value);

			PlayManagement.interval = tilewidth;
			float wide = line/2;
			// Offsets centre the grid on the origin in integer arithmetic: with tilewidth 80 and
			// width 8, offsetx = -(320 - 40) = -280, so the eight tile centres run from -280 to
			// 280; with tileheight 80 and height 9, offsety = -(360 + 40) + 100 = -300. Logic mode
			// 3 uses a pitch 50 narrower and 4 taller.
			if(PlayManagement.logicIndex == 3){
				if(tilewidth % 2 == 0){
					PlayManagement.offsetx = -((tilewidth-50) * line / 2 - ((tilewidth-50) / 2));
					PlayManagement.offsety = -((tileheight+4) * column / 2 + (tileheight+4) / 2)+100;
				}else{
					PlayManagement.offsetx = -((tilewidth-50) * line / 2 - ((tilewidth-50)));
					PlayManagement.offsety = -((tileheight+4) * column / 2 + (tileheight+4) / 2)+100;
				}
			}else{
				if(tilewidth % 2 == 0){
					PlayManagement.offsetx = -(tilewidth * line / 2 - (tilewidth / 2));
					PlayManagement.offsety = -(tileheight * column / 2 + tileheight / 2)+100;
				}else{
					PlayManagement.offsetx = -(tilewidth * line / 2 - (tilewidth));
					PlayManagement.offsety = -(tileheight * column / 2 + tileheight / 2)+100;
				}
			}

			mapdata = new int[line,column];	
			mapdata2 = new int[line,column];	
			chuanSongData = new int[line,column];
			chuBing = new int[line,column];
			fangKuai = new int[line,column];

			foreach (XmlNode xx in xnllist)//遍历layer节点
			{
				XmlNodeList xxlist = xx.SelectNodes(sThirdLevelNode);//获取data节点
				foreach (XmlNode x in xxlist)//遍历data节点
				{
					string str = x.InnerText;
					string[] strd = str.Split(',');
					string ydN = xx.Attributes["name"].Value;
							
					if(ydN == "layer1"){
						for(int i = 0;i < strd.Length;i++){
							// Rows are stored bottom-up: with width 8 and height 9, value i = 0
							// goes to [0, 8] and i = 9 to [1, 7]. More values than width times
							// height throw once the index leaves the grid.
							mapdata[i%line,mapdata.GetLength(1)-1 - i/line] = int.Parse(strd[i]);
						}
					}
					if(ydN == "layer2"){
						for(int i = 0;i < strd.Length;i++){
							mapdata2[i%line,mapdata2.GetLength(1)-1 - i/line] = int.Parse(strd[i]);
						}
					}
					if(ydN == "layer3"){
						for(int i = 0;i < strd.Length;i++){
							fangKuai[i%line,fangKuai.GetLength(1)-1 - i/line] = int.Parse(strd[i]);
						}
					}
					if(ydN == "shuxing"){
						for(int i = 0;i < strd.Length;i++){
							chuanSongData[i%line,chuanSongData.GetLength(1)-1 - i/line] = int.Parse(strd[i]);
						}

						// ChekNextMen returns (-1, -1) when no cell holds the next value, so the
						// last value of a chain gets no entry. Hashtable.Add throws on a duplicate
						// key, so each partner cell can be reached from one value only.
						for(int i = 0;i < chuanSongData.GetLength(1);i++){
							for(int x0 = 0;x0 < chuanSongData.GetLength(0);x0++){
								int menIndex = chuanSongData[x0,i];
								if(menIndex != 0){
									if(ChekNextMen(menIndex).x != -1){
										var men = new ChuanSongMen(ChekNextMen(menIndex),new Vector2(x0,i),menIndex);
										chuanSongMen.Add(ChekNextMen(menIndex).ToString(),men);
									}
								}
							}
						}
					}
					if(ydN == "chubing"){
						for(int i = 0;i < strd.Length;i++){
							chuBing[i%line,mapdata.GetLength(1)-1 - i/line] = int.Parse(strd[i]);
						}
					}
				}
			}		
		}
	}

	/// <summary>
	/// 寻找当前传送门的下传送门
	/// </summary>
	/// <returns>下传送门的坐标，没有则为(-1,-1)</returns>
	/// <param name="v">当前传送门的值</param>
	private Vector2 ChekNextMen(int v){
		// The scan keeps the last match in x-then-y order; for v = 3 it returns the cell holding
		// 4.
		var rtn = new Vector2 (-1, -1);
		for(int i = 0;i < chuanSongData.GetLength(0);i++){
			for(int x0 = 0;x0 < chuanSongData.GetLength(1);x0++){
				int xx = chuanSongData[i,x0];
				if(xx - 1== v){
					rtn.Set(i,x0);
				}
			}
		}
		return rtn;
	}

	/// <param name="fileName">配置文件名</param>
	private void ReadConfigFromCSV(string fileName)
	{
		var asset = Resources.Load (fileName.Split ('.') [0]);
		string str = asset.ToString ();
		string[] strarr = str.Split ('\n');
		string onestrarr = string.Empty;
		for (int i = 1; i < strarr.Length - 1; i++) {
			onestrarr = strarr[i];
			string[] str2 = onestrarr.Split(',');
		}
	}

	/// <summary>
	/// 替换
	/// </summary>
	/// <returns>The replace.</returns>
	/// <param name="str">要替换的串</param>
	/// <param name="toRep">替换的目标串</param>
	/// <param name="strRep">替换的新串</param>
	private string StringReplace(string str,string toRep,string strRep){
		StringBuilder sb = new StringBuilder ();
		int iBegin = 0;
		int iEnd = 0;
		string strRest;  
		// Each pass copies text up to the next match, appends strRep and jumps past the match, so
		// matches never overlap: "aXbXc" with "X" replaced by "-" gives "a-b-c".
		while(true){  
			strRest = str.Substring(iBegin);  
			iEnd = strRest.IndexOf(toRep);  
			if(iEnd == -1){sb.Append(strRest);  break;}  
			sb.Append(strRest.Substring(0, iEnd)).Append(strRep);  
			iBegin += iEnd + toRep.Length;
		} 
		return sb.ToString (); 
	}
}
