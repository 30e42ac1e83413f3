/*
 * Sets whether the coming game is a bounty game. "kaishiyouxi" clears the flag. "lingqu" checks
 * the player's progress and, if allowed, sets the flag and accepts the row's task through
 * GetDataInterface, the same steps LingQuXuanShang runs for its "queding" button.
 */
using UnityEngine;

public class SetGameXuanShangType : MonoBehaviour {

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
		if(this.gameObject.name == "kaishiyouxi")
		{
			PlayManagement.setXuanshangType(false);
		}
		else if(this.gameObject.name == "lingqu")
		{

			// 待领取悬赏任务按钮时检查是否通过 大于user.level 是 未通过 处理io 否 通过 处理io
			int clearedCount=0;
			for(int i=0;i<User.userMapData.Length;i++)
			{
				if(User.userMapData[i]!=1 && User.userMapData[i]!=2)
					clearedCount++;
			}
			User.activeLevel = clearedCount+1;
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

			// The button sits under the row's "zhuangtai" node, so its grandparent is the list row
			// holding the Task.
			Task itask = this.transform.parent.parent.GetComponent<Task>();
			GetDataInterface net = FindObjectOfType(typeof(GetDataInterface)) as GetDataInterface;
			net.AcceptTask(User.id, itask.id);
			PlayManagement.xuanshangId =itask.id;
			YouXIJieSuan.fbrMZ = itask.boosName;
		}
	}
}
