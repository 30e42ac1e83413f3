/*
 * Spins a prize wheel. Clicking the start button checks the cost and sends set33. Once resetCJ is
 * set, Update calls zhuan, which raises chouJiangIndex and starts acceleration. Speed rises 0.2 a
 * frame up to 26 until five full turns are counted, then the wheel snaps to the angle for jpIndex
 * and slows 0.1 a frame; when it stops, SetErr905 shows that prize's label from jp.
 */
using UnityEngine;

public class ZhuanPan : MonoBehaviour {
	GameObject me;
	GameObject kaishi;
	private const float maxrSpeed = 26;
	private const float jiaSu = 0.2f;
	private const float jianSu = 0.1f;
	public static bool reset;
	public static bool resetCJ;
	private int index=0;
	private bool iszhuan = false;
	public float rSpeed = 0;
	private float quanShu = 0;
	private string shuoming="首次免费";
	private float jiaoZhengJiao = -151+40;
	private string[] jp = new string[]{
		"元素币*2888",
			"收集双倍*1",
			"魔法锤*5",
			"元素币*1888",
			"清屏*2",
			"两个技能*2",
			"么么球*3",
			"刷新*1",
			"增加步数*3",
			"元素币*1288"
	};
	void Awake() {

		kaishi = GameObject.Find("ZhuanPanKaiShi");
		UIEventListener.Get(kaishi).onClick = KaiShi;
	}
	void Start () {
		me = this.gameObject;
		iszhuan = false;
	
	}
	
	// Update is called once per frame
	void Update () {
		if(reset){
			reset = false;
			SetIndex(HuoDongIndex.chouJiangIndex);
		}
		if(resetCJ){
			resetCJ=false;
			zhuan();
		}
		if(rSpeed != 0){
			me.SetActive(false);
			me.SetActive(true);
		}

		if(iszhuan){
			if(	rSpeed < maxrSpeed){
				rSpeed += jiaSu;
				if(rSpeed > maxrSpeed){
					rSpeed = maxrSpeed;

				}
			}

		}else{
			if(rSpeed == maxrSpeed){
				transform.eulerAngles = Vector3.zero;
				// Example: jiaoZhengJiao is -111, so jpIndex 3 sets the wheel to 111 + 2 * 36 =
				// 183 degrees just before it starts slowing.
				transform.Rotate(0,0,-jiaoZhengJiao+(HuoDongIndex.jpIndex-1)*36);
			}
			if (rSpeed != 0 ) {
				rSpeed -= jianSu;
				if (rSpeed < 0) {
					// Reached only on the frame speed drops below zero, so the prize label is
					// shown once per spin.
					huoDongOnClick.net.SetErr905("500",jp[HuoDongIndex.jpIndex-1]);
					rSpeed = 0;
				}
			} 
			

		}
		quanShu += rSpeed;
		// quanShu adds the per-frame speed, so acceleration ends once the summed rotation reaches
		// 1800 degrees.
		if(iszhuan && (int)(quanShu/360)==5){
			iszhuan = false;
		}
		transform.Rotate(0,0,-rSpeed);



	}
	void KaiShi(GameObject button){
		if(rSpeed != 0){
			return;
		}
		string name = button.transform.name;
		if(name == "ZhuanPanKaiShi"){

			// The first draw is free; only when chouJiangIndex is above zero are 20 diamonds
			// needed.
			if(HuoDongIndex.chouJiangIndex>0 && User.diamond<20){
				GameObject.Find("Camera").GetComponent<GetDataInterface>().SetErr905("500","钻石不足，请充值后再试");
				return;
			}
			huoDongOnClick.net.set33(User.id);
				
		}
	}
	void zhuan(){

		// The increment happens before SetIndex, so the label switches from the free text to the
		// cost text after the first spin.
		SetIndex(HuoDongIndex.chouJiangIndex+=1);
		quanShu=0;
		iszhuan = true;

		
	}
	public void SetIndex(int i){
		if(i==0){
			shuoming="首次免费";
		}else{
			shuoming="消耗20钻";
		}
		kaishi.transform.FindChild("Label").GetComponent<UILabel>().text = shuoming;
	}
}
