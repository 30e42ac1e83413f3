/*
 * Moves a menu button to a target height and opens or closes its leirong panel; SetIsMove sets the
 * target and flags, and Update steps toward them each frame.
 */
using UnityEngine;

public class ButtonMove : MonoBehaviour {


	float moveSpeed=50f;
	float moveSpeed2=10f;

	bool AorB;
	bool isMove;
	float y;
	float originalY;

	Vector3 mb = Vector3.one;

	//本体选中
	bool xuanZhong;
	UIPanel  pl ;
	// Use this for initialization
	void Start () {
		y = transform.localPosition.y;
		originalY = transform.localPosition.y;
		pl = transform.FindChild("leirong").GetComponent <UIPanel>();


	}
	
	// Update is called once per frame
	void Update () {
		//选中的打开背景板
		if(xuanZhong){
			if(AorB){
	// Opening adds 100 height per frame up to 3500, which takes 35 frames from 0; closing removes
	// 200 per frame.
	if(pl.height <3500f){
		pl.SetRect(0, 0, 1000, pl.height+100);
		pl.alpha+=0.043f;
				}
			}else{
				if(pl.height >0f){
					pl.alpha-=0.06f;
					pl.SetRect(0, 0, 1000, pl.height-200);
				}

			}
		}
		if(isMove){
			if(AorB){
				// When AorB is set the move is linear, at most 50 units a frame; otherwise it
				// eases, closing about a sixth of the gap per frame at 60 fps.
				mb = Vector3.MoveTowards(transform.localPosition,new Vector3(0,y,0),moveSpeed);
				transform.localPosition = mb;
				float dis = Mathf.Abs(y - mb.y);
				if(dis<1){
					isMove = false;
				}
			}else{
				float _y = Mathf.Lerp(transform.localPosition.y,y,Time.deltaTime*moveSpeed2);
				mb.Set(0,_y,0);
				transform.localPosition = mb;
				float dis = Mathf.Abs(y - _y);
				if(dis<1){
					isMove = false;
				}
			}
		}
	}
	//v-是否执行移动，v2-是向上还是向下移动
	public void SetIsMove(bool v,bool v2,float y,bool xuanZhong){
		//标志也要移动。
		if(!v2){
			transform.FindChild("Background").transform.FindChild("xiala").GetComponent<UISprite>().spriteName = "caidan";
		}else{
			transform.FindChild("Background").transform.FindChild("xiala").GetComponent<UISprite>().spriteName = "xialacaidan";
		}

		isMove = v;
		AorB = v2;
		this.xuanZhong = xuanZhong;
		// -1 means go back to the height recorded in Start.
		if(y==-1f){
			this.y = originalY;
		}else{
			this.y = y;
		}
	}
}
