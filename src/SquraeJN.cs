/*
 * Applies special-tile skills on the board: row clear, column clear, the 3×3 bomb, the colour
 * bird, and the combos when two skill tiles meet. The static methods read and kill tiles in
 * PlayManagement.squares, laid out as x + y * line, add scores, and call AddExamineSquare on the
 * PlayManagement component on the Camera. Each one sets the shared isJianChe flag. An instance's
 * Update sees the flag and, one second later, tells Logic1 or Logic4 to recheck the board, chosen
 * by logicIndex. Tiles that CaiNiao turns into skills are queued in squares3, and a 0.3 second
 * timer kills the head of that queue, so they fire one at a time.
 */
using UnityEngine;

/// <summary>
/// 智能方块消除和检查是否有技能存在静态类
/// </summary>
public class SquraeJN : MonoBehaviour {

	private GameObject ca;

	public static Effects eff;

	public static GameObject CaiNiaoJNOBJ;

	/// <summary>
	/// 是否检查消除方块
	/// </summary>
	private static bool isCheckSongJN;

	/// <summary>
	/// 是否检查
	/// </summary>
	private static bool isJianChe;

	// Use this for initialization
	void Start () {
		// Start needs scene objects named "Camera" and "CaiNiaoJNOBJ"; CaiNiao moves CaiNiaoJNOBJ
		// when the target has no skill, so the static must be set by then.
		ca = GameObject.Find ("Camera");
		eff = ca.GetComponent<Effects>();
		CaiNiaoJNOBJ = GameObject.Find ("CaiNiaoJNOBJ");
		// First call after one second, then every 0.3 seconds.
		InvokeRepeating ("CheckCaiNiao", 1, 0.3f);
	}
	
	// Update is called once per frame
	void Update () {
		if (isJianChe) {
			// The flag is cleared before scheduling, so any number of skill calls seen in one
			// frame lead to a single JianChe.
			isJianChe = false;
			Invoke ("JianChe", 1f);
		}
	}

	/// <summary>
	/// 检查彩色鸟
	/// </summary>
	private void CheckCaiNiao(){
		// At most one queued tile is killed per tick.
		if(PlayManagement.squares3.Count > 0){
			PlayManagement.squares3 [0].GetComponent<PlaySquare> ().SetDie ();
		}
	}
	private void AddJN(GameObject o){
		
	}

	/// <summary>
	/// 横消
	/// </summary>
	/// <param name="o">触发技能的方块</param>
	public static void HengXiao(GameObject o){
		isJianChe = true;
		o.GetComponent<PlaySquare> ().SetJN (PlaySquare.PlaySquareJN.wu);
		// The sweep covers squares[row * line] through squares[row * line + line - 1].
		int row = (int)o.GetComponent<PlaySquare>().xy.y;
		PlaySquare.eff.AddEffects (o.transform, Effects.jiNeng.hengXiao);
		PlayManagement.SetGameScore (Numerical.hengXiaoScore);
		// An exception from any tile stops the rest of the sweep and is swallowed; the reset loop
		// below still runs.
		try{
			for(int i = 0;i < PlayManagement.line;i++){
				GameObject obj = PlayManagement.squares[i + row * PlayManagement.line];
				if(o.Equals(obj)){
					continue;
				}
				// GetType here is PlaySquare's own method returning a PlaySquareType, not
				// object.GetType. Normal tiles pass through CheckCaiNiao first, so a colour bird
				// in the row fires its own skill.
				if(obj.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.normal && obj.GetComponent<PlaySquare>().GetType() != PlaySquare.PlaySquareType.moFaShi){
					CheckCaiNiao(obj);
					obj.GetComponent<PlaySquare>().isDieJN = true;
					obj.GetComponent<PlaySquare>().SetDie();
					PlayManagement.SetGameScore (Numerical.jnSquare);
					obj.GetComponent<PlaySquare>().isKK = true;
				}else if(obj.GetComponent<PlaySquare>().GetJN() == PlaySquare.PlaySquareJN.wu && obj.GetComponent<PlaySquare>().isKK != true){
					InItMap.CheckJNDaoJu(obj.GetComponent<PlaySquare>().xy);
					obj.GetComponent<PlaySquare>().isKK = true;
				}
			}
		}catch(System.Exception e){
		}
		try{
			// Clears isKK along the whole row so the next sweep starts unmarked.
			for(int i = 0;i < PlayManagement.line;i++){
				GameObject obj = PlayManagement.squares[i + row * PlayManagement.line];
				obj.GetComponent<PlaySquare>().isKK = false;
			}
		}catch(System.Exception e){
			
		}
		GameObject.Find ("Camera").GetComponent<PlayManagement> ().AddExamineSquare ();
	}

