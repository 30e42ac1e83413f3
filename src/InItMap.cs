/*
 * Builds and updates the obstacle layer on a grid of cells named "kuang" followed by x and y. InIt
 * places an obstacle prefab under a cell. checkMapDJ, CheckJNDaoJu and CheckMoFaChui find
 * obstacles at a cell or its neighbours and act on them, mostly through CheckDaoJu, which steps an
 * obstacle down a level, plays an effect or destroys it. Each obstacle's GameObject name is its
 * MapDataType number, so lookups parse child names and take the highest one that is not a portal
 * type. For logicIndex 3 the neighbours also include two cells at x-1 and x+1 whose row is chosen
 * by column parity.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
//根据地图去生成
public class InItMap : MonoBehaviour {



	// Use this for initialization

	void Start () {
	

	}
	
	// Update is called once per frame
	void Update () {
	

	}

	/// <summary>
	/// Only values from bing1 through chuanSongMenRu create an object; bing1 falls through into the
	/// shared branch, while diMian through caiSeNiao and any other index do nothing.
	/// </summary>
	public void InIt(int index, int x, int y){
		switch((MapDataType)index){

		case MapDataType.diMian:
			break;
		case MapDataType.hengXiao:
			break;
		case MapDataType.shuXiao:
			break;
		case MapDataType.baoZha:
			break;
		case MapDataType.caiSeNiao:
			break;
		case MapDataType.bing1:

		case MapDataType.bing2:
		case MapDataType.bingXue1:
		case MapDataType.bingXue2:
		case MapDataType.bingXue3:
		case MapDataType.bingXue4:
		case MapDataType.shengZiShang:
		case MapDataType.shengZiXia:
		case MapDataType.shengZiZuo:
		case MapDataType.shengZiYou:
		case MapDataType.chuanSongMenChu:
		case MapDataType.chuanSongMenRu:
			// The loaded prefab must carry UISprite and MapDaoJu components, or the calls below
			// throw.
			GameObject sp = Instantiate(Resources.Load("Squares/obstacle"), Vector3.zero, transform.rotation) as GameObject;

			UISprite sprite = sp.GetComponent<UISprite>();
			// For logicIndex 3 the sprite is a fixed 226 by 192 and uses the "_216" name suffix,
			// the same suffix MapDaoJu.SetSt picks; otherwise it takes the board's cell size.
			if(PlayManagement.logicIndex==3){
				sprite.width = 226;
				sprite.height = 192;
				sprite.spriteName = index+"_216";
			}else{
				sprite.width = PlayManagement.kuangWidth;
				sprite.height = PlayManagement.kuangHeight;
				sprite.spriteName = index+"";
			}
			// Later lookups depend on this name: they parse child names with int.Parse and find
			// the object again by that number.
			sp.name = index+"";


			// Cell names join x and y with no separator, so x 1 and y 2 give "kuang12"; the cell
			// must exist or this line throws.
			sp.gameObject.transform.parent = GameObject.Find("kuang"+x+y).transform;
		
			// Copying the parent's scale and then zeroing the local position centres the obstacle
			// in its cell.
			sp.transform.localScale = sp.transform.parent.localScale;
			sp.transform.localPosition = Vector3.zero;

			sp.GetComponent<MapDaoJu>().SetSt((MapDataType)index);
			sp.GetComponent<MapDaoJu>().xy.x = x;
			sp.GetComponent<MapDaoJu>().xy.y = y;

			InItSpuareTeShuST((MapDataType)index,x,y,sp);
				break;

		}





	}




	/// <summary>
	/// Portal types draw at depth 4 and every other obstacle at depth 3, so portals stay above
	/// other obstacles in the same cell.
	/// </summary>
	public void InItSpuareTeShuST(MapDataType index,int x , int y ,GameObject mpDaoJu){
		if(index == MapDataType.chuanSongMenRu|| index == MapDataType.chuanSongMenChu){
			mpDaoJu.GetComponent<UISprite>().depth = 4;
		}else{
			mpDaoJu.GetComponent<UISprite>().depth = 3;

		}

	}

	/// <summary>
	/// Does nothing while GameControl.isQingPing is set. With isDieJN only the obstacle on the cell
	/// itself is checked; otherwise the cell, its four side neighbours and, for logicIndex 3, two
	/// more cells are checked, and after that the four side squares lose a maoQiu or duSu skill.
	/// </summary>
	public static void checkMapDJ(Vector2 v2, bool isDieJN){
		if(GameControl.isQingPing){
			return;
		}
		int x = (int)v2.x;
		int y = (int)v2.y;
		
		GameObject dianqian,shang,xia,zuo,you,shang2=null,you2=null;
		// Every lookup follows this pattern: take the highest child name that is not a portal
		// type. For example, children "6" and "17" give "6", because 17 is chuanSongMenChu. A
		// missing cell, a cell with no usable child (max stays -1, so FindChild returns null and
		// .gameObject throws) or a non-numeric name ends in the catch and leaves that neighbour
		// null.
		try{
			int max = -1;
			Transform transform = GameObject.Find("kuang"+x+y).transform;
			foreach(Transform o in transform){
				int a = int.Parse(o.gameObject.name);
				if(a != (int)MapDataType.chuanSongMenRu && a!=(int)MapDataType.chuanSongMenChu && a>max){
					max = a;
				}
			}
			dianqian = transform.FindChild(max+"").gameObject;
		}catch(Exception e){
			dianqian = null;
		}
		try{
			int max = -1;
			// shang is the cell at y+1 and xia the one at y-1, while zuo and you below use x-1 and
			// x+1.
			Transform transform = GameObject.Find("kuang"+x+(y+1)).transform;
			foreach(Transform o in transform){
				int a = int.Parse(o.gameObject.name);
				if(a!=(int)MapDataType.chuanSongMenRu && a!=(int)MapDataType.chuanSongMenChu && a>max){
					max = a;
				}
			}
			shang = transform.FindChild(max+"").gameObject;

		}
		catch(Exception e){
			shang = null;
		}
		try{
			int max = -1;
			Transform transform = GameObject.Find("kuang"+x+(y-1)).transform;
			foreach(Transform o in transform){
				int a = int.Parse(o.gameObject.name);
				if(a!=(int)MapDataType.chuanSongMenRu && a!=(int)MapDataType.chuanSongMenChu && a>max){
					max = a;
				}
			}
			xia = transform.FindChild(max+"").gameObject;

		}
		catch(Exception e){
			xia = null;
		}
		try{
			int max = -1;
			Transform transform = GameObject.Find("kuang"+(x-1)+y).transform;
			foreach(Transform o in transform){
				int a = int.Parse(o.gameObject.name);
				if(a!= (int)MapDataType.chuanSongMenRu && a!= (int)MapDataType.chuanSongMenChu && a>max){
					max = a;
				}
			}
			zuo = transform.FindChild(max+"").gameObject;

		}
		catch(Exception e){
			zuo = null;
		}
		try{
			int max = -1;
			Transform transform = GameObject.Find("kuang"+(x+1)+y).transform;
			foreach(Transform o in transform){
				int a = int.Parse(o.gameObject.name);
				if(a!=(int)MapDataType.chuanSongMenRu && a!= (int)MapDataType.chuanSongMenChu && a>max){
					max = a;
				}
			}
			you = transform.FindChild(max+"").gameObject;

		}
		catch(Exception e){
			you = null;
		}
		if(PlayManagement.logicIndex == 3){
			try{
				int max = -1;
				Transform transform = null;
				if(x%2 == 0){
					
					 transform = GameObject.Find("kuang"+(x+1)+""+(y+1)).transform;

				}else{
					transform = GameObject.Find("kuang"+(x+1)+""+(y-1)).transform;
				}

				foreach(Transform o in transform){
					int a = int.Parse(o.gameObject.name);
					if(a!=(int)MapDataType.chuanSongMenChu &&a!=(int)MapDataType.chuanSongMenRu && a>max){
						max = a;
					}
				}
				you2 = transform.FindChild(max+"").gameObject;
				
			}
			catch(Exception e){
				you2 = null;
				
			}
			// This lookup runs after the one above and sets you2's final value, including null
			// from its catch. It uses the opposite row choice, so even x ends at (x+1, y-1) and
			// odd x at (x+1, y+1); shang2 below resolves the same way at x-1.
			try{
				int max = -1;
				Transform transform = null;
				if(x%2 != 0){

					transform = GameObject.Find("kuang"+(x+1)+""+(y+1)).transform;

				}else{
					transform = GameObject.Find("kuang"+(x+1)+""+(y-1)).transform;

				}

				foreach(Transform o in transform){
					int a = int.Parse(o.gameObject.name);
					if(a!= (int)MapDataType.chuanSongMenChu && a!= (int)MapDataType.chuanSongMenRu && a>max){
						max = a;
					}
				}
				you2 = transform.FindChild(max+"").gameObject;
				
			}
			catch(Exception e){
				you2 = null;
				
			}


			try{
				int max = -1;
				Transform transform = null;
				if(x%2 == 0){
					
					transform = GameObject.Find("kuang"+(x-1)+""+(y+1)).transform;

				}else{
					transform = GameObject.Find("kuang"+(x-1)+""+(y-1)).transform;

				}

				foreach(Transform o in transform){
					int a = int.Parse(o.gameObject.name);
					if(a!=(int)MapDataType.chuanSongMenRu && a!=(int)MapDataType.chuanSongMenChu && a>max){
						max = a;
					}
				}
				shang2 = transform.FindChild(max+"").gameObject;
				
			}
			catch(Exception e){
				shang2 = null;
				
			}
			try{
				int max = -1;
				Transform transform = null;
				if(x%2 != 0){
					
					transform = GameObject.Find("kuang"+(x-1)+""+(y+1)).transform;

				}else{
					transform = GameObject.Find("kuang"+(x-1)+""+(y-1)).transform;

				}

				foreach(Transform o in transform){
					int a = int.Parse(o.gameObject.name);
					if(a!=(int)MapDataType.chuanSongMenRu && a!=(int)MapDataType.chuanSongMenChu && a>max){
						max = a;
					}
				}
				shang2 = transform.FindChild(max+"").gameObject;
				
			}
			catch(Exception e){
				shang2 = null;
				
			}


		}
		
		// With isDieJN the neighbours looked up above are ignored and no skills are cleared.
		if(isDieJN){
			CheckDaoJu(dianqian,true);
			return;
		}
		// Only the cell itself is checked with isMe true. bing1, bing2 and shuTeng therefore
		// change only there, while bingXue obstacles and maoQiu also react from neighbouring
		// cells.
		CheckDaoJu(dianqian,true);
		CheckDaoJu(shang,false);
		CheckDaoJu(xia,false);
		CheckDaoJu(zuo,false);
		CheckDaoJu(you,false);
		CheckDaoJu(shang2,false);
		CheckDaoJu(you2,false);
		// The four passes handle offsets (0,1), (0,-1), (-1,0) and (1,0); a missing or off-board
		// square skips to the next pass.
		for(int i = 0 ; i < 4; i++){
			GameObject jiNeng = null;
			PlaySquare p = null;
			if(i == 0){
				jiNeng = GetOBJ(v2,0,1);
				if(jiNeng == null){
					continue;
				}
				p = jiNeng.GetComponent<PlaySquare>();
				// A duSu square is taken out of PlayManagement.dusu and isDuSU is raised before
				// its skill is cleared; both maoQiu and duSu squares become wu and lose their
				// child objects.
				if(p.GetJN() == PlaySquare.PlaySquareJN.duSu){
					PlayManagement.dusu.Remove(jiNeng);
					PlayManagement.isDuSU = true;
				}
				if(p.GetJN() == PlaySquare.PlaySquareJN.maoQiu || p.GetJN() == PlaySquare.PlaySquareJN.duSu){
					p.SetJN(PlaySquare.PlaySquareJN.wu);
					RemoveAllOBJ(p.transform);
				}
			}
			if(i == 1){
				jiNeng = GetOBJ(v2,0,-1);
				if(jiNeng == null){
					continue;
				}
				 p = jiNeng.GetComponent<PlaySquare>();
				if(p.GetJN() == PlaySquare.PlaySquareJN.duSu){
					PlayManagement.dusu.Remove(jiNeng);
					PlayManagement.isDuSU = true;
				}
				if(p.GetJN() == PlaySquare.PlaySquareJN.maoQiu || p.GetJN() == PlaySquare.PlaySquareJN.duSu){
					p.SetJN(PlaySquare.PlaySquareJN.wu);
					RemoveAllOBJ(p.transform);
				}
			}
			if(i == 2){
				jiNeng = GetOBJ(v2,-1,0);
				if(jiNeng == null){
					continue;
				}
				 p = jiNeng.GetComponent<PlaySquare>();
				if(p.GetJN() == PlaySquare.PlaySquareJN.duSu){
					PlayManagement.dusu.Remove(jiNeng);
					PlayManagement.isDuSU = true;
				}
				if(p.GetJN() == PlaySquare.PlaySquareJN.maoQiu || p.GetJN() == PlaySquare.PlaySquareJN.duSu){
					p.SetJN(PlaySquare.PlaySquareJN.wu);
					RemoveAllOBJ(p.transform);
				}
			}
			if(i == 3){
				jiNeng = GetOBJ(v2,1,0);
				if(jiNeng == null){
					continue;
				}
				 p = jiNeng.GetComponent<PlaySquare>();
				if(p.GetJN() == PlaySquare.PlaySquareJN.duSu){
					PlayManagement.dusu.Remove(jiNeng);
					PlayManagement.isDuSU = true;
				}
				if(p.GetJN() == PlaySquare.PlaySquareJN.maoQiu || p.GetJN() == PlaySquare.PlaySquareJN.duSu){
					p.SetJN(PlaySquare.PlaySquareJN.wu);
					RemoveAllOBJ(p.transform);
				}
			}



		}
	}
	/// <summary>
	/// Any exception from the index lookup is caught, so a point outside PlayManagement.squares
	/// returns null instead of throwing.
	/// </summary>
	private static GameObject GetOBJ(Vector2 v, int x,int y){
		GameObject square = null;
		try{
			// Board index = x + y * line. For example, with line 9, cell (2,3) gives 29. A cell
			// outside its row or the board yields null.
			int point = (int)(v.x+x+(v.y+y)*PlayManagement.line);
			
			square = v.x+x < 0 || v.x+x >= PlayManagement.line ? null : PlayManagement.squares[point];
		}
		catch(Exception e){
			square = null;
		}
		
		return square;
		
	}
	/// <summary>
	/// Destroys children from the last down to index 1, so the first child stays, then destroys the
	/// child named "jn". Destroy takes effect at frame end, so childCount does not shrink during
	/// the loop.
	/// </summary>
	private static void RemoveAllOBJ(Transform t){
		if(t == null){
			return;
		}

		for(int i = t.childCount-1 ; i > 0; i --){
			Destroy(t.GetChild(i).gameObject);
		}
		
		GameObject jn = t.FindChild("jn").gameObject;
		if(jn != null){
			
			Destroy(jn);
		}

	}
	/// <summary>
	/// Sends every child of one cell, portals included, to CheckDaoJu with isMe false; a cell that
	/// isn't found does nothing.
	/// </summary>
	public static void CheckJNDaoJu(Vector2 xy){
		
		GameObject  md = GameObject.Find("kuang"+(int)xy.x+""+(int)xy.y);
		if(md!=null){
			foreach(Transform o in md.transform){
			
				CheckDaoJu(o.gameObject,false);


			}
		}
	}


	/// <summary>
	/// Skips null objects, objects with no MapDaoJu, and any whose count is still above zero after
	/// a recent SetSt. bingXue4, bingXue3 and bingXue2 each step one level lower whatever isMe is.
	/// For example, bingXue3 becomes bingXue2, ignores hits for the next ten frames, then becomes
	/// bingXue1, and a later hit destroys it. bing2 becomes bing1 only for isMe, and shuTeng goes
	/// only for isMe, while maoQiu is always destroyed.
	/// </summary>
	public static void CheckDaoJu(GameObject daoJu, bool isMe){
		if(daoJu==null){
			return;
		}
		MapDaoJu mapDaoJu = daoJu.GetComponent<MapDaoJu>();
		if(mapDaoJu == null){
			return;
		}
		
		if(mapDaoJu.count>0){
			return;
		}


	
		switch(mapDaoJu.GetSt())
		{
		case MapDataType.bing1:
			// bing1 is destroyed only while st2 isn't nul, and only for the cell itself.
			if(daoJu.GetComponent<MapDaoJu>().st2 == MapDataType.nul){
				break ;
			}
			if(isMe){
				if(daoJu!=null){

					if(PlayManagement.logicIndex == 3){
						PlaySquare.eff.AddEffects(daoJu.transform, Effects.jiNeng.shuiJing6);
					}else{
						PlaySquare.eff.AddEffects(daoJu.transform, Effects.jiNeng.shuiJing);
					}

					GameObject obj = daoJu.transform.parent.gameObject;
					String daoJuName = daoJu.name;
					// Setting st2 to nul first stops a second check in the same frame from
					// replaying the effect, because the destroyed object still exists until the
					// frame ends.
					daoJu.GetComponent<MapDaoJu>().SetSt2(MapDataType.nul);
					Destroy(daoJu);


					Destroy(obj.transform.FindChild(daoJuName));
				}
			}

				break;
		case MapDataType.bing2:
			if(isMe){
				if(PlayManagement.logicIndex == 3){
					PlaySquare.eff.AddEffects(daoJu.transform, Effects.jiNeng.shuiJing6);
				}else{
					PlaySquare.eff.AddEffects(daoJu.transform, Effects.jiNeng.shuiJing);
				}
				// SetSt also sets st2 to bing1, so the bing1 branch can destroy it on a later
				// check.
				mapDaoJu.SetSt(MapDataType.bing1);

			}
				break;
		case MapDataType.bingXue1:
			// bingXue1 is cleared only while st2 still equals it, and clearing it marks the square
			// under it invalid.
			if(daoJu.GetComponent<MapDaoJu>().st2 != MapDataType.bingXue1){
				break ;
			}
			
			if(daoJu!=null){


				// Moving st2 to diMian before the destroy keeps a repeat check in the same frame
				// from acting again.
				daoJu.GetComponent<MapDaoJu>().SetSt2(MapDataType.diMian);
				
				if(PlayManagement.logicIndex == 3){
					PlaySquare.eff.AddEffects(daoJu.transform, Effects.jiNeng.fenYin1_6);
				}else{
					PlaySquare.eff.AddEffects(daoJu.transform, Effects.jiNeng.fenYin1);
				}
				
				// The square is found with x + y * line, the same layout GetOBJ uses.
				PlaySquare ps = PlayManagement.squares[(int)(mapDaoJu.xy.x+mapDaoJu.xy.y*PlayManagement.line)].GetComponent<PlaySquare>();
				ps.SetST(PlaySquare.PlaySquareST.invalid);
				
				GameObject obj = daoJu.transform.parent.gameObject;
				String daoJuName = daoJu.name;
				
				Destroy(daoJu);
				Destroy(obj.transform.FindChild(daoJuName));
				
				
			}
				break;
		case MapDataType.bingXue2:
			if(PlayManagement.logicIndex == 3){
				PlaySquare.eff.AddEffects(daoJu.transform, Effects.jiNeng.fenYin2_6);
			}else{
				PlaySquare.eff.AddEffects(daoJu.transform, Effects.jiNeng.fenYin2);
			}
				mapDaoJu.SetSt(MapDataType.bingXue1);
				break;
		case MapDataType.bingXue3:
			if(PlayManagement.logicIndex == 3){
				PlaySquare.eff.AddEffects(daoJu.transform, Effects.jiNeng.fenYin3_6);
			}else{
				PlaySquare.eff.AddEffects(daoJu.transform, Effects.jiNeng.fenYin3);
			}

				mapDaoJu.SetSt(MapDataType.bingXue2);
				break;
		case MapDataType.bingXue4:
			if(PlayManagement.logicIndex == 3){
				PlaySquare.eff.AddEffects(daoJu.transform, Effects.jiNeng.fenYin4_6);
			}else{
				PlaySquare.eff.AddEffects(daoJu.transform, Effects.jiNeng.fenYin4);
			}

				mapDaoJu.SetSt(MapDataType.bingXue3);
				break;
		case MapDataType.shuTeng:
			if(isMe){
				Destroy(daoJu);
			}
				break;

		case  MapDataType.maoQiu:
			Destroy(daoJu);
				break;



			
		}

	}
	/// <summary>
	/// The hammer always destroys the top obstacle other than a portal. Ice types first make a
	/// score object by way of YouXi.CreateYS.
	/// </summary>
	public static void CheckMoFaChui(GameObject obj){
		// Uses the same highest non-portal child rule as checkMapDJ on the cell object passed in;
		// a cell with no usable child returns with no effect.
		GameObject daoJu = null;
		try{
			int max = -1;
			foreach(Transform o in obj.transform){
				int a = int.Parse(o.gameObject.name);

				if(a != (int)MapDataType.chuanSongMenRu && a != (int)MapDataType.chuanSongMenChu && a>max){
					max = a;
				}
			}
			daoJu = obj.transform.FindChild(max+"").gameObject;
		}catch(Exception e){
			daoJu = null;
		}

		if(daoJu == null){
			return;
		}
		MapDaoJu mapDaoJu = daoJu.GetComponent<MapDaoJu>();
		if(mapDaoJu == null){
			return;
		}
		// count is not checked here, so the hammer acts even right after a state change.
		switch(mapDaoJu.GetSt())
		{
		case MapDataType.bing1:
		case MapDataType.bing2:
			GameObject.Find("UI").transform.FindChild("Score").GetComponent<YouXi>().CreateYS(daoJu);
				break;
			
		case MapDataType.bingXue1:
			GameObject.Find("UI").transform.FindChild("Score").GetComponent<YouXi>().CreateYS(daoJu);
				break;
			
		case MapDataType.bingXue2:

			break;
			
		case MapDataType.bingXue3:

			break;
			
		case MapDataType.bingXue4:

			break;
			
		case MapDataType.shuTeng:

				break;	
		}
		
		
		
		// bingXue2 to bingXue4 and shuTeng make no score object, yet they are destroyed too.
		Destroy(daoJu);
		
	}

	/// <summary>
	/// Values start at 1 and count up, so diMian is 1, chuanSongMenChu 17, chuanSongMenRu 18 and
	/// nul 22; these numbers serve as object names and sprite-name prefixes.
	/// </summary>
	public enum MapDataType:int{
		diMian = 1,hengXiao,shuXiao,baoZha,caiSeNiao,bing1,bing2,bingXue1,bingXue2,bingXue3,bingXue4,shengZiShang,shengZiXia,shengZiZuo,shengZiYou,shuTeng,chuanSongMenChu,chuanSongMenRu,paoPao,maoQiu,duSu,nul
		}
}

/// <summary>
/// Plain data holder pairing a cell position xy with a target position muBiaoxy and an index.
/// </summary>
public class ChuanSongMen{
	public ChuanSongMen(Vector2 xy,Vector2 muBiaoxy,int index){
		this.xy = xy;
		this.muBiaoxy = muBiaoxy;
		this.index = index;
	}
	public int index;
	public Vector2 xy;
	public Vector2 muBiaoxy;
}
