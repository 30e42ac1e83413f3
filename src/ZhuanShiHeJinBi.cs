using UnityEngine;

/// <summary>
/// Shows money and diamonds once in Start. Later changes are not reflected.
/// </summary>
public class ZhuanShiHeJinBi : MonoBehaviour {
	private UILabel money;
	private UILabel zuanshi;
	// Use this for initialization
	void Start () {
	    money = transform.FindChild("Sprite1").FindChild("money").GetComponent<UILabel>();       
		zuanshi = transform.FindChild("Sprite1").FindChild("zuanshi").GetComponent<UILabel>();
		money.text = User.money.ToString();
		zuanshi.text = User.diamond.ToString();  
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
