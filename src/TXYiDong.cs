using UnityEngine;

/// <summary>
/// Lightning shot of the volley: flies from where it was fired to its target tile in 0.3 s and
/// clears that tile on arrival.
/// </summary>
public class TXYiDong : MonoBehaviour
{
	private GameObject muBiao;
	private float suDu;

	public void SetMuBiao(GameObject target)
	{
		muBiao = target;
	}

	void Update()
	{
		if (muBiao == null)
		{
			Destroy(gameObject);
			return;
		}
		if (suDu == 0)
		{
			suDu = Vector3.Distance(transform.position, muBiao.transform.position) / 0.3f;
		}
		transform.position = Vector3.MoveTowards(transform.position, muBiao.transform.position, suDu * Time.deltaTime);
		if (transform.position == muBiao.transform.position)
		{
			muBiao.GetComponent<PlaySquare>().isDieJN = true;
			muBiao.GetComponent<PlaySquare>().SetDie();
			Destroy(gameObject);
		}
	}
}
