/*
 * Runs a row of buttons taken from this object's children. The first click on any button slides
 * the clicked one to 740 and pushes the others aside. It then acts on the button's name, either
 * calling SetFenXiang or sending a request with User.id through the shared GetDataInterface. The
 * next click on any button moves all of them back. The iskai flag alternates between these two
 * states, and Awake must fill huoDongButton before clicks arrive.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Timers;
using LitJson;
public class huoDongOnClick : MonoBehaviour
{

	public List<GameObject> huoDongButton;
	public static GetDataInterface net;
	private GameData gamedata;
	public bool iskai=true;
	public static huoDongOnClick me;

	static Dictionary<string,int> da;

	/// <summary>
	/// Child order at Awake fixes the list order, which moveButton later uses to decide which side
	/// each button leaves to.
	/// </summary>
	void Awake(){
		net = GameObject.Find("Camera").GetComponent<GetDataInterface>();
		huoDongButton = new List<GameObject>();
		foreach(Transform o in this.transform){
			huoDongButton.Add(o.gameObject);

		}
		foreach(GameObject o in huoDongButton){
			UIEventListener.Get(o).onClick = ButtonClick;
		}
	}
	void ButtonClick(GameObject button){
		if(iskai == false){


			foreach(GameObject o in huoDongButton){
				o.GetComponent<ButtonMove>().SetIsMove(true,false,-1,true);
			}
			iskai = true;
			return;
		}
		moveButton(button);
		iskai = false;
	}
	void Start () {
		me = this;
		gamedata = GameObject.Find("Camera").GetComponent<GameData>();
	
	}
	void Update () {

	}
	void moveButton(GameObject onclickButton){
		bool beforeClicked = true;
		// Buttons before the clicked one in child order go to 1200 and those after it go to -1200,
		// because beforeClicked turns false at the clicked one.
		foreach(GameObject o in huoDongButton){
			if(onclickButton.Equals(o)){
				beforeClicked = false;
				o.GetComponent<ButtonMove>().SetIsMove(true,true,740,true);

			}else{
				o.GetComponent<ButtonMove>().SetIsMove(true,true,(beforeClicked==true)?1200:-1200,false);
			}
		}
		switch(onclickButton.name){
		case "Button1":
			ButtonAll.me.button1.SetFenXiang(288,10,2);
				break;  
		case "Button2":
			net.set32(User.id);
				break;
		 case "Button3":

			net.set34(User.id);
				break;
		 case "Button4":

				break;
		 case "Button5":
			net.set39(User.id);
				break;
		 case "Button6":

				break;
		 case "Button7":
			net.set41(User.id);
				break;
		}
	}

	public List<GameObject> GetButtons(){
		return huoDongButton;
	}


}
