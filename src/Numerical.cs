using UnityEngine;

/// <summary>
/// Score values and tuning numbers for the game.
/// </summary>
public class Numerical{

	//score2分数增长系数必须大于1
	public static float countScoreIndex = 5f;

	//消除的分数
	public static int hengXiaoScore = 200;//横消的分数
	public static int shuXiaoScore = 200;//竖消的分数
	public static int baoZhaScore = 300;//爆炸的分数
	public static int caiNiaoScore = 400;//横取消除分数
	public static int hengShuScore = 500;//横爆竖分数
	public static int hengShuBaoScore = 1000;//横爆竖消除的分数
	public static int baoBaoScore = 1500;//爆爆消除分数
	public static int hengShuCaiScore = 2000;//横爆竖取消除分数
	public static int baoCaiScore = 2500;//爆爆取消除分数
	public static int caiCaiScore = 5000;//完全取消除分数



	//解锁格子
	public static int  jnSquare=30;
	//冰冻1
	public static int bing1 = 1000;
	//冰冻2
	public static int bing2 = 1000;
	//魔法石
	public static int moFaShi = 10000;
	//锁链
	public static int suoLian = 1000;
	//毒液
	public static int duSu = 1000;
	//黑暗元素
	public static int heiAnYuanSu = 1000;
	//封印1234
	public static int fengYing1234 = 100;
	//皮肤
	public static int shiZhuang = 1000;


	/// <summary>
	/// This returns number times countScoreIndex, truncated to int before the division. For
	/// example, 3 gives (int)(9*5)/3 = 15. Zero is guarded to avoid dividing by zero, and large
	/// numbers overflow number*number.
	/// </summary>
	public static int GetCountScore(int number){
		if(number==0){
			return 0;
		}
		return (int)(number*number*countScoreIndex)/number;
	}


	
}
