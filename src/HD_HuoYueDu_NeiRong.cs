/*
 * Shows one activity task row with its goal, point value and progress, coloured and named by
 * whether it is done.
 */
using UnityEngine;

public class HD_HuoYueDu_NeiRong : MonoBehaviour {

	public string nrId;
	public string nrMb;
	public string nrHyd;
	public string nrJd_Current;
	public string nrjd_Max;
	public int nrState;

	UILabel mbLabel;
	UILabel hydLabel;
	UILabel jdLabel;
	/// <summary>
	/// Does not set nrState; SetNrState works that out from the progress.
	/// </summary>
	public HD_HuoYueDu_NeiRong(string nrId,string nrMb,string nrHyd,string nrJd_Current,string nrjd_Max){
		this.nrId = nrId;
		this.nrMb = nrMb;
		this.nrHyd = nrHyd;
		this.nrJd_Current = nrJd_Current;
		this.nrjd_Max = nrjd_Max;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// nrJd_Current and nrjd_Max must be integer strings, or int.Parse throws.
	/// </summary>
	public void SetNrState(HD_HuoYueDu_NeiRong nr){
		FindObj ();
		nrId = nr.nrId;
		nrMb = nr.nrMb;
		nrHyd = nr.nrHyd;
		nrJd_Current = nr.nrJd_Current;
		nrjd_Max = nr.nrjd_Max;
		// Pads the id for name sorting, e.g. "7" becomes "007".
		gameObject.name = nrId.PadLeft (3, '0');
		mbLabel.text = nrMb;
		hydLabel.text = nrHyd;
		//1未完成   2完成
		//判断进度 -
		if (int.Parse (nrJd_Current) < int.Parse (nrjd_Max)) {
			// Unfinished, e.g. "3"/"5": red text and nrState 0; reaching or passing the maximum
			// gives green text and nrState 1.
			nrState1();
			nrState = 0;
		} else {
			nrState2();
			nrState =1;
		}
		jdLabel.text = nrJd_Current + "/" + nrjd_Max;

	}


	void FindObj(){
		if (mbLabel == null) {
			mbLabel = transform.FindChild("MuBiao").GetComponent<UILabel>();
			hydLabel = transform.FindChild("HuoYueDu").GetComponent<UILabel>();
			jdLabel = transform.FindChild("JinDu").GetComponent<UILabel>();
		}
	}

	public void nrState1(){
		Color c = new Color (0.93333334f, 0.49803922f, 0.49803922f, 1);
		mbLabel.color = c;
		hydLabel.color = c;
		jdLabel.color = c;
	
	}
	/// <summary>
	/// Renames finished rows to "100", so in an alphabetically sorted grid they come after padded
	/// ids below 100.
	/// </summary>
	public void nrState2(){
		Color c = new Color (0.41568628f, 0.9019608f, 0.74509805f, 1);
		mbLabel.color = c;
		hydLabel.color = c;
		jdLabel.color = c;
		gameObject.name = 100 + "";
	}

}
