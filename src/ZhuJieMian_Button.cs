using UnityEngine;

public class ZhuJieMian_Button : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public  void ChangeXX(int num)
	{
		// Stars up to num are turned on and the others off, so a smaller later call hides them.
		GameObject[] xingxing=new GameObject[3]; 
		//通关界面星星
		xingxing[0]=transform.FindChild("WanCheng").FindChild("xingxing1").FindChild("xingxing1").gameObject;
		xingxing[1]=transform.FindChild("WanCheng").FindChild("xingxing2").FindChild("xingxing2").gameObject;
		xingxing[2]=transform.FindChild("WanCheng").FindChild("xingxing3").FindChild("xingxing3").gameObject; 
		for(int i=0;i<xingxing.Length;i++)
		{
			xingxing[i].SetActive(i<num);
		}
	}
}
