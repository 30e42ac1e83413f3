/*
 * Tracks a piece named 12 to 15 on a board cell, whose parent name without "kuang" gives that cell
 * as two digits. Each frame it refetches its own square and its four neighbours from
 * PlayManagement.squares. When its own square and the neighbour on its side (12 up, 13 down, 14
 * left, 15 right) are both invalid, it loses one hit point. At 1 point the sprite switches to its
 * "2" variant. At 0 it clears its value from mapdata and mapdata2 and is destroyed.
 */
using UnityEngine;

public class ShenZi : MonoBehaviour {

	private string name;
	private string superName;
	private int shenZiIndex;
	private Vector2 xy;
	private int count;
	private GameObject obj;//本身
	private GameObject upobj;
	private GameObject downobj;
	private GameObject lobj;
	private GameObject robj;	
	private int time;

	public int hp = 4;

	// Use this for initialization
	void Start () {
		//自身
		name = this.gameObject.name;//自身名称
		superName = this.transform.parent.name;//父级名称
		superName = superName.Replace ("kuang", string.Empty);
		if((name != "12" && name != "13" && name != "14" && name != "15") || superName == "map"){
			this.enabled = false;
		}else{
			shenZiIndex = int.Parse(name);		
			// One digit per axis: parent "kuang34" gives x = 3, y = 4 and count = 3 + 4 * line,
			// the index into squares.
			xy.x = int.Parse (superName.Substring (0, 1));
			xy.y = int.Parse (superName.Substring (1, 1));
			count = (int)(xy.x + xy.y * PlayManagement.line);
		}
		InItOBJ ();
	}
	
	// Update is called once per frame
	void Update () {
		if (superName != "map") {
			Check ();
		}
	}

	/// <summary>
	/// 检查该深资是否存活
	/// </summary>
	public void Check(){
		InItOBJ ();
		time++;
		switch (shenZiIndex) {			
		case 12:
			if(upobj != null && obj.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.invalid && upobj.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.invalid && time > 0){
				// After a hit, time has to climb from -100 back above 0, which takes 101 more
				// Check calls, so a lasting invalid state costs at most one point per span.
				time = -100;
				SetHP(-1);
			}
			break;
		case 13:
			if(downobj != null && obj.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.invalid && downobj.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.invalid && time > 0){
				time = -100;
				SetHP(-1);
			}
			break;
		case 14:
			if(lobj != null && obj.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.invalid && lobj.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.invalid && time > 0){
				time = -100;
				SetHP(-1);
			}
			break;
		case 15:
			if(robj != null && obj.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.invalid && robj.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.invalid && time > 0){
				time = -100;
				SetHP(-1);
			}
			break;
		}
	}

	/// <summary>
	/// 生命值增减
	/// </summary>
	/// <param name="hp">Hp.</param>
	public void SetHP(int hp){
		this.hp += hp;
		// With hp starting at 4 and steps of -1, this runs once, on the third hit.
		if (this.hp == 1) {
			this.gameObject.GetComponent<UISprite>().spriteName += "2";
			PlaySoundEffect.PlaySoundAction(22);
		}
		if(this.hp <= 0){
			die();
		}
	}
	/// <summary>
	/// 获取物体
	/// </summary>
	private void InItOBJ(){
		//自身
		obj = PlayManagement.squares [count];
		//上
		try{
			// Out-of-range indices become null through the caught exception, and so do left and
			// right neighbours past the row's ends.
			upobj = PlayManagement.squares [count + PlayManagement.line];
		}catch (System.Exception e){
			upobj = null;
		}
		//下
		try{
			downobj = PlayManagement.squares [count - PlayManagement.line];
		}catch (System.Exception e){
			downobj = null;
		}
		//左
		try{
			lobj = xy.x == 0 ? null : PlayManagement.squares [count - 1];
		}catch (System.Exception e){
			lobj = null;
		}
		//右
		try{
			robj = xy.x == PlayManagement.line - 1 ? null : PlayManagement.squares [count + 1];
		}catch (System.Exception e){
			robj = null;
		}
	}

	/// <summary>
	/// 深资消失
	/// </summary>
	private void die(){
		if (MapData.mapdata [(int)xy.x, (int)xy.y] == shenZiIndex) {
			MapData.mapdata [(int)xy.x, (int)xy.y] = 0;
		}
		if (MapData.mapdata2 [(int)xy.x, (int)xy.y] == shenZiIndex) {
			MapData.mapdata2 [(int)xy.x, (int)xy.y] = 0;
		}
		Destroy (this.gameObject);
	}
}
