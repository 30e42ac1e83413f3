/*
 * Shows the integer text of the attached UILabel as digit sprites. Update compares the text each
 * frame with the last value, and on a change ShowNum destroys the old children, adds one UISprite
 * per digit using the parent's atlas, and centers them with a UIGrid.
 */
using UnityEngine;

public class NumParsePicture : MonoBehaviour {
	private string oldScore = "0";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		string strScore = transform.GetComponent<UILabel>().text;

		if(strScore != oldScore){
			
			// The label text must parse as an int, or int.Parse throws.
			ShowNum(int.Parse(strScore));
			
			oldScore = strScore;
		}
	}

	private void ShowNum(int num){

		Transform tf = null;

		tf = this.transform;
		if(tf.childCount > 0)
		{
			foreach(Transform child in tf)
			{
				// Hidden at once, so the grid below lays out only the new digits.
				child.gameObject.SetActive(false);
				Object.Destroy(child.gameObject);
			}
		}
		
		
		
		string strNum = num.ToString();
		
		int length = strNum.ToString().Length;
		
		for (int j = 0; j < length; j++){
			
			GameObject go = new GameObject();
			
			// Names "00" to "09" then "10" keep the Alphabetic grid sort in digit order.
			if(j <= 9){
				go.name = "0"+j.ToString();
			}else{
				go.name = j.ToString();
			}
			go.transform.parent = tf;
			go.transform.localScale = Vector3.one;
			
			go.transform.localRotation = Quaternion.identity;
			
			go.AddComponent("UISprite");


			go.GetComponent<UISprite>().depth = 39;
			go.GetComponent<UISprite>().atlas = tf.GetComponent<UISprite>().atlas;
			
			go.GetComponent<UISprite>().width = 74;
			go.GetComponent<UISprite>().height = 98;
			
			// Each character names its sprite, so 305 yields "3", "0", "5".
			string tempStr = strNum.Substring(j,1);

			go.GetComponent<UISprite>().spriteName = tempStr;
			
			
			
		}

		if(tf.GetComponent<UIGrid>() == null)
			tf.gameObject.AddComponent("UIGrid");
		// A cell width of 100 against the 74-wide sprites leaves a gap between digits.
		tf.GetComponent<UIGrid>().cellWidth = 100;
		tf.GetComponent<UIGrid>().pivot = UIWidget.Pivot.Center;
		tf.GetComponent<UIGrid>().sorting = UIGrid.Sorting.Alphabetic;





		tf.GetComponent<UIGrid>().Reposition();
	}
}
