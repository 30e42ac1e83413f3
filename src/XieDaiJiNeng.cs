/*
 * Sets up the five item slots and the level title. Start counts the open grooves to lock and
 * unlock slots, puts each open groove's item icon and owned count into its slot, then draws
 * PlayManagement.gameRank as up to three digit sprites. The static jncs array filled here is read
 * by GenghuanJineng2.SetJn1. OpenJN unlocks one slot and, one second later, marks the next slot as
 * unlockable.
 */
using UnityEngine;
using System.Collections;

public class XieDaiJiNeng : MonoBehaviour {
	private Transform levelNum;
	/// <summary>
	/// Holds the slot objects jinengchao_1 to jinengchao_5 at indexes 0 to 4; the array is static
	/// and is filled by SetJNCState.
	/// </summary>
	public static GameObject[] jncs=new GameObject[5];
	private int i=3;

	private string lateJNC;

	// Use this for initialization
	void Start () 
	{
		InItJN();
		InItJNC();
		levelNum = this.transform.FindChild ("biaoti");
		int gameRank = PlayManagement.gameRank;
		// The rank is split into digits. For example, 47 gives bai 0, shi 4, ge 7 and a digit
		// count of two, so the hundreds sprite is hidden. Ranks of more than three digits match no
		// branch, and the sprites stay as they were.
		int bai = gameRank/100;
		int shi = gameRank%100/10;
		int ge = gameRank%100%10;
		int digitCount = gameRank.ToString().Length;
		if(digitCount==1)
		{
			levelNum.FindChild("g").GetComponent<UISprite>().spriteName = ge.ToString ();
			levelNum.FindChild("s").gameObject.SetActive(false);
			levelNum.FindChild("b").gameObject.SetActive(false);
			levelNum.GetComponent<UIGrid>().Reposition();
		}
		else if(digitCount==2)
		{
			levelNum.FindChild ("s").GetComponent<UISprite>().spriteName = shi.ToString ();
			levelNum.FindChild("g").GetComponent<UISprite>().spriteName = ge.ToString ();
			levelNum.FindChild("b").gameObject.SetActive(false);
			levelNum.GetComponent<UIGrid>().Reposition();
		}
		else if(digitCount ==3)
		{
			levelNum.FindChild ("b").GetComponent<UISprite> ().spriteName = bai.ToString ();
			levelNum.FindChild ("s").GetComponent<UISprite> ().spriteName = shi.ToString ();
			levelNum.FindChild ("g").GetComponent<UISprite> ().spriteName = ge.ToString ();
			levelNum.GetComponent<UIGrid>().Reposition();
		}
		
	}
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	private void InItJN()
	{
		int openCount = 0;
		foreach(PropsGroove tpg in User.propsGrooves)
		{
			if(tpg.isOpen == 1)
			{
				openCount++;
			}
		}
		// Only the number of open grooves is passed, not which ones are open.
		this.SetJNCState(openCount);
	}
	private void InItJNC()
	{
		for(int i=0;i< User.propsGrooves.Count;i++)
		{
			PropsGroove tpg = User.propsGrooves[i];
			if(tpg.isOpen==1)
			{
				// The groove index fixes the item. Index 0 gets 1 and index 1 gets 2. Index 2 gets
				// 4 or 5, and index 3 gets 9 or 10, by the RankData flags. Index 4 keeps whatever
				// daoJuIndex holds and is shown only when that is not 0. Slots are numbered from
				// 1, hence i+1.
				switch(i)
				{
				case 0:
					tpg.SetDaoJu(1);
					this.SetJN(i+1,"ji1");
					break;
				case 1:
					tpg.SetDaoJu(2);
					this.SetJN(i+1,"ji2");
					break;
				case 2:
					if(RankData.buShuOrShiJian==1){
						tpg.SetDaoJu(4);
						this.SetJN(i+1,"ji4");	
					}else{
						tpg.SetDaoJu(5);
						this.SetJN(i+1,"ji5");	
					}
					break;
				case 3:
					if(RankData.fenShuOrShouJi ==1){
						tpg.SetDaoJu(9);
						this.SetJN(i+1,"ji9");
					}else{
						tpg.SetDaoJu(10);
						this.SetJN(i+1,"ji10");
					}
					break;
				case 4:
					if(tpg.daoJuIndex!=0)
						this.SetJN(i+1,"ji"+tpg.daoJuIndex);
					break;
				}
			}
		}
	}

