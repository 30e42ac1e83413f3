/*
 * Holds one level's static state: the step or time limit, score thresholds and per-element
 * collection counts. SetBuShu and SetShiJian count down the limit, and SetYuanSu lowers a
 * collection count. In collection mode, SetYuanSu opens the end screen once ShouJiWanCheng reports
 * every target met. GetXX turns the score into a 0–3 result. Counts are clamped at zero.
 */
using UnityEngine;

public class RankData : MonoBehaviour {
	//显示排名->3或者7或者9
	public static short rank;
	//3或者7或者9
	public static sbyte wanfa;
	//0画分数1其他
	public static sbyte buShuOrShiJian;//步数或是秒数变化
	/// <summary>
	/// A value of 2 makes SetShiJian stop the one-second tick and SetYuanSu end the game once every
	/// count is met.
	/// </summary>
	public static sbyte fenShuOrShouJi;//限制的步数或是时间不动为01变0的是2
	//星星判断，星星判断，星星判断，只能判断猪步数
	public static int buShu;//当前有几步，游戏时候使用
	public static short shiJian;//剩余秒数，游戏时候使用
	/// <summary>
	/// GetXX compares PlayManagement.gameScore with fengShi1, fengShi2 and fengShi3 to give results
	/// 1, 2 and 3.
	/// </summary>
	public static int fengShi1;//封示1
	public static int fengShi2;//封示2
	public static int fengShi3;//封示3，用于计算分数
    public static int jiaochengIndex;
	//负能量
	public static sbyte jin;
	public static sbyte mu;
	public static sbyte shui;
	public static sbyte huo;
	public static sbyte tu;
	//正能量
	public static sbyte shengMing;
	public static sbyte kongJian;
	public static sbyte shuiJing;
	public static sbyte fengYin;
	public static sbyte moFaShi;
    //一维数组--不知道容量有没有，复杂模式邮箱的
    public static byte[] yuanSu;
	//负能量
	public static sbyte jin2;
	public static sbyte mu2;
	public static sbyte shui2;
	public static sbyte huo2;
	public static sbyte tu2;
	//正能量
	public static sbyte shengMing2;
	public static sbyte kongJian2;
	public static sbyte shuiJing2;
	public static sbyte fengYin2;
	public static sbyte moFaShi2;
	//总数，加上之前的一共有几个要生成
	public static int buShu2;
	public static short shiJian2;
	//一次走几步
	static sbyte geshu ;

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// 设置步数减掉几步
	/// </summary>
	/// <param name="index">减掉几步，传进来几步。</param>
	public static void SetBuShu(sbyte index){
		if(buShu >0){
			PlayManagement.iseff = true;
		}
		// The argument is added, so callers pass a negative number to spend steps; with buShu 2
		// and index -3, the sum -1 is clamped to 0.
		buShu+=index;
		if(buShu<0){
			buShu = 0;
		}
		if(buShuOrShiJian==1){
			GameObject.Find("BuShu/number").GetComponent<UILabel>().text = buShu.ToString();
		}
		// This countdown drops by one per call whatever index is. RenWuJieGuo fires only when
		// renwuBuShu reaches exactly 0, and the reset of renWuLeiXing makes later calls skip this
		// block.
		if (PlayManagement.renWuLeiXing == 2)//起沙尘暴的任务
		{
			PlayManagement.renwuBuShu = PlayManagement.renwuBuShu -1;
			if(PlayManagement.renwuBuShu == 0)
			{
				GameObject.Find("Camera").GetComponent<PlayManagement>().RenWuJieGuo(PlayManagement.renWuLeiXing);//结束器材专项任务
				PlayManagement.renWuLeiXing =0;
			}
		}
	}
	/// <summary>
	/// 设置时间上一次减几
	/// </summary>
	/// <param name="s">传进来几就会减几秒</param>
	public static void SetShiJian(short s){
		if(shiJian >0){
			PlayManagement.iseff = true;
		}
		// iseff is set before this check, so it changes even on calls that are then ignored while
		// coutJN is nonzero.
		if (PlayManagement.coutJN != 0)//#交换加新生成的元素时间不走也不该变
		{
			return;
		}
		// These conditions pause only the regular one-second tick; GameObject.Find sees only
		// active objects, so each pause lasts while that named object is active.
		if(s==1){
			if (YouXIJieSuan.IsSouPin2==true ||//#延迟新加元素后如果发生搜频生成了新元素加时间但是时间不减
				GameObject.Find("heiBan")!=null||//#进入黑板先不减时间
				GameObject.Find("zhanting")!=null||
				GameObject.Find("ChaoZhuoTS(Clone)")!=null)//#超卓特殊不走时间
				
			{
				return;
			}
		}
        //#当任务达成后不再减时间
        if (fenShuOrShouJi == 2 && ShouJiWanCheng() && s == 1) {
            return;
        }
		// Because s is subtracted, a negative s adds time: shiJian 5 with s = -10 becomes 15, and
		// a result below zero is clamped to 0.
		shiJian-=s;
		if(shiJian<0){
			shiJian=0;
		}
		GameObject.Find("BuShu/number").GetComponent<UILabel>().text = shiJian.ToString();
	}
	/// <summary>
	/// 判断收集是否完成。冲山撤退之类的，不用给shuji[]赋值，名字没错也行
	/// </summary>
	/// <returns><c>true</c>, if wan cheng was shoued, <c>false</c> otherwise.</returns>
	public static bool ShouJiWanCheng(){
		// True only when all ten counts are at or below zero; the suffix-2 fields are not checked.
		bool a=false;
		if(jin<=0&&mu<=0&&shui<=0&&huo<=0&&tu<=0
			&shengMing<=0&&kongJian<=0&&shuiJing<=0&&fengYin<=0&&moFaShi<=0){
			a=true;
		}
		return a;
	}
	/// <summary>
	/// 设置元素收集减几个，sqType从1开始，没有0
	/// </summary>
	/// <param name="sqType">元素类型，从1开始，没有0，1-5负能量，6-10正能量</param>
	public static void SetYuanSu(int sqType){
        //#双倍模式提前久没有再减分
        if (GameControl.isShuangBeiSJ == true && sqType != 8 && sqType != 9 && sqType != 10)
        {
            geshu = 2;
        }
        else
        {
            geshu = 1;
        }
		switch(sqType){
		case 1:
			if(jin>0){
				jin-=geshu;
				// A count is lowered only while it is positive and is then clamped, so jin 1 with
				// geshu 2 ends at 0.
				if(jin<0){
					jin=0;
				}
				// The label is the number(Clone) child, updated only when the element's object is
				// active and has children.
				if(GameObject.Find("jin") !=null && GameObject.Find("jin").transform.childCount>0)
				{
					GameObject.Find("jin").transform.FindChild("number(Clone)").GetComponent<UILabel>().text = jin.ToString();
				}
			}
			break;
		case 2:
			if(mu>0){
				mu-=geshu;
				if(mu<0){
					mu=0;
				}
				if(GameObject.Find("mu")!=null && GameObject.Find("mu").transform.childCount>0)
				{
					GameObject.Find("mu").transform.FindChild("number(Clone)").GetComponent<UILabel>().text = mu.ToString();
				}
			}
			break;
		case 3:
			if(shui>0){
				shui-=geshu;
				if(shui<0){
					shui=0;
				}
				if(GameObject.Find("shui")!=null && GameObject.Find("shui").transform.childCount>0)
				{
					GameObject.Find("shui").transform.FindChild("number(Clone)").GetComponent<UILabel>().text = shui.ToString();
				}
			}
			break;
		case 4:
			if(huo>0){
				huo-=geshu;
				if(huo<0){
					huo=0;			
				}
				if(GameObject.Find("huo")!=null && GameObject.Find("huo").transform.childCount>0)
				{
					GameObject.Find("huo").transform.FindChild("number(Clone)").GetComponent<UILabel>().text = huo.ToString();
				}	
			}
			break;
		case 5:
			if(tu>0){
				tu-=geshu;
				if(tu<0){
					tu=0;
				}
				if(GameObject.Find("tu")!=null && GameObject.Find("tu").transform.childCount>0)
				{
					GameObject.Find("tu").transform.FindChild("number(Clone)").GetComponent<UILabel>().text = tu.ToString();
				}
			}
			break;
		case 6:
			if(shengMing>0){
				shengMing-=geshu;
				if(shengMing<0){
					shengMing=0;
				}
				if(GameObject.Find("shengMing")!=null && GameObject.Find("shengMing").transform.childCount>0)
				{
					GameObject.Find("shengMing").transform.FindChild("number(Clone)").GetComponent<UILabel>().text = shengMing.ToString();
				}
			}	
			break;
		case 7:
			if(kongJian>0){
				kongJian-=geshu;
				if(kongJian<0){
					kongJian=0;
				}
				if(GameObject.Find("kongJian")!=null && GameObject.Find("kongJian").transform.childCount>0)
				{
					GameObject.Find("kongJian").transform.FindChild("number(Clone)").GetComponent<UILabel>().text = kongJian.ToString();
				}
			}
			break;
		case 10:
			if(shuiJing>0){
				shuiJing-=geshu;
				if(shuiJing<0){
					shuiJing=0;
				}
				if(GameObject.Find("shuiJing")!=null && GameObject.Find("shuiJing").transform.childCount>0)
				{
					GameObject.Find("shuiJing").transform.FindChild("number(Clone)").GetComponent<UILabel>().text = shuiJing.ToString();
				}
			}
			break;
		case 9:
			if(fengYin>0){
				fengYin-=geshu;
				if(fengYin<0){
					fengYin=0;
				}
				if(GameObject.Find("fengYin")!=null && GameObject.Find("fengYin").transform.childCount>0)
				{
					GameObject.Find("fengYin").transform.FindChild("number(Clone)").GetComponent<UILabel>().text = fengYin.ToString();
				}
			}
			break;
		case 8:
			if(moFaShi>0){
				moFaShi-=geshu;
				if(moFaShi<0){
					moFaShi=0;
				}
				if(GameObject.Find("mofashi")!=null && GameObject.Find("mofashi").transform.childCount>0)
				{
					GameObject.Find("mofashi").transform.FindChild("number(Clone)").GetComponent<UILabel>().text = moFaShi.ToString();
				}
			}
			break;
		}
        // The activeSelf guard ends the game only once; an sqType outside 1–10 changes no count
        // but still reaches this check.
        if (fenShuOrShouJi == 2 && ShouJiWanCheng() && PlayManagement.jieShu.activeSelf==false)
        {
            PlayManagement.jieShu.SetActive(true);
            PlayManagement.jieShu.GetComponent<YouXIJieSuan>().SetGameOver(1);
        }
	}
	
	/// <summary>
	/// The four checks run in order and the last match wins; with thresholds 100, 200 and 300, a
	/// score of 250 yields 2, which is also stored in PlayManagement.WinOrLose.
	/// </summary>
	static int GetXX(){
		if(PlayManagement.gameScore>=fengShi1&&PlayManagement.gameScore<fengShi2){
			PlayManagement.WinOrLose = 1;
		}
		if(PlayManagement.gameScore>=fengShi2&&PlayManagement.gameScore<fengShi3){
			PlayManagement.WinOrLose = 2;
		}
		if(PlayManagement.gameScore>=fengShi3){
			PlayManagement.WinOrLose = 3;
		}
		if(PlayManagement.gameScore<fengShi1){
			PlayManagement.WinOrLose = 0;

		}
		return PlayManagement.WinOrLose;
	}

}
