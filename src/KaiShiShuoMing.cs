/*
 * Static rankIndex and the id, renWuTetrue and neiRong lists, shared by every instance; Start and
 * Update do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class KaiShiShuoMing : MonoBehaviour {
    public static int rankIndex;
    public static List<int> id=new List<int>();
    public static List<string> renWuTetrue = new List<string>();
    public static List<string> neiRong=new List<string>();

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
