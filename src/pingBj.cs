using UnityEngine;
public class pingBj : MonoBehaviour
{

	public int ping;
	public pingBj()
	{
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Destroys this object, then unloads assets that are no longer referenced.
	/// </summary>
	void remove()
	{
		Destroy(this.gameObject);
		Resources.UnloadUnusedAssets();
	}
}
