/*
 * Pressing K passes a random index to DES.SetKeyContent, then encrypts a fixed string and decrypts
 * that result with the same key, keeping both in fields.
 */
using UnityEngine;
using System;

public class KeyContentTest : MonoBehaviour
{
	string str = "xxsy904";
	string keys = "KEY_PLACEHOLDER";
	string strdes, strdesdecodde;

	public KeyContentTest ()
	{
	}

	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.K)) {
			PrintDESContent ();
		}
	}

	void PrintDESContent ()
	{
		int index = UnityEngine.Random.Range (0, 199);
		DES.SetKeyContent (index);

		strdes = DES.EncryptDES (str, keys);

        strdesdecodde = DES.DecryptDES(strdes, keys);

		index++;
	}
}
