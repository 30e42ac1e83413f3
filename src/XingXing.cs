using UnityEngine;

/// <summary>
/// Shows the sibling "tx5.5(Clone)" when this object's TweenScale finishes.
/// </summary>
public class XingXing : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {
        TweenScale temp = this.gameObject.GetComponent<TweenScale>();
        // Requires a TweenScale on the same object. Without one, temp is null and this line
        // throws.
        EventDelegate.Add(temp.onFinished, new EventDelegate.Callback(OnFinished));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OnFinished()
    {
        this.gameObject.transform.parent.FindChild("tx5.5(Clone)").gameObject.SetActive(true);
    }
}
