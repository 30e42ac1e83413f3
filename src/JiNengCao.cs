/*
 * Runs the in-battle prop bar. Start seeds the shared goal dictionary from RankData. On the bar
 * object "JiNengChao" only, Start also fills each "JN" slot from User.propsGrooves, using either a
 * "ji"+index icon with its count from User.propss or the "suo" lock sprite. Clicking a slot parses
 * the index back from its sprite name. A count above zero goes to ShiYongJN, which dispatches the
 * index to a GameControl action, decrements the count, refreshes the label and tallies the use in
 * User.propss2; otherwise a purchase prompt opens. JiNengCaoShiYong runs a similar dispatch from
 * the result screen. Several actions share GameControl.isKaiQi, which ResetSZ clears two seconds
 * later through Invoke.
 */
using UnityEngine;
using System.Collections.Generic;

public class JiNengCao : MonoBehaviour {


	/// <summary>
	/// Goal counts by element; ZhanQIanMuBiao fills it on the pre-battle screen, else the first Start does.
	/// </summary>
	public static Dictionary<string,sbyte> dic;
	/// <summary>
	/// Scale of JN1 as read on each Start; DianJiHuiFu writes it back to every slot, undoing the
	/// 1.3 growth from DianJiFangDa.
	/// </summary>
	public static Vector3 sc;
	/// <summary>
	/// Prop index of the last clicked slot, set even when the count is empty and the purchase
	/// prompt opens instead.
	/// </summary>
	public static int lastJN;
	public static GameObject lastJNOBJ;
	void Start () {
		// Every instance's Start overwrites this, so the saved value is whatever scale JN1 has at
		// that moment.
		sc = GameObject.Find("JiNengChao").transform.FindChild("JN1").localScale;

		if (dic == null) dic = new Dictionary<string,sbyte>();
		// Seeding only an empty dictionary keeps Dictionary.Add from throwing on duplicate keys
		// when several instances start or the dictionary was filled earlier.
		if (dic.Count <= 0){

			dic.Add("square1",RankData.jin);
			dic.Add("square2",RankData.mu);
			dic.Add("square3",RankData.shui);
			dic.Add("square4",RankData.huo);
			dic.Add("square5",RankData.tu);
			dic.Add("square6",RankData.shengMing);
			dic.Add("square7",RankData.kongJian);
			dic.Add("fengYin",RankData.fengYin);
			dic.Add("moFaShi",RankData.moFaShi);
			dic.Add("shuiJing",RankData.shuiJing);

		}

		// Slot buttons carry this component too; only the bar parent builds the slots.
		if(this.gameObject.name == "JiNengChao"){
			InItJNC();
		}

	}
	
	public void InItJNC(){
		// Groove i drives object "JN"+(i+1), so groove 0 fills JN1.
		for(int i = 0; i < User.propsGrooves.Count; i++){
			
			// Index 0 shows "suo", clears the label and hides the sprite; OnClick rejects slots
			// whose sprite is "suo".
			if(User.propsGrooves[i].daoJuIndex == 0){
				GameObject.Find("JN"+(i+1).ToString()).transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "suo";
				GameObject.Find("JN"+(i+1).ToString()).transform.FindChild("Label").GetComponent<UILabel>().text = string.Empty;
				GameObject.Find("JN"+(i+1).ToString()).transform.FindChild("Sprite").gameObject.SetActive(false);
			}else{
				
				// OnClick parses this name back to the index, so index 7 gives "ji7" and back 7.
				GameObject.Find("JN"+(i+1).ToString()).transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "ji"+User.propsGrooves[i].daoJuIndex;
				
				GameObject.Find("JN"+(i+1).ToString()).transform.FindChild("Label").GetComponent<UILabel>().text = (User.propss[User.propsGrooves[i].daoJuIndex.ToString()] as Props).number.ToString();
				
			}
		}
		
		for(int i = 0; i < User.propsGrooves.Count; i++){
			Props pro = (Props)User.propss[(User.propsGrooves[i].daoJuIndex).ToString()];
			if(pro != null){
			}
		}
	}

	void Update () {
	
	}