	public void SetJNCState(int num)
	{
		jncs[0] = GameObject.Find("jinengchao_1");
		jncs[1] = GameObject.Find("jinengchao_2");
		jncs[2] = GameObject.Find("jinengchao_3");
		jncs[3] = GameObject.Find("jinengchao_4");
		jncs[4] = GameObject.Find("jinengchao_5");

		// Slot index num is the first one past the open count: it shows the unlock sprite and
		// hides its icon, and every later slot gets the lock and dark background. For example, num
		// 2 leaves slots 0 and 1 untouched, offers slot 2 and locks slots 3 and 4; num 5 changes
		// nothing.
		if(num<5)
		{
			jncs[num].transform.FindChild("suo").gameObject.SetActive(true);
			jncs[num].transform.FindChild("Sprite").gameObject.SetActive(false);
			jncs[num].transform.FindChild("suo").gameObject.GetComponent<UISprite>().spriteName = "jiesuo";
		}

		for(int i=num+1;i<5;i++)
		{
			jncs[i].gameObject.transform.FindChild("suo").gameObject.SetActive(true);
			jncs[i].gameObject.transform.FindChild("suo").gameObject.GetComponent<UISprite>().spriteName= "suo";
			jncs[i].gameObject.GetComponent<UISprite>().spriteName = "andi";
		}
	}
	
	public int OpenJN(int num)
	{
		string node = "jinengchao_"+num.ToString();

		GameObject.Find(node).transform.FindChild("suo").gameObject.SetActive(false);
		GameObject.Find(node).transform.FindChild("tx7.2").gameObject.SetActive(true);

		if(num<5)
		{
			lateJNC = "jinengchao_"+(num+1).ToString();
			// lateJNC carries the next slot's name to LateChange, which Invoke runs one second
			// later.
			Invoke("LateChange",1);
		}
		return num+1;
	}

	private void LateChange()
	{
		string node = lateJNC;
		
		GameObject.Find(node).transform.FindChild("suo").gameObject.SetActive(true);
		GameObject.Find(node).transform.FindChild("suo").gameObject.GetComponent<UISprite>().spriteName= "jiesuo";
		GameObject.Find(node).GetComponent<UISprite>().spriteName = "tubiaodikuang";
	}

	/// <summary>
	/// slot must be 1 to 5; the icon is set even when no count is found, but the count label appears
	/// only for a known item.
	/// </summary>
	public void SetJN(int slot,string spName)
	{
		if(!(slot>=1 && slot<=5))
		{
			return ;
		}

		string node = "jinengchao_"+slot.ToString();

		GameObject.Find(node).transform.FindChild("Sprite").gameObject.SetActive(true);
		GameObject.Find(node).transform.FindChild("Sprite").gameObject.GetComponent<UISprite>().spriteName = spName;
		int number = this.GetDaoJuCount(spName);
		if(number<0){
			return ;
		}
		GameObject.Find(node).transform.FindChild("Label").gameObject.SetActive(true);
		GameObject.Find(node).transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = number.ToString();
		GameObject.Find(node).transform.FindChild("Label").gameObject.GetComponent<UILabel>().overflowMethod=UILabel.Overflow.ResizeFreely;
	}
	
	private int GetDaoJuCount(string spName)
	{
		if(spName.Length<3)
		{
			return -1;
		}

		// The item type is the number after the first two characters, so "ji9" gives 9. The first
		// Props in User.propss with that type supplies the count, and -1 means none was found.
		int daoJuType=int.Parse(spName.Substring(2,spName.Length-2));

		IDictionaryEnumerator enumerator = User.propss.GetEnumerator();
		while (enumerator.MoveNext())
		{
			Props tp =(Props)enumerator.Value;
			if(tp.type ==daoJuType)
			{
				return tp.number;
			}
		}
		return -1;
	}
	
}