	/// <summary>
	/// 竖消
	/// </summary>
	/// <param name="o">触发技能的方块</param>
	public static void ShuXiao(GameObject o){
		isJianChe = true;
		o.GetComponent<PlaySquare> ().SetJN (PlaySquare.PlaySquareJN.wu);
		int col = (int)o.GetComponent<PlaySquare>().xy.x;
		PlaySquare.eff.AddEffects (o.transform, Effects.jiNeng.shuXiao);
		PlayManagement.SetGameScore (Numerical.shuXiaoScore);
		try{
		for(int i = 0;i < PlayManagement.column;i++){
			// Column col from y = 0 to column - 1, with the same rules as the row clear.
			GameObject obj = PlayManagement.squares[col + i * PlayManagement.line];
			if(o.Equals(obj)){
				continue;
			}
			if(obj.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.normal && obj.GetComponent<PlaySquare>().GetType() != PlaySquare.PlaySquareType.moFaShi){
					CheckCaiNiao(obj);
					obj.GetComponent<PlaySquare>().isDieJN = true;
					obj.GetComponent<PlaySquare>().SetDie();
					PlayManagement.SetGameScore (Numerical.jnSquare);
					obj.GetComponent<PlaySquare>().isKK = true;
				}else if(obj.GetComponent<PlaySquare>().GetJN() == PlaySquare.PlaySquareJN.wu && obj.GetComponent<PlaySquare>().isKK != true){
					InItMap.CheckJNDaoJu(obj.GetComponent<PlaySquare>().xy);
					obj.GetComponent<PlaySquare>().isKK = true;
				}
			}
		}catch(System.Exception e){
		}
		try{
			for(int i = 0;i < PlayManagement.column;i++){
				GameObject obj = PlayManagement.squares[col + i * PlayManagement.line];
				obj.GetComponent<PlaySquare>().isKK = false;
			}
		}catch(System.Exception e){
			
		}
		GameObject.Find ("Camera").GetComponent<PlayManagement> ().AddExamineSquare ();
	}

	/// <summary>
	/// 炸弹
	/// </summary>
	/// <param name="o">触发技能的方块</param>
	public static void BaoZha(GameObject o){
		isJianChe = true;
		o.GetComponent<PlaySquare> ().SetJN (PlaySquare.PlaySquareJN.wu);
		// The bomb scans columns x - 1 to x + 1. A negative column is clamped to 0, so at x = 0
		// column 0 is visited twice. At x = line - 1 the third index equals line and lands on
		// column 0 of the next row up, which the check below skips.
		int xiao = (int)o.GetComponent<PlaySquare>().xy.x - 1;
		int yy = (int)o.GetComponent<PlaySquare>().xy.y + 1;
		PlayManagement.SetGameScore (Numerical.baoZhaScore);
		try{
			PlaySoundEffect.PlaySoundAction(9,false,0.66f);
			for(int i = 0;i < 3;i++){
				for(int x = 0;x < 3 && yy < PlayManagement.column;x++){
					int xiao2 = xiao + x < 0 ? 0 : xiao + x;
					GameObject obj = PlayManagement.squares[xiao2 + yy * PlayManagement.line];
					if( o.GetComponent<PlaySquare>().xy.x == PlayManagement.line - 1 && obj.GetComponent<PlaySquare>().xy.x == 0 ){
						continue;
					}
					if(o.Equals(obj)){
						continue;
					}
					if(obj.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.normal && obj.GetComponent<PlaySquare>().GetType() != PlaySquare.PlaySquareType.moFaShi){
						CheckCaiNiao(obj);
						obj.GetComponent<PlaySquare>().SetDie();
						PlayManagement.SetGameScore (Numerical.jnSquare);
					}
				}		
				// The scan runs from the row above the trigger down to the row below, 3×3 in
				// total. A row above the board is skipped; one below it throws and stops the loop.
				yy--;
			}
		}catch(System.Exception e){
			
		}
		GameObject.Find ("Camera").GetComponent<PlayManagement> ().AddExamineSquare ();
	}

	/// <summary>
	/// 彩色鸟
	/// </summary>
	/// <param name="o">要检查的方块</param>
	public static void CheckCaiNiao(GameObject o){
		// A colour bird caught in a sweep fires with no target, and CaiNiao then picks a random
		// colour.
		if(o.GetComponent<PlaySquare>().GetJN() == PlaySquare.PlaySquareJN.caiSeNiao){
			CaiNiao(o,null);
		}
		isJianChe = true;
		GameObject.Find ("Camera").GetComponent<PlayManagement> ().AddExamineSquare ();
	}