	/// <summary>
	/// Clicks reach this on both the bar and its slots; only slots go on past the check below.
	/// </summary>
	void OnClick(){
		// Cached in a static field, so all instances share one lookup of CameraE.
		if(gameC == null){
			gameC = GameObject.Find("CameraE").GetComponent<GameControl>();
		}
		
		if(this.gameObject.name != "JiNengChao" && this.gameObject.transform.parent.name == "JiNengChao"){
			string jiObjName = this.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName;
			
			// Locked slots and any click while YouXIJieSuan.IsSouPin is true do nothing.
			if(jiObjName == "suo" || YouXIJieSuan.IsSouPin == true){
				return;
			}
			
			int d = int.Parse(jiObjName.Replace("ji",string.Empty));
			
			Props pro = (Props)User.propss[d.ToString()];
			
			lastJN = d;
			lastJNOBJ = this.gameObject;
			
			// A positive count falls through to ShiYongJN; zero or below opens the purchase prompt
			// and returns without using the prop.
			if(pro.number > 0){
			}else{
				
				Object prefab = Resources.Load("Squares/GouMaiYinDao");
				GameObject go  = Instantiate(prefab) as GameObject;
				
				
				go.transform.parent = GameObject.Find("GameAdjust").transform;
				go.transform.localScale = Vector3.one;
				go.transform.FindChild("shiYong").gameObject.SetActive(false);
				
				for(int i = 0; i < User.shops.Count;i++){
					Shop sp = User.shops[i];
					
					// A shop entry matches when its order id minus 100 equals the prop type, so
					// order "105" matches type 5; the first match fills the prompt with its price
					// and User.diamond, and with no match the prompt stays unfilled.
					if(int.Parse(sp.orderidID) - 100 == pro.type){
						go.GetComponent<FuFeiYinDao>().InItTiShi("ji"+pro.type,"X1",pro.name,pro.shuoMing,"ji31",sp.jiaGe,"ji31",User.diamond.ToString());
						break;
					}
				}
				
				
				
				// The same Gift report is sent on both the purchase path and the use path.
				GameObject.Find("Camera").GetComponent<GetDataInterface>().Gift(User.id,PlayManagement.gameRank,-1,2);
				return;
				
				
			}
			
			ShiYongJN(d);
			
			GameObject.Find("Camera").GetComponent<GetDataInterface>().Gift(User.id,PlayManagement.gameRank,-1,2);
			
		}
	}
	private static GameControl gameC;

	
	/// <summary>
	/// Invoked two seconds after a guarded action, so actions 1, 3, 8 and 11 (in ShiYongJN) can't
	/// fire again inside that window.
	/// </summary>
	private void ResetSZ(){
		GameControl.isKaiQi = false;
	}
	/// <summary>
	/// 道具0为锁
	/// 1到11为功能道具
	/// </summary>
	public void ShiYongJN(int jnIndex){
		// A branch that returns early spends nothing and skips the label refresh and the propss2
		// tally at the end.
		Props pro = (Props)User.propss[jnIndex.ToString()];
		
		if(gameC == null){
			gameC = GameObject.Find("CameraE").GetComponent<GameControl>();
		}
		// An index outside 1 to 11 matches no case, so only the label refresh and the tally run.
		switch(jnIndex){		
		case 1:
			if(GameControl.isKaiQi == false){
				GameControl.isKaiQi = true;
				Invoke("ResetSZ",2.0f);
				pro.number--;
				gameC.Arrangement();
			}else {
				return;
			}
			break;
		case 2:
			// Each press flips the mode; turning it on enlarges this slot, turning it off restores
			// all slots; the count isn't changed here.
			GameControl.isMoFaChui = !GameControl.isMoFaChui;	
			if(GameControl.isMoFaChui == false){
				DianJiHuiFu();
			}else{
				DianJiFangDa("ji"+jnIndex);
			}
			break;
		case 3:
			if(GameControl.isKaiQi == false){
				GameControl.isKaiQi = true;
				Invoke("ResetSZ",2.0f);
				pro.number--;
				gameC.QuYuanSu();
			}else {
				return;
			}
			break;
		case 4:
			pro.number--;
			gameC.ZengJiaBuShu();
			
			break;
		case 5:
			pro.number--;
			gameC.ZengJiaShiJian();
			
			break;
		case 6:
			// Turning off also clears both chosen swap objects and returns before the label and
			// tally steps.
			GameControl.isQiangZhiJiaoHuan = !GameControl.isQiangZhiJiaoHuan;
			if(GameControl.isQiangZhiJiaoHuan == false){
				DianJiHuiFu();
				GameControl.QiangZhiJiaoHuanobj = null;
				GameControl.QiangZhiJiaoHuanobj2 = null;
				return;
			}else{
				DianJiFangDa("ji"+jnIndex);
			}
			break;
		case 7:
			pro.number--;
			GameObject.Find("CameraE").GetComponent<GameControl>().AddLGJN();
			break;
		case 8:
			
			// Needs more than four entries in RankData.yuanSu, so five passes and four reports
			// error "303" through SetErr905 without spending.
			if(RankData.yuanSu.Length > 4){
				if(GameControl.isKaiQi == false){
					GameControl.isKaiQi = true;
					Invoke("ResetSZ",2.0f);
					pro.number--;
					gameC.Arrangement();
					gameC.JianYuanSu();
				}else {
					return;
				}
			}else{

				GameObject.Find("Camera").GetComponent<GetDataInterface>().SetErr905("303","使用失败，游戏中元素不能少于四种。");
				return;
			}
			break;
			
		case 9:
			// Props 9 and 10 both call AddShiJianOrBuShu and are refused while either doubling
			// flag is already set.
			if(GameControl.isShuangBeiFS == false && GameControl.isShuangBeiSJ == false){
				pro.number--;
				gameC.AddShiJianOrBuShu();
			}else{
				return;
			}
			
			break;
			
		case 10:
			if(GameControl.isShuangBeiFS == false && GameControl.isShuangBeiSJ == false){
				pro.number--;
				gameC.AddShiJianOrBuShu();
			}else{
				return;
			}
			break;
		
		
		case 11:
			if(GameControl.isKaiQi == false){
				GameControl.isKaiQi = true;
				Invoke("ResetSZ",2.0f);
				pro.number--;
				gameC.QingPin();
			}else{
				return;
			}

			break;
		
		}

		// Refreshes the clicked slot's own label, since OnClick calls this on that slot's
		// component.
		UILabel jiLabel = this.gameObject.transform.FindChild("Label").GetComponent<UILabel>();
		jiLabel.text = pro.number.ToString();
		
		// Toggle props 2 and 6 aren't tallied; others create an entry of "1" keyed by type on
		// first use and add one on later uses.
		if(jnIndex != 2 && jnIndex != 6){
			Props pro2 = (Props)User.propss2[pro.type.ToString()];
			if(pro2 == null){
				Props pro3 = new Props(pro.type.ToString(),"1");
				User.propss2.Add(pro.type.ToString(),pro3);
			}else {
				pro2.number ++;
			}
		}
		
		
		
		
	}
	
