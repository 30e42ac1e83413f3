/*
 * Drifts this object toward where the "TargetBar" object stood 0.2 seconds after Start, moving at
 * most 0.03 units per frame once more than 20 frames have passed.
 */
using UnityEngine;

public class BaoZhaXX : MonoBehaviour {

    GameObject targetBar;
    Vector3 mp;
    Vector3 targetPos;
    int index=0;
    int moveSpeed=5;
    // Use this for initialization
    void Start()
    {
        mp = transform.position;
        targetBar = GameObject.Find("TargetBar");
        Invoke("ResetP",0.2f);
       
    }
    void ResetP()
    {
       
        // Read only once, so later moves of the bar are not followed.
        targetPos =  targetBar.transform.position;
    }
	// Update is called once per frame
	void Update () {
       index++;
       if (index > 20)
       {
           transform.position = Vector3.MoveTowards(transform.position, targetPos, 0.03f);
       }

      
	}
}
