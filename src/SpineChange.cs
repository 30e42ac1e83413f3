/*
 * Creates Spine characters. CreatePeoPle takes a "rw_<id>" name, searches the three static id
 * lists to choose the prefab Nan, Nv or NvX under UI_prefab1/NewPeoPle, instantiates it and sets
 * its skin to the full name.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpineChange : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	public static string[] Nan = new string[]{
		
		"3002","3003","3006","3008","3010","3011","3015","3016","3017","3018","3019","3020","3022","3023","3025",
		
		"3026","3027","3029","3030","3031","3032","3033","3034","3036","3038","3039","3040","3041","3042","3044",
		
		"3045","3046","3049","3050","3051","3052","3054","3056","3057","3058","3060","3062","3063","3064"
		
	};
	
	public static string[] Nv = new string[]{
		"3065c","3004","3013","3021","3028","3037","3043","3047","3048","3053","3055","3059","3061"
	};
	
	public static string[] NvX = new string[]{
		"3065a","3065b","3001","3005","3007","3009","3012","3014","3024","3035"
		
	};  
	
	
	/// <summary>
	/// The lists are checked in order and the first hit wins; an unknown id returns the text
	/// "null", which becomes the prefab path.
	/// </summary>
	string Query(string man){
		
		for(int i = 0; i < Nan.Length;i++){
			if(man == Nan[i]){
				
				return "Nan";
				
			}
		}
		for(int i = 0; i < Nv.Length;i++){
			if(man == Nv[i]){
				
				return "Nv";
				
			}
		}
		for(int i = 0; i < NvX.Length;i++){
			if(man == NvX[i]){
				
				return "NvX";
				
			}
		}
		
		return "null";
		
		
	}

	private static Dictionary<string,int> bu;
	
	public GameObject CreatePeoPle(string peopleName){
		// A name without an underscore makes index 1 throw.
		string peopleData = peopleName.Split('_')[1];
		
		string peopleFoderstring = Query(peopleData);
		
		
		Object prefab = Resources.Load("UI_prefab1/NewPeoPle/"+peopleFoderstring);
		GameObject gos = Object.Instantiate(prefab) as GameObject;
		gos.GetComponent<SkeletonAnimation>().skeleton.SetSkin(peopleName);

		// Only the three 3065 variants start looping "daiji00" on track 1; others keep the
		// prefab's default.
		switch(peopleName)
		{
			
		case "rw_3065a":
		case "rw_3065b":
		case "rw_3065c":
			gos.GetComponent<SkeletonAnimation>().state.SetAnimation(1,"daiji00",true);
			break;
		}  
		return gos;
		
	}
}
