/*
 * Routes the clicks of several bounty buttons by the object's own name: posting, cancelling,
 * listing, opening a task's details, leaving the list and opening the cancel confirmation.
 * Posting, cancelling and listing go through the GetDataInterface found on "Camera" in Start.
 */
using UnityEngine;

public class ZQZBButton : MonoBehaviour {
	private GetDataInterface net;
	private UILabel xuanShangJinE;
	// Use this for initialization
	void Start () {
		net = GameObject.Find ("Camera").GetComponent<GetDataInterface>();
		// PlayerPrefs gives 0 when the key is missing. A nonzero stored map id swaps the post
		// button for the cancel button and is the id that cheXiaoqueding sends.
		User.helpMapID = PlayerPrefs.GetInt("User.helpMapID");
		if((this.gameObject.name == "lingqurenwu")&&(User.helpMapID!=0)){
			GameObject objX = GameObject.Find("fabuxuanshang");
			objX.gameObject.SetActive(false);
			objX.transform.parent.transform.FindChild("cexiaoxuanshang").gameObject.SetActive(true);
		}
	}
	// Update is called once per frame
	void Update () {

	}
	void OnClick()
	{
		if(this.gameObject.name == "xuanShang")
		{
			int amount = 0;
			try{
				// A label that is not a whole number leaves amount at 0, and an amount of 0 or
				// less posts nothing and keeps the panel open.
				amount = int.Parse(GameObject.Find("xuanShangJinE").GetComponent<UILabel>().text);
			}catch(System.Exception){
			}
			if(amount <= 0)
				return;
			GameObject.Find("Panel_fabuxuanshang_new").GetComponent<SetAnimation>().Setfalse();
			net.releaseTask(User.id,PlayManagement.gameRank,amount);
		}

		//撤消悬赏的按钮响应
		if(this.gameObject.name == "cheXiaoqueding")
		{
			net.deleteTask(User.id,User.helpMapID);
		}

		if(this.gameObject.name == "lingqurenwu" )
		{
			Xuanshangfabu.requestPageNum = 1;
			
			// Only page 1 is asked for: each reply replaces User.tasks, so a -2 reply sent beside it
			// could arrive last and empty the list.
			net.Task(User.id,Xuanshangfabu.requestPageNum ,PlayManagement.gameRank);
		}
		if(this.gameObject.name == "lingqu")
		{
			GameObject itask = this.transform.parent.gameObject.transform.parent.gameObject;
		}
		
		if(this.gameObject.name == "Task")
		{
			Task task = this.gameObject.GetComponent<Task>();
			GameObject detailPanel = GameObject.Find ("YouXI").transform.FindChild ("Panel_xuanshangxiangqing_new").gameObject;
			detailPanel.GetComponent<SetAnimation>().SetTrue();
			// Play mode names are indexed by PlayManagement.logicIndex, which must be 0 to 4; the
			// type is always passed as "1".
			string[] wanfaNames=new string[5]{"点爆","三消","连线","抛物","位移"};
			detailPanel.transform.FindChild("xuanshangxiangqing").gameObject.GetComponent<xuanshangxiangqing>().ChangeXuanshangxiangqing(task.boosName,task.mapNumber.ToString(),wanfaNames[PlayManagement.logicIndex],"1",task.money.ToString(),task.time1.ToString(),task.time2.ToString());
		}
		if(this.gameObject.name == "fanhui" && this.transform.parent.name=="xuanshangfabu")
		{
			User.tasks.Clear();
		}

		if(this.gameObject.name=="cexiaoxuanshang")
		{
			GameObject.Find("GameAdjust").transform.FindChild("JIESU").FindChild("Panel_Chexiaoxuanmshang").GetComponent<SetAnimation>().SetTrue();
		}
	}
}
