/*
 * Handles clicks on bounty list rows and on the bounty detail panel, choosing the action by the
 * clicked object's parent name. A row click fills the detail panel and copies its Task into the
 * panel's own Task component. The panel's "queding" button later reads that copy back to accept
 * the bounty through GetDataInterface.
 */
using UnityEngine;

public class LingQuXuanShang : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	private void OnClick()
	{
		if (this.transform.parent.name == "zhuangtai")
		{

		}
		// open xuanshangxiangqing
		if(this.transform.parent.name == "Grid")
		{
			GameObject.Find("YouXI").transform.FindChild("Panel_xuanshangxiangqing_new").FindChild("xuanshangxiangqing").GetComponent<xuanshangxiangqing>().ChangeXuangShangXiangQing1(this.GetComponent<Task>());
			GameObject.Find ("YouXI").transform.FindChild ("Panel_xuanshangxiangqing_new").GetComponent<SetAnimation>().SetTrue();
			GameObject.Find("YouXI").transform.FindChild ("Panel_xuanshangxiangqing_new").GetComponent<Task>().InItTask(this.GetComponent<Task>());
			// The accept button is shown only while the row still has its "zhuangtai" status child
			// active; Xuanshangfabu hides that child on rows whose boss name is the player's own.
			this.setLingquState(this.transform.FindChild("zhuangtai").gameObject.activeSelf);
		}
		if(this.transform.parent.name == "xuanshangxiangqing" && this.gameObject.name == "queding")
		{
			// 待领取悬赏任务按钮时检查是否通过 大于user.level 是 未通过 处理io 否 通过 处理io
			int clearedCount=0;
			// Every map entry whose value is neither 1 nor 2 is counted.
			for(int i=0;i<User.userMapData.Length;i++)
			{
				if(User.userMapData[i]!=1 && User.userMapData[i]!=2)
					clearedCount++;
			}
			User.activeLevel = clearedCount+1;
			// Accepting is refused while the bounty level is at or past that first uncleared
			// level, e.g. clearedCount=4 gives activeLevel 5, so levels 5 and up are blocked.
			if(PlayManagement.gameRank>= User.activeLevel)
			{
				GameObject cameraObj=GameObject.Find("Camera");//获取提示的脚本
				GetDataInterface tipNet=cameraObj.GetComponent<GetDataInterface>();
				if(tipNet!=null)
				{
					tipNet.SetErr905("306","通过关卡后才可领取悬赏任务");
					return;
				}
			}
			PlayManagement.setXuanshangType(true);

			// The grandparent is Panel_xuanshangxiangqing_new, whose Task was filled from the
			// clicked row by InItTask in the Grid branch.
			Task itask = this.transform.parent.parent.GetComponent<Task>();
			GetDataInterface net = FindObjectOfType(typeof(GetDataInterface)) as GetDataInterface;
				net.AcceptTask(User.id, itask.id);
			PlayManagement.xuanshangId =itask.id;
			YouXIJieSuan.fbrMZ = itask.boosName;
		}
		if(this.gameObject.name == "fanhui" && this.transform.parent.name=="xuanshangfabu")
		{
			// Leaving the list through "fanhui" drops every loaded task.
			User.tasks.Clear();
		}	
	}
	private void setLingquState(bool isActive)
	{
		GameObject obj = GameObject.Find("YouXI").transform.FindChild("Panel_xuanshangxiangqing_new").FindChild("xuanshangxiangqing").FindChild("queding").gameObject;
		if(obj!=null)
		{
			if(!isActive)
			{
				obj.SetActive(false);
			}
			else
			{
				obj.SetActive(true);
			}
		}
	}

	private void ClearTaskList()
	{
		GameObject parentNode = GameObject.Find("xuanshangfabu_Scroll View_Use");
		if(parentNode !=null)
		{
			GameObject node = parentNode.transform.FindChild("Scroll View").FindChild("Grid").gameObject;
			int tmpCount = node.transform.childCount;
			
			if(tmpCount<1)
				return;
			
			// Children are destroyed from last to first; an empty grid returns at once.
			for(int i =  tmpCount-1  ; i>= 0 ;i--)
			{
				Destroy(node.transform.GetChild(i).gameObject);
			}
		}
	}
}
