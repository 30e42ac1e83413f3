using UnityEngine;

/// <summary>
/// Shows the level number with up to three digit sprites (02 hundreds, 03 tens, 04 ones). Unused
/// digits are hidden, and the "wenzi" grid spacing is widened to suit the digit count.
/// </summary>
public class YouXiGKS : MonoBehaviour {


	Transform levelNum;


	// Use this for initialization
	void Start () {
		levelNum = transform.FindChild("shuzi");
		// Levels of four or more digits match no branch below, so the digit sprites are left as
		// they are.
		int a=int.Parse(PlayManagement.gameRank.ToString());
		int a1=a/100;
		int a2=a%100/10;
		int a3=a%100%10;

		string str=a.ToString();
		int len=str.Length;
		
		if(len==1)
		{
			((Transform)levelNum.FindChild("04")).GetComponent<UISprite>().spriteName=a3.ToString();
			((Transform)levelNum.FindChild("03")).gameObject.SetActive(false);
			((Transform)levelNum.FindChild("02")).gameObject.SetActive(false);
			levelNum.GetComponent<UIGrid>().Reposition();
			levelNum.parent.FindChild("wenzi").GetComponent<UIGrid>().cellWidth = 50.8f;
			levelNum.parent.FindChild("wenzi").GetComponent<UIGrid>().Reposition();
		}
		else if(len==2)
		{
			((Transform)levelNum.FindChild("03")).GetComponent<UISprite>().spriteName=a2.ToString();
			((Transform)levelNum.FindChild("04")).GetComponent<UISprite>().spriteName=a3.ToString();
			((Transform)levelNum.FindChild("02")).gameObject.SetActive(false);
			levelNum.GetComponent<UIGrid>().Reposition();
			levelNum.parent.FindChild("wenzi").GetComponent<UIGrid>().cellWidth = 71.29f;
			levelNum.parent.FindChild("wenzi").GetComponent<UIGrid>().Reposition();
		}
		else if(len==3)
		{
			((Transform)levelNum.FindChild("02")).GetComponent<UISprite>().spriteName=a1.ToString();
			((Transform)levelNum.FindChild("03")).GetComponent<UISprite>().spriteName=a2.ToString();
			((Transform)levelNum.FindChild("04")).GetComponent<UISprite>().spriteName=a3.ToString();
			levelNum.GetComponent<UIGrid>().Reposition();
			levelNum.parent.FindChild("wenzi").GetComponent<UIGrid>().cellWidth = 86.4f;
			levelNum.parent.FindChild("wenzi").GetComponent<UIGrid>().Reposition();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
