using UnityEngine;

/// <summary>
/// Skill shot fired from "zidanFaShe" (the bomb item, the bonus round at a level's end): flies to its
/// target tile in 0.3 s and turns it into a bomb tile on arrival.
/// </summary>
public class ZiDanJiNeng : MonoBehaviour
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
			muBiao.GetComponent<PlaySquare>().SetJN(PlaySquare.PlaySquareJN.baoZha);
			Destroy(gameObject);
		}
	}
}