	/// <summary>
	/// 技能碰撞检查
	/// </summary>
	/// <param name="a">第一个方块</param>
	/// <param name="b">第二个方块</param>
	public static void ChekJN(GameObject a,GameObject b){
		PlaySquare aa = a.GetComponent<PlaySquare> ();
		PlaySquare bb = b.GetComponent<PlaySquare> ();
		// In logic mode 5, when both tiles carry a skill, Logic4.breakOBJ is emptied before
		// anything else.
		if (PlayManagement.logicIndex == 5) {
			if(aa.GetJN() != PlaySquare.PlaySquareJN.wu & bb.GetJN() != PlaySquare.PlaySquareJN.wu){
				Logic4.breakOBJ.Clear();
			}
		}
		var n = aa.GetJN ();
		var m = bb.GetJN ();
		if (n == PlaySquare.PlaySquareJN.paoPao || m == PlaySquare.PlaySquareJN.paoPao) {
			return;
		}
		// Combos run only when neither tile is paoPao, caiSeNiao or wu.
		if (n == PlaySquare.PlaySquareJN.caiSeNiao || m == PlaySquare.PlaySquareJN.caiSeNiao || n == PlaySquare.PlaySquareJN.wu || m == PlaySquare.PlaySquareJN.wu) {
			return;
		}
		GameObject.Find ("Camera").GetComponent<PlayManagement> ().AddExamineSquare ();
		// Equal skills kill both tiles. Two row or column clears add hengShuScore - 2 *
		// hengXiaoScore, two bombs add baoBaoScore - 2 * baoZhaScore, and any other equal pair
		// dies with no score added here.
		if (n == m) {
			PlayManagement.isOneDown = false;
			aa.SetDie ();
			bb.SetDie ();
			if(aa.GetJN() == PlaySquare.PlaySquareJN.hengXiao || aa.GetJN() == PlaySquare.PlaySquareJN.shuXiao  ){
				PlayManagement.SetGameScore (Numerical.hengShuScore - Numerical.hengXiaoScore * 2);				
			}
			if(aa.GetJN() == PlaySquare.PlaySquareJN.baoZha  ){
				PlayManagement.SetGameScore (Numerical.baoBaoScore - Numerical.baoZhaScore * 2);				
			}
		} else {
			if ((n == PlaySquare.PlaySquareJN.hengXiao && m == PlaySquare.PlaySquareJN.shuXiao) || (m == PlaySquare.PlaySquareJN.hengXiao && n == PlaySquare.PlaySquareJN.shuXiao)) {
				 PlayManagement.isOneDown = false;
				aa.SetDie();
				bb.SetDie();
				PlayManagement.SetGameScore (Numerical.hengShuScore - Numerical.hengXiaoScore * 2);
			}
			if((n == PlaySquare.PlaySquareJN.hengXiao && m == PlaySquare.PlaySquareJN.baoZha ) || (m == PlaySquare.PlaySquareJN.hengXiao && n == PlaySquare.PlaySquareJN.baoZha)){
				PlayManagement.isOneDown = false;
				// obj is the bomb and anotherObj the row-clear tile. Effects go on the bomb and on
				// the squares one row above and below (index ± line); an index off the board
				// throws, and that effect is skipped.
				GameObject obj = n == PlaySquare.PlaySquareJN.baoZha ? a : b;
				PlaySquare bzSquare = obj.GetComponent<PlaySquare>();
				PlayManagement.SetGameScore (Numerical.hengShuBaoScore - Numerical.hengXiaoScore - Numerical.baoZhaScore);
				GameObject anotherObj = n != PlaySquare.PlaySquareJN.baoZha ? a : b;
				PlaySquare.eff.AddEffects(PlayManagement.squares[PlayManagement.squares.IndexOf(obj)].transform,Effects.jiNeng.hengXiao);
				try{
					PlaySquare.eff.AddEffects(PlayManagement.squares[PlayManagement.squares.IndexOf(obj) + PlayManagement.line].transform,Effects.jiNeng.hengXiao);					
				}catch (System.Exception e){
				}
				try{
					PlaySquare.eff.AddEffects(PlayManagement.squares[PlayManagement.squares.IndexOf(obj) - PlayManagement.line].transform,Effects.jiNeng.hengXiao);					
				}catch (System.Exception e){
				}
				foreach(GameObject ff in PlayManagement.squares){
					PlaySquare ps = ff.GetComponent<PlaySquare>();
					// Kills normal tiles in the three rows around the bomb, sparing row 0 and
					// tiles whose sprite fill is 0.3 or less.
					if(ps.xy.y == bzSquare.xy.y || ps.xy.y == bzSquare.xy.y - 1 || ps.xy.y == bzSquare.xy.y + 1){
						if(ps.GetST() == PlaySquare.PlaySquareST.normal && ps.xy.y > 0 && ps.gameObject.GetComponent<UISprite>().fillAmount > 0.3f){
							ps.SetDie();
						}
					}
				}
			}
			if((n == PlaySquare.PlaySquareJN.shuXiao && m == PlaySquare.PlaySquareJN.baoZha ) || (m == PlaySquare.PlaySquareJN.shuXiao && n == PlaySquare.PlaySquareJN.baoZha)){
				PlayManagement.isOneDown = false;
				GameObject obj = n == PlaySquare.PlaySquareJN.baoZha ? a : b;
				PlaySquare bzSquare = obj.GetComponent<PlaySquare>();
				PlayManagement.SetGameScore (Numerical.hengShuBaoScore - Numerical.hengXiaoScore - Numerical.baoZhaScore);
				// Mirrors the row version, with index ± 1 for the neighbouring columns and a kill
				// band of columns x - 1 to x + 1, again sparing row 0.
				PlaySquare.eff.AddEffects(PlayManagement.squares[PlayManagement.squares.IndexOf(obj)].transform,Effects.jiNeng.shuXiao);
				try{
					PlaySquare.eff.AddEffects(PlayManagement.squares[PlayManagement.squares.IndexOf(obj) + 1].transform,Effects.jiNeng.shuXiao);
				}catch (System.Exception e){
				}
				try{
					PlaySquare.eff.AddEffects(PlayManagement.squares[PlayManagement.squares.IndexOf(obj) - 1].transform,Effects.jiNeng.shuXiao);
				}catch (System.Exception e){
				}
				foreach(GameObject ff in PlayManagement.squares){
					PlaySquare ps = ff.GetComponent<PlaySquare>();
					if(ps.xy.x == bzSquare.xy.x || ps.xy.x == bzSquare.xy.x - 1 || ps.xy.x == bzSquare.xy.x + 1){
						if(ps.GetST() == PlaySquare.PlaySquareST.normal && ps.xy.y > 0 && ps.gameObject.GetComponent<UISprite>().fillAmount > 0.3f){
							ps.SetDie();
						}
					}
				}
			}
		}
		isJianChe = true;
	}

