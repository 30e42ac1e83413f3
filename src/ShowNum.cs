using UnityEngine;

public class ShowNum : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Throws IndexOutOfRange if the object name has no '_'.
	/// </summary>
	public  void GetNum()
	{
		string[] parts=this.gameObject.name.Split(new char[1]{'_'});
		string num=parts[1];
	}
}