	/// <summary>
	/// Unlike ShiYongJN, no isKaiQi guard applies here, props 2 and 6 only switch on (and return if
	/// already on), and case 8 returns silently when it can't run.
	/// </summary>
	public void JiNengCaoShiYong(int jnIndex){
		Props pro = (Props)User.propss[jnIndex.ToString()];
		
		if(gameC == null){
			gameC = GameObject.Find("CameraE").GetComponent<GameControl>();
		}

		// The result panel is hidden and its state reset before the prop is spent.
		GameObject jsObj = GameObject.Find("JIESU");
		if(jsObj != null){
			jsObj.GetComponent<YouXIJieSuan>().isTuiJian = false;
			jsObj.SetActive(false);
		}
		YouXIJieSuan.IsSouPin = false;
		YouXIJieSuan.z = 0;
		// The bar is rebuilt before the decrement, so the matching slot label is set again by the
		// search below.
		GameObject.Find("JiNengChao").GetComponent<JiNengCao>().InItJNC();
		switch(jnIndex){		
		case 1:
			
			pro.number--;
			gameC.Arrangement();
			
			break;
		case 2:
			if(GameControl.isMoFaChui == false){
				
				pro.number--;
				
				GameControl.isMoFaChui = true;
				
				DianJiFangDa("ji"+jnIndex);
			}else {
				return;
			}
			break;
		case 3:
			
			pro.number--;
			gameC.QuYuanSu();
			
			break;
		case 4:
			
			pro.number--;
			gameC.ZengJiaBuShu();
			
			break;
		case 5:
			
			pro.number--;
			gameC.ZengJiaShiJian();
			break;
		case 6:
			
			
			if(GameControl.isQiangZhiJiaoHuan ==false){
				pro.number--;
				
				GameControl.isQiangZhiJiaoHuan = true;
				
				DianJiFangDa("ji"+jnIndex);
			}else {
				return;
			}
			
			break;
		case 7:
			
			
			pro.number--;
			gameC.AddLGJN();
			
			break;
		case 8:
			
			if(RankData.yuanSu.Length > 4){
				pro.number--;
				gameC.Arrangement();
				gameC.JianYuanSu();
				
			}else{
				
				return;
			}

			break;
			
		case 9:
			if(GameControl.isShuangBeiFS == false && GameControl.isShuangBeiSJ == false){
				
				pro.number--;
				
				gameC.AddShiJianOrBuShu();
				
			}else{
				
				return;
			}
			break;
			
		case 10:
			if(GameControl.isShuangBeiFS == false && GameControl.isShuangBeiSJ == false){
				
				pro.number--;

				gameC.AddShiJianOrBuShu();

			}else{
				
				return;
			}
			break;
			
		case 11:
			pro.number--;
			gameC.QingPin();
			break;
		}
		
		UILabel jiLabel;
		// This component may sit outside the bar, so the label is found by scanning JN children
		// for sprite "ji"+index; any exception is caught, letting the propss2 tally still run.
		try{
		GameObject jnObj = GameObject.Find("JiNengChao");
		foreach(Transform tf in jnObj.transform){
			// A child name shorter than two characters makes Substring throw, which the catch
			// absorbs.
			string tempstr = tf.gameObject.name.Substring(0,2);
			if(tempstr != "JN") {
				continue;	
			}

				string jinString = tf.FindChild("Sprite").GetComponent<UISprite>().spriteName;
				
				if(jinString == ("ji"+jnIndex)){
					
				jiLabel = tf.FindChild("Label").GetComponent<UILabel>();
				jiLabel.text = pro.number.ToString();

					
					break;
					
				}

			
		}
		}catch(System.Exception){}
		if(jnIndex != 2 && jnIndex != 6){
			
				Props pro2 = (Props)User.propss2[pro.type.ToString()];
				
				if(pro2 == null){
					
					Props pro3 = new Props(pro.type.ToString(),"1");
					
					User.propss2.Add(pro.type.ToString(),pro3);
					
				}else {
					
					pro2.number ++;
				}
			
			
		}
		
	}
	
