using UnityEngine;
using System.Text;

public class InputTest : MonoBehaviour 
{
    private UILabel label;
    int len;

	// Use this for initialization
	void Start () 
    {
        label = gameObject.GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            if (label==null)
            {
                label=gameObject.GetComponent<UILabel>();
            }

            // Byte length in GB2312, where a Chinese character takes two bytes and ASCII one.
            len = Encoding.GetEncoding("GB2312").GetBytes(label.text).Length;
        }
	}
}
