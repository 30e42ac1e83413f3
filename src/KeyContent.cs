/*
 * Holds a 200-by-8 byte table and returns one row at a time as a fresh 8-byte array.
 */
using UnityEngine;

public class KeyContent : MonoBehaviour
{
	public byte[,] keys = new byte[200, 8];

	void Start ()
	{
	 
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	/// <summary>
	/// index must lie in 0..199, or the indexing throws.
	/// </summary>
	public byte[] GetBytes (int index)
    {
        byte[] row = new byte[8];
        for (int i = 0; i < 8;i ++ ) {
            row[i] = keys[index, i];
        }
		return row;
	}

	string PrintBytes (byte[] bs)
	{
		string str = string.Empty;
		for (int i = 0; i < bs.Length; i++) {
			str += (bs [i] + " ");
		}	   
		return str;
	}

	   
}
