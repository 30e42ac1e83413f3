/*
 * Shows PlayManagement.gameRank as up to three digit sprites under "shuzi", where "02", "03" and
 * "04" hold hundreds, tens and ones. It hides unused leading slots and widens the sibling "wenzi"
 * grid's cell spacing to fit.
 */
using UnityEngine;

public class YouXiGKS : MonoBehaviour {


	Transform levelNum;


	// Use this for initialization
	void Start () {
		levelNum = transform.FindChild("shuzi");
		int level=PlayManagement.gameRank;
		// E.g. level 47 gives hundreds 0, tens 4 and ones 7 with length 2, so slot 03 shows "4",
		// slot 04 shows "7" and slot 02 is hidden.
		int hundreds=level/100;
		int tens=level%100/10;
		int ones=level%100%10;

		string str=level.ToString();
		int len=str.Length;
		
		// Levels of four or more digits match no branch and leave the sprites unchanged.
		if(len==1)
		{
			levelNum.FindChild("04").GetComponent<UISprite>().spriteName=ones.ToString();
			levelNum.FindChild("03").gameObject.SetActive(false);
			levelNum.FindChild("02").gameObject.SetActive(false);
			levelNum.GetComponent<UIGrid>().Reposition();
			// Cell width grows with the digit count: 50.8 for one digit, 71.29 for two, 86.4 for
			// three.
			levelNum.parent.FindChild("wenzi").GetComponent<UIGrid>().cellWidth = 50.8f;
			levelNum.parent.FindChild("wenzi").GetComponent<UIGrid>().Reposition();
		}
		else if(len==2)
		{
			levelNum.FindChild("03").GetComponent<UISprite>().spriteName=tens.ToString();
			levelNum.FindChild("04").GetComponent<UISprite>().spriteName=ones.ToString();
			levelNum.FindChild("02").gameObject.SetActive(false);
			levelNum.GetComponent<UIGrid>().Reposition();
			levelNum.parent.FindChild("wenzi").GetComponent<UIGrid>().cellWidth = 71.29f;
			levelNum.parent.FindChild("wenzi").GetComponent<UIGrid>().Reposition();
		}
		else if(len==3)
		{
			levelNum.FindChild("02").GetComponent<UISprite>().spriteName=hundreds.ToString();
			levelNum.FindChild("03").GetComponent<UISprite>().spriteName=tens.ToString();
			levelNum.FindChild("04").GetComponent<UISprite>().spriteName=ones.ToString();
			levelNum.GetComponent<UIGrid>().Reposition();
			levelNum.parent.FindChild("wenzi").GetComponent<UIGrid>().cellWidth = 86.4f;
			levelNum.parent.FindChild("wenzi").GetComponent<UIGrid>().Reposition();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
