/*
 * Refreshes the skill list in the scroll view. Each entry gets the owned count of its item and
 * loses any old selection marker. Then every entry whose icon matches the icon in an active slot
 * of XieDaiJiNeng.jncs gets a new marker copied from its icon. The slot array must already have
 * been filled by XieDaiJiNeng.SetJNCState.
 */
using UnityEngine;

public class GenghuanJineng2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public static void SetJn1()
	{
		Transform jiNeng =GameObject.Find("jineng_ScrollView _use/Scroll View/Root/Table").transform;
		foreach (Transform tt in jiNeng)
		{
			string tp=tt.FindChild("jineng").GetComponent<UISprite>().spriteName;
			// The count key is the icon name without its first two characters, so "ji3" reads
			// User.propss["3"].
			string tp1=tp.Substring(2,tp.Length-2);
			tt.FindChild("Label").GetComponent<UILabel>().text=((Props)User.propss[tp1]).number.ToString();//给技能添加个数
			tt.FindChild("Label").GetComponent<UILabel>().overflowMethod=UILabel.Overflow.ResizeFreely;

			for(int i=0;i<tt.childCount;i++)
			{
				try
				{
					int j=0;
					while(i<tt.childCount)
					{
						if(tt.GetChild(j).name=="jinengxuanzhong")
						{
							Destroy(tt.GetChild(j).gameObject);
						}
						
						if(tt.GetComponent<UISprite>().spriteName=="jinengxuanzhong")
						{
							tt.GetComponent<UISprite>().spriteName="tubiaodikuang";
						}
						j++;
					}
				}
				catch{}
			}
		}
		
		// A slot whose Sprite child is inactive holds no item and so marks no entry.
		for(int i=0;i<XieDaiJiNeng.jncs.Length;i++)//5个技能槽
		{
			if(!XieDaiJiNeng.jncs[i].transform.FindChild("Sprite").gameObject.activeSelf)
			{
				continue;
			}
			string slotIcon=XieDaiJiNeng.jncs[i].transform.FindChild("Sprite").GetComponent<UISprite>().spriteName;//技能槽上的小图标 	ji1  ji2  ji3
			foreach (Transform tt in jiNeng)
			{
				//查找名字
				if(tt.FindChild("jineng").GetComponent<UISprite>().spriteName.ToString()==slotIcon)
				{
					GameObject jinengxuanzhong=Instantiate(tt.FindChild("jineng").gameObject) as GameObject;
					// The copy takes the atlas of the entry's background sprite, so the name
					// "jinengxuanzhong" set below is looked up there rather than in the icon's
					// atlas.
					jinengxuanzhong.GetComponent<UISprite>().atlas=tt.GetComponent<UISprite>().atlas;
					jinengxuanzhong.name="jinengxuanzhong";
					jinengxuanzhong.transform.parent=tt;
					jinengxuanzhong.transform.localScale=Vector3.one;
					jinengxuanzhong.transform.localPosition=Vector3.one;
					jinengxuanzhong.GetComponent<UISprite>().spriteName="jinengxuanzhong";
					jinengxuanzhong.GetComponent<UISprite>().width=40;
					jinengxuanzhong.GetComponent<UISprite>().height=40;
					jinengxuanzhong.GetComponent<UISprite>().pivot=UIWidget.Pivot.Center;
					jinengxuanzhong.transform.localPosition=new Vector3(65f,65f,0);
					jinengxuanzhong.GetComponent<UISprite>().depth=30;
				}
			}
		}

	}
}
