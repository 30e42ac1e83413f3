/*
 * Static rankIndex and six lists, three for shengLi entries and three prefixed shiBai; being
 * static, they are shared by every instance, and Start and Update are empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class JieShuShuoMing : MonoBehaviour {

	public static int rankIndex;

    public static List<int> id = new List<int>();
    public static List<string> renWuTetrue = new List<string>();
    public static List<string> shengLiNeiRong = new List<string>();
    public static List<int> shiBaiid = new List<int>();
    public static List<string> shiBairenWuTetrue = new List<string>();
    public static List<string> shiBaiNeiRong = new List<string>();

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
