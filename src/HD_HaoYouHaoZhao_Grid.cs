/*
 * Lays out the friend rows vertically after sorting them by their numeric names, then resets the
 * parent scroll view.
 */
using UnityEngine;
using System.Collections.Generic;

public class HD_HaoYouHaoZhao_Grid : MonoBehaviour {

	Transform m_transform;
	/// <summary>
	/// Vertical spacing between rows in local units.
	/// </summary>
	public float CellHeight = 231.94F;
	// Use this for initialization
	void Start () {
		// Reposition uses this cache, so it relies on Start having run first.
		m_transform = transform;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
		
	/// <summary>
	/// Every child name must parse as an int ("000", "001", "100"), or int.Parse throws.
	/// </summary>
	public void Reposition(){
		List<GameObject> list = new List<GameObject>();
		foreach(Transform child in m_transform){
			list.Add(child.gameObject);
		}
		
		// An exchange sort: after each swap num0 takes the smaller value, so slot i ends up
		// holding the lowest number left and the "100" placeholders go last.
		for (int i = 0; i < list.Count; ++i)
			
		{
			string name0 = list[i].gameObject.name;
			int num0 = int.Parse(name0);
			for (int j = i + 1; j < list.Count; ++j)
				
			{
				string name1 = list[j].gameObject.name;
				int num1 = int.Parse(name1);
				
				if (num1<num0)
				{
					GameObject temp= list[i];
					list[i] = list[j];
					list[j] = temp;
					num0 = num1;
				}
			}
		}

		// Row i is placed at y = -i * CellHeight, e.g. row 2 at about -463.88.
		for (int i = 0; i < list.Count; ++i)
		{
			list[i].transform.localPosition= new Vector3(0,- i * CellHeight,0);        

		}
		// Expects the grid's parent to carry a UIScrollView.
		transform.parent.GetComponent<UIScrollView>().ResetPosition();
	
	
	}

}
