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
		// num above 3 throws IndexOutOfRange; stars past num are never turned off, so a smaller
		// later call leaves earlier stars lit.
		GameObject[] xingxing=new GameObject[3]; 
		//通关界面星星
		GameObject xinxing31 =transform.FindChild("WanCheng").FindChild("xingxing1").FindChild("xingxing1").gameObject;
		xingxing[0]=xinxing31;
		GameObject xinxing32 =transform.FindChild("WanCheng").FindChild("xingxing2").FindChild("xingxing2").gameObject;
		xingxing[1]=xinxing32;
		GameObject xinxing33 =transform.FindChild("WanCheng").FindChild("xingxing3").FindChild("xingxing3").gameObject; 
		xingxing[2]=xinxing33;
		for(int i=0;i<num;i++)
		{
			xingxing[i].SetActive(true);
		}
	}
}