	private void SetTishi(string name){
		UILabel text = GameObject.Find("TiShi").transform.FindChild("Label").GetComponent<UILabel>();
		text.text = name;
	}
	
	//点击放大
	public void DianJiFangDa(string jnIndex){
		
		// Each matching JN slot's current scale is multiplied, so repeated calls compound, 1 to
		// 1.3 to 1.69.
		GameObject  jnObj = GameObject.Find("JiNengChao");
		
		foreach(Transform tf in jnObj.transform){
			
			
			string tempstr = tf.gameObject.name.Substring(0,2);
			if(tempstr != "JN") {
				continue;	
			}
			
			
			string jinString = tf.FindChild("Sprite").GetComponent<UISprite>().spriteName;
			
			
			if(jinString == jnIndex){
				
				tf.localScale = tf.localScale * 1.3f;
				
				
			}
			
			
			
		}
	}

	//点击回到
	public static void DianJiHuiFu(){
		// Resets every JN child to sc, not only the enlarged one.
		GameObject  jnObj = GameObject.Find("JiNengChao");
		foreach(Transform tf in jnObj.transform){
			string tempstr = tf.gameObject.name.Substring(0,2);
			if(tempstr != "JN") {
				continue;	
			}


			tf.localScale = sc;
			
		}
	}
}
