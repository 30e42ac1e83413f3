/*
 * Handles unlocking a 66-level block. One script serves three buttons, chosen by GameObject name:
 * the lock button requests the unlock when enough stars are earned or else shows a dialog with
 * earned and needed stars, the dialog's pay button unlocks with diamonds, and the back button
 * closes the dialog.
 */
using UnityEngine;

public class jieSuoDaGuanKa : MonoBehaviour 
{
	public static int rank;
	public int rankIndex;
	public static GameObject Yun;
	public static GameObject obj;
	static GameObject yun;
	void Start () {
		
	}
	
	void Update () {
	
	}
	
	void OnClick()
	{
		if(gameObject.name == "Button_suo")			// 解锁点击
		{
			rank=rankIndex;
			int stars=0;
			// Stars are summed from level 1 up to the first level not finished (state below 3);
			// states 3 to 5 add 1 to 3 stars.
			for(int i=0;i<User.userMapData.Length;i++)
			{
				int temp=User.userMapData[i];
				if(temp>=3)
				{
					stars+=temp-2;
				}else{
					break;
				}
			}
			int allStars = (rankIndex-1)*3;
			// 85% of all stars before this level, truncated: rankIndex 67 needs (int)(198*0.85) =
			// 168.
			int starsNeeded = (int) (allStars*0.85f);
			
			if(stars>=starsNeeded)
			{
				Yun = this.gameObject.transform.parent.gameObject;
				obj=null;
				// rankIndex/66+1 is the block number, so 67 gives 2; the last argument is 1 on
				// this star path and 2 on the diamond path.
				GameObject.Find("Camera").GetComponent<GetDataInterface>().set27(User.id,rankIndex/66+1,1);
			}else{
				
				Transform dialog = GameObject.Find("GameAdjust").transform.FindChild("JieSuoChangJIng(Clone)");
				if(dialog == null)
				{
					yun = this.gameObject.transform.parent.gameObject;
					KaiQiGuanKaKuang(stars,starsNeeded);
				}else{
					yun = this.gameObject.transform.parent.gameObject;
					dialog.gameObject.SetActive(true);
				}
			}
			 		
		}
		if(gameObject.name == "jiesuo")
		{
			if(User.diamond >= 100)
			{
				// Uses the cloud and rank stored by the last lock-button click, because this
				// button sits in the dialog.
				Yun = yun;
				obj=this.gameObject.transform.parent.transform.parent.gameObject;
				GameObject.Find("Camera").GetComponent<GetDataInterface>().set27(User.id,rank/66+1,2);
				
			}
		}
		if(gameObject.name == "fanhui")
		{
			Destroy(this.transform.parent.gameObject);
		}
	}
	void KaiQiGuanKaKuang(int stars,int starsNeeded)
	{
		Object panelPrefab = Resources.Load("JIeSuoChangJing/JieSuoChangJIng");
		GameObject paneIntan =Instantiate(panelPrefab) as GameObject;
		paneIntan.transform.parent = GameObject.Find("GameAdjust").transform;
		paneIntan.transform.localPosition = Vector3.zero;
		paneIntan.transform.transform.localScale = Vector3.one;
		paneIntan.transform.FindChild("di1").transform.FindChild("Label").GetComponent<UILabel>().text=stars+"/"+starsNeeded;
	}
}
