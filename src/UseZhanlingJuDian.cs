using UnityEngine;

public class UseZhanlingJuDian : MonoBehaviour {


	GameObject obj;

	Vector3 endposition;
	public float ss=3;

	// Use this for initialization
	void Start () {
		// Start overwrites the Inspector value of ss with 10.
		ss=10;
		obj=GameObject.Find("RenWuXinXI").transform.FindChild("Panel_judianjiangli_new").FindChild("judianjiangli").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void TanchuZhanglingJuDian(){
	}
}
