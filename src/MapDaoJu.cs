/*
 * Holds one obstacle's type. SetSt changes st, st2 and the sprite, then sets count to 10, which
 * Update counts down once per frame; while count is above zero, SetSt and CheckDaoJu ignore this
 * obstacle, and Start resets count to zero.
 */
using UnityEngine;
//地图上的道具
public class MapDaoJu : MonoBehaviour {
	
	public InItMap.MapDataType st;
	public InItMap.MapDataType st2;
	public Vector2 xy;
	public int count = 0;
	void Start () {

		count = 0;

	}
	
	// Update is called once per frame
	void Update () {
		if(count >0){
			count--;
		}

	}
	public void SetSt(InItMap.MapDataType st){
		if(count > 0){
			return;
		}
		count = 10;
		this.st = st;
		st2 = st;
		if(PlayManagement.logicIndex == 3){
			GetComponent<UISprite>().spriteName = ((int)st)+"_216";
		}else{
			GetComponent<UISprite>().spriteName = ((int)st)+"";
		}

	}
	public void SetSt2(InItMap.MapDataType st){
		this.st2 = st;

	}
	public InItMap.MapDataType GetSt(){
		return st;
	}
}
