/*
 * Fills wheel slots "zhuanPan/1", "zhuanPan/2" and so on. Each dictionary key becomes a slot's
 * sprite name, and its value becomes the label text after "*". Pressing X fills ten slots with
 * keys ji1 to ji10.
 */
using UnityEngine;
using System.Collections.Generic;

public class HD_DaZhuanPan_Main : MonoBehaviour {

	// Use this for initialization
    public HD_DaZhuanPan_Main() { }
	void Start () {
	}
	void Update () {
		 if (Input.GetKeyDown(KeyCode.X))
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            for (int i = 1; i < 11; i++)
            {
                dic.Add("ji"+i.ToString(), i.ToString());
            }
            SetZhuanPan(dic);
        }
	}
    void SetZhuanPan(Dictionary<string, string> dic)
    {
        int i = 1;
        // One slot per key, numbered from 1 in the order the keys enumerate; for example, the
        // third key fills slot 3.
        foreach (string o in dic.Keys)
        {
            transform.FindChild("zhuanPan/" + i.ToString()).FindChild("Sprite").GetComponent<UISprite>().spriteName = o;
            transform.FindChild("zhuanPan/" + i.ToString()).FindChild("Label").GetComponent<UILabel>().text = "*"+dic[o];
            i++;
        }
    }
}
