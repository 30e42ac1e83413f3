/*
 * Button targets that switch scenes by passing a scene name to GuoDu.SetScenes. Some first send
 * server requests through the GetDataInterface on "Camera". GetAccumulation and set28 are sent
 * before the main menu and character info scenes. TaskGift or Gift, chosen by
 * PlayManagement.isXuanShang, is sent before the pre-battle scene.
 */
using UnityEngine;

public class LoadScene : MonoBehaviour {

	
	public int shangchengState;//0商城界面-换肤 1为商城界面换装
	GetDataInterface net;
	void Start(){
		net=GameObject.Find("Camera").GetComponent<GetDataInterface>();
	}
	//第二个场景加载
    public void LoadZhujiemian()
    {
		net.GetAccumulation(User.id);
		net.set28(User.id);
		GuoDu.SetScenes("UI_ZhuJieMian");
    }
	//第一个场景加载
	public void LoadZhanqianZhunbei()
    {
		//进入战前  发礼包

		if (PlayManagement.isXuanShang) 
		{
						GameObject.Find ("Camera").GetComponent<GetDataInterface> ()
			.TaskGift (User.id,
			      PlayManagement.xuanshangId,
			      -1,
			      2);
				} 
		else 
				{
					GameObject.Find ("Camera").GetComponent<GetDataInterface> ()
			.Gift (User.id, 
			      PlayManagement.gameRank,
			      -1,
			      2);
				}
		GuoDu.SetScenes("UI_ZhanqianZhunbei");
	}
	public void LoadYouxi()
    {
		GuoDu.SetScenes("game");
	}
	public void LoadShangcheng()
    {
		// The store tab choice is passed through the PlayerPrefs key "shangcheng".
		PlayerPrefs.SetInt("shangcheng",shangchengState);
		GuoDu.SetScenes("UI_ShangCheng");
	}
	public void LoadRenwuxnxi()
    {
		net.GetAccumulation(User.id);
		net.set28(User.id);
		GuoDu.SetScenes("UI_RenWuXInXi");
	}
	public void LoadJiesuanjiemian()
    {
		GuoDu.SetScenes("UI_JieSuanJiemian");
	}
	public void LoadBangZhu()
    {
		GuoDu.SetScenes("UI_BangZhu");
	}
    public void LoadlastScenesName()
    {
        // In the store scene, going back is skipped while AppStore.GetJiazaiState returns true.
        if(Application.loadedLevelName=="UI_ShangCheng")
        {
            AppStore s=FindObjectOfType(typeof(AppStore)) as AppStore;
            if(s!=null && s.GetJiazaiState())
            {
                return;
            }
        }
		
        GuoDu.SetScenes(GuoDu.lastScenesName);
    }
	
}
