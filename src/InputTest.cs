using UnityEngine;
using System.Text;

public class InputTest : MonoBehaviour 
{
    private UILabel test;
    int len;

	// Use this for initialization
	void Start () 
    {
        test = gameObject.GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            if (test==null)
            {
                test=gameObject.GetComponent<UILabel>();
            }

            // Byte length in GB2312, where a Chinese character takes two bytes and ASCII one.
            len = Encoding.GetEncoding("GB2312").GetBytes(test.text).Length;
        }
	}
}
