/*
 * Runs effects on the first child. "tx5.2" or "tx4" blinks on for 3 s and off for a random 8–15 s,
 * and "tx5.1" rotates 5 degrees about z every frame. Under a "zhanlingjudian" great-grandparent,
 * child "tx6.1-2" blinks on for 2 s and off for 10–25 s, on layer 8. Both blinks share time, which
 * starts at 0, so the first eligible frame turns the effect on.
 */
using UnityEngine;

public class SetFX : MonoBehaviour {
    GameObject obj;

    float time;
	void Start () 
    {
        obj = transform.GetChild(0).gameObject;
        obj.SetActive(false);
	}
    void Update()
    {
        SetTX();
    }
    void SetTX()
    {
        if(obj.name=="tx5.2" || obj.name == "tx4")
        {
            time -= Time.deltaTime;
            if (time <= 0)
            {
                if (!obj.activeSelf)
                {
                    obj.SetActive(true);
                    time = 3;
                }
                else
                {
                    obj.SetActive(false);
                    time = Random.Range(8f, 15f);
                }
            }
        }
        if(obj.name == "tx5.1")
        {
            gameObject.transform.Rotate(new Vector3(0,0,5));
        }

		if(transform.parent.parent.parent.name=="zhanlingjudian")
		{
			time -= Time.deltaTime;
			if (time <= 0)
			{
				if(!transform.FindChild("tx6.1-2").gameObject.activeSelf)
				{
					transform.FindChild("tx6.1-2").gameObject.layer = 8;
					transform.FindChild("tx6.1-2").gameObject.SetActive(true);
					time = 2;
				}
				else
				{
					transform.FindChild("tx6.1-2").gameObject.SetActive(false);
					time = Random.Range (10f, 25f);
				}
			}
		}
    }
}
