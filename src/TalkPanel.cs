using UnityEngine;

public class TalkPanel : MonoBehaviour {
	/// <summary>
	/// -100 means no timer yet; the bubble stays until SetAliveTime is called.
	/// </summary>
	private float aliveTime = -100f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(aliveTime == -100f)
			return ;
		aliveTime -=Time.deltaTime;
		// The bubble destroys itself once its time runs out.
		if(aliveTime <= 0){
			GameObject.Destroy(this.gameObject);
		}
	}

	public void SetAliveTime(float time){
		aliveTime = time;
	}
}