	/// <summary>
	/// 彩色鸟
	/// </summary>
	/// <param name="caiNiao">彩色鸟本身</param>
	/// <param name="muBiao">彩色鸟目标.</param>
	public static void CaiNiao(GameObject caiNiao,GameObject muBiao){
		// Colour birds do nothing in logic mode 3.
		if (PlayManagement.logicIndex == 3) {
			return;
		}
		PlaySoundEffect.PlaySoundAction(11);
		PlayManagement.isOneDown = false;
		// The effect plays only when the target has no skill.
		if (muBiao != null && muBiao.GetComponent<PlaySquare> ().GetJN () == PlaySquare.PlaySquareJN.wu) {
			PlaySquare.eff.AddEffects (caiNiao.transform, Effects.jiNeng.caiNiaoXiao);
		}
		PlaySquare.PlaySquareJN jnState;
		PlaySquare.PlaySquareType jnSquareType;
		if (muBiao == null) {
			jnState = PlaySquare.PlaySquareJN.wu;
			// Random.Range with ints excludes the upper bound, so the index stays within yuanSu.
			jnSquareType = (PlaySquare.PlaySquareType)RankData.yuanSu[UnityEngine.Random.Range(0,RankData.yuanSu.Length)];
		} else {
			// With a target, at least one of the two must be a colour bird; the target's colour
			// and skill are read before it dies.
			if(caiNiao.GetComponent<PlaySquare>().GetJN() != PlaySquare.PlaySquareJN.caiSeNiao && muBiao.GetComponent<PlaySquare>().GetJN() != PlaySquare.PlaySquareJN.caiSeNiao){
				return;
			}
			PlaySquare squareMB = muBiao.GetComponent<PlaySquare> ();
			jnSquareType = squareMB.GetType ();
			jnState = squareMB.GetJN ();
			squareMB.SetDie ();
		}
		caiNiao.GetComponent<PlaySquare>().SetDie();
		GameObject.Find ("Camera").GetComponent<PlayManagement> ().AddExamineSquare ();
		switch(jnState){
		case PlaySquare.PlaySquareJN.wu:
			PlayManagement.SetGameScore (Numerical.caiNiaoScore);
			// No skill: CaiNiaoJNOBJ moves to the bird. Every normal, plain tile of the colour is
			// reparented under it and sent toward the bird, tiles of that colour carrying other
			// skills die, and duSu or maoQiu tiles are skipped.
			CaiNiaoJNOBJ.transform.localPosition = caiNiao.transform.localPosition;
			//==============================================
			CaiNiaoJNOBJ.transform.localRotation = CaiNiaoJNOBJ.transform.parent.transform.localRotation;
			PlayManagement.me.isXuanZhuan = true;
			//==============================================
			foreach(GameObject ff in PlayManagement.squares){
				if(ff.GetComponent<PlaySquare>().GetST() != PlaySquare.PlaySquareST.normal || ff.GetComponent<PlaySquare>().GetJN() == PlaySquare.PlaySquareJN.duSu || ff.GetComponent<PlaySquare>().GetJN() == PlaySquare.PlaySquareJN.maoQiu  || ff.GetComponent<PlaySquare>().GetType() != jnSquareType){
					continue;
				}else if(ff.GetComponent<PlaySquare>().GetType() == jnSquareType){
					if(ff.GetComponent<PlaySquare>().GetJN() == PlaySquare.PlaySquareJN.wu){
						ff.transform.parent = CaiNiaoJNOBJ.transform;
						ff.GetComponent<PlaySquare>().SetCaiNiaoYiDOng(caiNiao.transform.position);
					}else{
						ff.GetComponent<PlaySquare>().SetDie();
					}
				}
			}
			break;
		case PlaySquare.PlaySquareJN.hengXiao:
		case PlaySquare.PlaySquareJN.shuXiao:
			PlayManagement.SetGameScore (Numerical.hengShuCaiScore - Numerical.hengXiaoScore - Numerical.caiNiaoScore);
			// Every tile of the colour, whatever its state, gets a row or column skill with even
			// odds (Random.Range(0, 2) gives 0 or 1) and joins squares3 for the timer to fire.
			foreach(GameObject ff in PlayManagement.squares){
				if(ff.GetComponent<PlaySquare>().GetType() == jnSquareType){
					if(Random.Range(0,2) == 0){
						ff.GetComponent<PlaySquare>().SetJN(PlaySquare.PlaySquareJN.shuXiao);
					}else{
						ff.GetComponent<PlaySquare>().SetJN(PlaySquare.PlaySquareJN.hengXiao);
					}
					PlayManagement.squares3.Add(ff);
				}
			}
			break;
		case PlaySquare.PlaySquareJN.baoZha:
			PlayManagement.SetGameScore (Numerical.baoCaiScore - Numerical.baoZhaScore - Numerical.caiNiaoScore);
			// Same as above, with every tile of the colour turned into a bomb.
			foreach(GameObject ff in PlayManagement.squares){
				if(ff.GetComponent<PlaySquare>().GetType() == jnSquareType){
					ff.GetComponent<PlaySquare>().SetJN(jnState);
					PlayManagement.squares3.Add(ff);
				}
			}
			break;
		case PlaySquare.PlaySquareJN.caiSeNiao:
			// Two birds: every normal tile on the board dies.
			PlaySquare.eff.AddEffects (caiNiao.transform, Effects.jiNeng.lianXianQingPin);
			PlayManagement.SetGameScore (Numerical.caiCaiScore);
			muBiao.GetComponent<PlaySquare>().SetDie();
			foreach(GameObject ff in PlayManagement.squares){
				if(ff.GetComponent<PlaySquare>().GetST() == PlaySquare.PlaySquareST.normal){
					ff.GetComponent<PlaySquare>().SetDie();
				}
			}
			break;
		}
		if(PlayManagement.squares2.Count > 0){
			isCheckSongJN = true;
		}
		isJianChe = true;
	}

	private void XiaoJN(){
		// Only the first tile in squares2 is killed; the break ends the loop after one pass.
		foreach(GameObject ff in PlayManagement.squares2){
			PlaySquare ps = ff.GetComponent<PlaySquare>();
			ps.SetDie();
			break;
		}
		isJianChe = true;
	}

	private void JianChe(){
		// Logic modes other than 2 and 5 get no recheck here.
		switch (PlayManagement.logicIndex) {
		//============================================================================
		case 2:
			Logic1.isJianche = true;
			break;
		//============================================================================
		case 5:
			Logic4.isJianche = true;
			break;
		}
	}
}
