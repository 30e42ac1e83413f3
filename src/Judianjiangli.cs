/*
 * Looks up two labels by global object name in Start; Changejudianjiangli overwrites their text
 * with the given diamonds and time strings.
 */
using UnityEngine;
/// <summary>
/// 局点奖励
/// </summary>
public class Judianjiangli : MonoBehaviour {
	private UILabel huode;
	private UILabel shijian;
	void Start () {
		huode = GameObject.Find("judianjiangli_huode").GetComponent<UILabel>();
		shijian= GameObject.Find("judianjiangli_shijian").GetComponent<UILabel>();
	}
	
	void Update () {
	}

	public void Changejudianjiangli(string diamonds, string time)
	{
		huode.text = diamonds;
		shijian.text = time;
	}
}
