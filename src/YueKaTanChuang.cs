using UnityEngine;

public class YueKaTanChuang : MonoBehaviour {

	// 每日奖励
	private UILabel yuekashengyu;
	private UILabel jinrijiangli;

	private GameObject objlingqu;
	private GameObject objyilingqu;
	void Start () {
		yuekashengyu = GameObject.Find ("yuekatanchuang_yueka").GetComponent<UILabel>();
		jinrijiangli = GameObject.Find ("yuekatanchuang_jinri").GetComponent<UILabel>();

		objlingqu = transform.FindChild("yuekashifoulingqu").FindChild("Linwgqu_Button_Use").gameObject;
		objyilingqu = transform.FindChild ("yuekashifoulingqu").FindChild ("yilingqu_Button_Use").gameObject;

		// A value of 0 shows the "already claimed" button; 1 shows the claim button.
		if (User.isTakeRewardMU == 0) {                 //当前没月卡
			objlingqu.SetActive(false);
			objyilingqu.SetActive(true);
		}
		if (User.isTakeRewardMU == 1) {
			objlingqu.SetActive(true);
			objyilingqu.SetActive(false);
		}


		ChangeYueKaTanChuang (User.monthlyNumber.ToString (), Yuekajiangli.shuliang_yueka.ToString ());
	}
	
	// Update is called once per frame
	void Update () {

	}

	// 数据更新
	public void ChangeYueKaTanChuang(string tianshu, string zhuanshi) {
		// tianshu is the number of days left, put into the fixed sentence; zhuanshi is shown as it is.
		yuekashengyu.text = "月卡剩余" + tianshu + "天";
		jinrijiangli.text = zhuanshi;
	}

	// 领取状态判断 true为可以领取
	public void setYueKaButton(bool state) {
		if (state) {
			objlingqu.SetActive(true);
			objyilingqu.SetActive(false);
		}
		else {
			objlingqu.SetActive(false);
			objyilingqu.SetActive(true);
		}
	}
}
