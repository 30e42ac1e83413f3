/*
 * Finds the GetDataInterface on the Camera object at start. ThreadSentHTTP starts a background
 * thread that only sleeps in 300 ms steps, forever. OnDestroy aborts it so it does not outlive the
 * component.
 */
using UnityEngine;
using System.Threading;

public class TestNetData : MonoBehaviour {
    public GetDataInterface netData;
    private Thread t;
	// Use this for initialization
	void Start () {
        netData = GameObject.Find("Camera").GetComponent<GetDataInterface>();
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI()
    {
    }

    private void OnDestroy()
    {
        if (this.t != null)
        {
            this.t.Abort();
        }
    }
    private void ThreadSentHTTP()
    {
        this.t = new Thread(new ThreadStart(this.MyApplicationThreadFunction));
        this.t.Start();
    }
    private void MyApplicationThreadFunction()
    {
        while (true)
        {
            Thread.Sleep(300);
        }
    }
}
