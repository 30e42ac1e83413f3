/*
 * Sets up the failure panel. Start hides the pause panel and disables the same GameAdjust
 * colliders as the victory panel, then draws the level number as digit sprites under its own
 * guankashu child. Setfenshu shows the FenShu label with a score and hides Dacheng. Setdacheng
 * does the opposite and adds a copy of the obj prefab to Dacheng's UIGrid.
 */
using UnityEngine;

public class Shibai : MonoBehaviour {

	public GameObject obj;
	private Transform fenshu;
	private Transform dacheng;
	private Transform levelNum;
	void Start () {
		
		//防止在这个场景中出现战停界面
		GameObject pausePanel=GameObject.Find("Panel_ZhanTingJieMian");
		if(pausePanel!=null)
		{
			pausePanel.SetActive(false);
		}
		
		//再添加的
		try
		{
			GameObject.Find("GameAdjust/JiNengChao").transform.FindChild("TiShi").GetComponent<BoxCollider>().enabled=false;
			GameObject.Find("GameAdjust/UI/zhanTing").GetComponent<BoxCollider>().enabled=false;
			GameObject.Find("GameAdjust").transform.FindChild("JiNengChao").FindChild("ChaoZhuoTS").gameObject.SetActive(false);
			GameObject.Find("GameAdjust").transform.FindChild("Panel_ZhanTingJieMian").gameObject.SetActive(false);
		}
		catch
		{

		}
		// The lookup is relative to this object, unlike Shengli, which searches the whole scene
		// for guankashu.
		levelNum = this.transform.FindChild("guankashu");
		int gameRank = int.Parse(PlayManagement.gameRank + "");
		int baiwei = gameRank / 100;
		int shiwei = (gameRank % 100) / 10;
		int gewei = (gameRank % 100) % 10;
		
		string gameRankStr = gameRank + "";
		int len = gameRankStr.Length;
		
		// For example, rank 42 sets s to "4" and g to "2" and hides b, while 127 sets all three.
		// Lengths other than 1 to 3 change nothing.
		switch (len)
		{
		case 1 :
		{
			levelNum.FindChild("g").GetComponent<UISprite>().spriteName = gewei + "";
			levelNum.FindChild("s").gameObject.SetActive(false);
			levelNum.FindChild("b").gameObject.SetActive(false);
			levelNum.GetComponent<UIGrid>().Reposition();
			break;
		}
		case 2:
		{
			levelNum.FindChild("s").GetComponent<UISprite>().spriteName = shiwei + "";
			levelNum.FindChild("g").GetComponent<UISprite>().spriteName = gewei + "";
			levelNum.FindChild("b").gameObject.SetActive(false);
			levelNum.GetComponent<UIGrid>().Reposition();
			break;
		}
		case 3:
		{
			levelNum.FindChild("b").GetComponent<UISprite>().spriteName = baiwei + "";
			levelNum.FindChild("s").GetComponent<UISprite>().spriteName = shiwei + "";
			levelNum.FindChild("g").GetComponent<UISprite>().spriteName = gewei + "";
			levelNum.GetComponent<UIGrid>().Reposition();
			break;
		}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Setfenshu(string score)
	{
		GameObject.Find("RenWuMuBiao").transform.FindChild("FenShu").gameObject.SetActive(true);
		GameObject.Find("RenWuMuBiao").transform.FindChild("Dacheng").gameObject.SetActive(false);
		fenshu=GameObject.Find("RenWuMuBiao").transform.FindChild("FenShu").FindChild("Lable");
		dacheng=GameObject.Find("RenWuMuBiao").transform.FindChild("Dacheng");
		
		fenshu.gameObject.SetActive(true);
		dacheng.gameObject.SetActive(false);
		fenshu.GetComponent<UILabel>().text=score;
	}
	
	public void Setdacheng(string number,string spriteName)
	{
		GameObject.Find("RenWuMuBiao").transform.FindChild("FenShu").gameObject.SetActive(false);
		GameObject.Find("RenWuMuBiao").transform.FindChild("Dacheng").gameObject.SetActive(true);
		fenshu=GameObject.Find("RenWuMuBiao").transform.FindChild("FenShu");
		dacheng=GameObject.Find("RenWuMuBiao").transform.FindChild("Dacheng");
		
		dacheng.gameObject.SetActive(true);
		fenshu.gameObject.SetActive(false);

		GameObject grid = dacheng.gameObject;
		// Each call adds one more item. Earlier children stay, so repeated calls accumulate
		// entries.
		GameObject item=Instantiate(obj) as GameObject;
		item.transform.parent=grid.transform;
		item.transform.localScale=Vector3.one;
		// The item starts far off at (50000, -50000) and gets its real place from Reposition at
		// the end.
		item.transform.localPosition=new Vector3(50000,-50000,0);
		item.transform.FindChild("Label").GetComponent<UILabel>().text=number;
		item.transform.GetComponent<UISprite>().spriteName=spriteName;
		item.transform.GetComponent<UISprite>().width=90;
		item.transform.GetComponent<UISprite>().height=90;
		item.transform.FindChild("Label").GetComponent<UILabel>().pivot=UIWidget.Pivot.Left;
		item.transform.FindChild("Label").transform.localPosition=new Vector3(40,-23,0);
		item.transform.FindChild("Label").GetComponent<UILabel>().fontSize=60;
		// childCount already includes the new item, so the first item is named "01" and the second
		// "02". Alphabetic sorting uses these names, so a tenth item, "010", sorts between "01"
		// and "02".
		int childCount=grid.transform.childCount;
		
		item.name="0"+childCount;
		// The shuiJing_216 sprite is sized 104×90 instead of 90×90.
		if(item.GetComponent<UISprite>().spriteName=="shuiJing_216")
		{
			item.GetComponent<UISprite>().width=104;
			item.GetComponent<UISprite>().height=90;
		}
		
		grid.GetComponent<UIGrid>().sorting=UIGrid.Sorting.Alphabetic;
		grid.GetComponent<UIGrid>().Reposition();
		
	}
}
