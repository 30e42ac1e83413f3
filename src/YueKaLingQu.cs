using UnityEngine;

public class YueKaLingQu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick() {
		// The server is only asked for the reward when the user has a monthly card. The popup
		// closes either way.
		if (User.isMonthlyUser == 1) {
			GameObject.Find ("Camera").GetComponent<GetDataInterface>().MonthlyUser(User.id);
		}
		GameObject.Find ("yuekatanchuang").GetComponent<SetAnimation> ().Setfalse ();
		
	}
}
