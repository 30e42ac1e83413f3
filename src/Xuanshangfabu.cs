/*
 * Fills the bounty list grid from User.tasks and pages through it. ZQZBButton starts a listing by
 * setting requestPageNum to 1 and requesting that page. Once ChangeXuanshang2Bool is set, Update
 * either rebuilds the grid for page 1 or appends rows for later pages. Scrolling to the bottom
 * requests the next page, gated by requestPageXS, and cNum carries the next row slot across pages.
 */
using UnityEngine;

public class Xuanshangfabu : MonoBehaviour 
{
	/// <summary>
	/// Holds the page last requested; it is shared with ZQZBButton, which resets it to 1.
	/// </summary>
	public static int requestPageNum = 1;
	
	private GetDataInterface net;
	public GameObject obj;
	private int i = 0;
	private GameObject gd;
	private UIScrollBar sBar;
	public static bool requestPageXS=false;
	public static bool ChangeXuanshang2Bool = false;
	/// <summary>
	/// Holds the row slot for the next normal task; rows sit 135.1 units apart going down.
	/// </summary>
	private int cNum=0;

	// Use this for initialization
	void Start () 
	{
		gd = GameObject.Find("xuanshangfabu_Scroll View_Use").gameObject.transform.FindChild("Scroll View").gameObject.transform.FindChild("Grid").gameObject;
		this.ChangeXuanshang2();
		sBar =  this.GetComponent<UIScrollBar>();
		net=GameObject.Find("Camera").GetComponent<GetDataInterface>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// When the scroll bar nears the bottom, the next page is requested once; requestPageXS
		// stays false until that response has been drawn, and for good once a page brings no rows.
		if(sBar.value >= 0.99f && requestPageXS ==true)
		{
			requestPageNum = requestPageNum + 1;
			
			requestPageXS =false;
			
			net.Task(User.id,requestPageNum,PlayManagement.gameRank);
		}
		
		if(Xuanshangfabu.ChangeXuanshang2Bool)
		{
			if(requestPageNum<=1)
			{
				this.ChangeXuanshang2();
				GameObject.Find("YouXI").transform.FindChild("Panel_xuanshangfabu_new").FindChild("xuanshangfabu").FindChild("xuanshangfabu_Scroll View_Use").FindChild("Scroll View").GetComponent<UIScrollView>().ResetPosition();
			}
			else
			{
				this.AddChangeXuanshang2();
			}
			
			// An empty page leaves requests off until a later redraw finds tasks again.
			requestPageXS = User.tasks.Count > 0;
			
			Xuanshangfabu.ChangeXuanshang2Bool = false;
		}
	}
	
	public void ChangeXuanshang(string publisher, string typeSprite, string amount,bool available)
	{
		GameObject item = Instantiate(obj) as GameObject;
		item.transform.parent = gd.transform;
		item.transform.localScale = Vector3.one;
		item.transform.localPosition = new Vector3(0, -50000,0);
		gd.GetComponent<UIGrid>().sorting =UIGrid.Sorting.Vertical;
		gd.GetComponent<UIGrid>().Reposition();
		item.transform.FindChild("faburen").gameObject.GetComponent<UILabel>().text = publisher;
		item.transform.FindChild("xuansahngleixing").gameObject.GetComponent<UISprite>().spriteName = typeSprite;
		item.transform.FindChild("xuanshangjine").gameObject.GetComponent<UILabel>().text = amount;
		// Rows are named by a running count kept in the field i, which nothing here resets.
		item.name=this.i.ToString();
		//是否已领取

		i++;
		
		if(!available)
		{
			item.transform.FindChild("zhuangtai").FindChild("lingqu").gameObject.SetActive(false);
			item.transform.FindChild("zhuangtai").FindChild("yilingqu").gameObject.SetActive(true);
		}
		
	}
	
	public void ChangeXuanshang2()
	{
		ClearTask();
		cNum = 0;
		// The first pass puts the type 1 task at the top, only while the rank equals
		// User.serverTask, and reserves row 0 by setting cNum to 1.
		for(int i=0; i<User.tasks.Count;i++)
		{
			Task task = User.tasks[i];
			if(PlayManagement.gameRank == task.mapNumber || task.type == 1)
			{
				bool isExists = true;
				if(task.type == 1 && PlayManagement.gameRank != User.serverTask)
				{
					isExists = false;
				}

				if(isExists && task.type ==1)
				{
					
					
					GameObject sp = Instantiate(obj) as GameObject;
					sp.name = "Task";
					sp.GetComponent<Task>().InItTask(task);
					sp.transform.parent = gd.transform;
					sp.transform.localScale = Vector3.one;
					sp.transform.localPosition =new Vector3(0,0,0);
					cNum=1;
				}

			}
		}
		// The second pass adds the tasks of the current rank below. With a top task present, the
		// normal rows go to y -135.1, -270.2 and so on; without one, they start at y 0.
		for(int i=0; i<User.tasks.Count;i++)
		{
			Task task = User.tasks[i];
			if(PlayManagement.gameRank == task.mapNumber || task.type == 1)
			{
				bool isExists = true;
				if(task.type == 1 && PlayManagement.gameRank != User.serverTask)
				{
					isExists = false;
				}
				if(isExists)
				{
					if(task.type ==1)
						continue;

					GameObject sp = Instantiate(obj) as GameObject;
					sp.name = "Task";
					sp.GetComponent<Task>().InItTask(task);
					sp.transform.parent = gd.transform;
					sp.transform.localScale = Vector3.one;
					sp.transform.localPosition =new Vector3(0,-cNum*(135.1f),0);
					cNum++;
					// Rows for the player's own bounties lose their "zhuangtai" node, which
					// LingQuXuanShang uses to decide whether to show the accept button.
					if(User.gameName==task.boosName)//统一名字
					{
						sp.transform.FindChild("zhuangtai").gameObject.SetActive(false);
					}
				}
			}
		}
	}

	private  void AddChangeXuanshang2()
	{
		// Appends below the rows already drawn, continuing from cNum; no top task is added for
		// later pages.
		for(int i=0; i<User.tasks.Count;i++)
		{
			Task task = User.tasks[i];
			if(PlayManagement.gameRank == task.mapNumber || task.type == 1)
			{
				bool isExists = true;
				if(task.type == 1 && PlayManagement.gameRank != User.serverTask)
				{
					isExists = false;
				}
				
				if(isExists)
				{
					if(task.type ==1)
						continue;

					
					GameObject sp = Instantiate(obj) as GameObject;
					sp.name = "Task";
					sp.GetComponent<Task>().InItTask(task);
					sp.transform.parent = gd.transform;
					sp.transform.localScale = Vector3.one;
					sp.transform.localPosition =new Vector3(0,-cNum*(135.1f),0);
					
					cNum++;
					if(User.gameName==task.boosName)//统一名字
					{
						sp.transform.FindChild("zhuangtai").gameObject.SetActive(false);
					}
				}
			}
		}
	}
	
	public void ClearTask()
	{
		// The grid is looked up here when ClearTask runs before Start has set it.
		if(gd==null)
		{
			gd = GameObject.Find("YouXI").transform.FindChild("Panel_xuanshangfabu_new").FindChild("xuanshangfabu_Scroll View_Use").FindChild("Scroll View").gameObject.transform.FindChild("Grid").gameObject;
		}

		int tmpCount = gd.transform.childCount;

		// Destroy takes effect at the end of the frame, so child indexes stay valid through the
		// loop, and the old rows still exist while new ones are added.
		for(int i = 0  ; i < tmpCount ;i++)
		{
			Destroy(gd.transform.GetChild(i).gameObject);
		}
	}
}
