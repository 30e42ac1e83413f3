using UnityEngine;

public class guankajiangli : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Copies the entry's name, score and zs into the three labels as text.
	/// </summary>
	public void setMessage(BossGK gk)
	{
		transform.FindChild("xingming").GetComponent<UILabel>().text=gk.name.ToString();
		transform.FindChild("guanka").GetComponent<UILabel>().text=gk.score.ToString();
		transform.FindChild("jiangli").GetComponent<UILabel>().text=gk.zs.ToString();
	}
}
