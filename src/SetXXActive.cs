using UnityEngine;

/// <summary>
/// ActiveXX has an empty body, so calling it has no effect.
/// </summary>
public class SetXXActive : MonoBehaviour
{
    private GameObject obj1;
    private GameObject obj2;
    private GameObject obj3;

	// Use this for initialization
	void Start ()
	{
       
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ActiveXX(int num)
    {
    }
}
