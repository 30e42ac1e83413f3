/*
 * Fills the bounty detail panel under YouXI/Panel_xuanshangxiangqing_new. ChangeXuanshangxiangqing
 * shows seven ready-made strings. ChangeXuangShangXiangQing1 builds them from a Task plus
 * RankData, translating the play mode and reward type and formatting the two times with the helper
 * methods. Both look up the labels again on every call and keep the shown strings in a1 to a7.
 */
using UnityEngine;

public class xuanshangxiangqing : MonoBehaviour {
    //发布人
    private UILabel faburen;
    //目标关卡
   private UILabel mubiaoguanka;
   //关卡玩法
   private UILabel guankawanfa;
   //悬赏类型
   private UISprite xuanshangleixing;
    //悬赏金额
   private UILabel xuanshangjine;
   //发布时间
   private UILabel fabushijian;
   //有效时间
   private UILabel youxiaoshijian;
   public string a0;
   public string a1;
   public string a2;
   public string a3;
   public string a4;
   public string a5;
   public string a6;
   public string a7;
   /// <summary>
   /// The Task last passed to ChangeXuangShangXiangQing1.
   /// </summary>
   public Task  m_tk;
	// Use this for initialization
	void Start () {
   
	}
	
	// Update is called once per frame
	void Update () {
   
	
       
	}
    //修改该界面信息
   public void ChangeXuanshangxiangqing(string publisher,string rank,string wanfa,string typeSprite,string amount,string postTime,string validTime)
        {
        // Each label is found by path at call time, so YouXI must be active for GameObject.Find to
        // reach it.
        this.faburen = GameObject.Find("YouXI").transform.FindChild("Panel_xuanshangxiangqing_new").FindChild("xuanshangxiangqing").transform.FindChild("Info").transform.FindChild("faburen").GetComponent<UILabel>();
        this.mubiaoguanka = GameObject.Find("YouXI").transform.FindChild("Panel_xuanshangxiangqing_new").FindChild("xuanshangxiangqing").transform.FindChild("Info").transform.FindChild("mubiaoguanka").GetComponent<UILabel>();
        this.guankawanfa = GameObject.Find("YouXI").transform.FindChild("Panel_xuanshangxiangqing_new").FindChild("xuanshangxiangqing").transform.FindChild("Info").transform.FindChild("guankawanfa").GetComponent<UILabel>();
        this.xuanshangleixing = GameObject.Find("YouXI").transform.FindChild("Panel_xuanshangxiangqing_new").FindChild("xuanshangxiangqing").transform.FindChild("Info").transform.FindChild("xuanshangleixing").GetComponent<UISprite>();
        this.xuanshangjine = GameObject.Find("YouXI").transform.FindChild("Panel_xuanshangxiangqing_new").FindChild("xuanshangxiangqing").transform.FindChild("Info").transform.FindChild("xuanshangjine").GetComponent<UILabel>();
        this.fabushijian = GameObject.Find("YouXI").transform.FindChild("Panel_xuanshangxiangqing_new").FindChild("xuanshangxiangqing").transform.FindChild("Info").transform.FindChild("fabushijian").GetComponent<UILabel>();
        this.youxiaoshijian = GameObject.Find("YouXI").transform.FindChild("Panel_xuanshangxiangqing_new").FindChild("xuanshangxiangqing").transform.FindChild("Info").transform.FindChild("youxiaoshijian ").GetComponent<UILabel>();
        // a1 to a7 keep the arguments in order; each is then copied to its label or, for
        // typeSprite, used as the sprite name.
        this.a1 = publisher;
        this.a2 = rank;
        this.a3 = wanfa;
        this.a4 = typeSprite;
        this.a5 = amount;
        this.a6 = postTime;
        this.a7 = validTime;
        this.faburen.text = this.a1;
        this.mubiaoguanka.text = this.a2;
        this.guankawanfa.text = this.a3;
        this.xuanshangleixing.spriteName = this.a4;
        this.xuanshangjine.text = this.a5;
        this.fabushijian.text = this.a6;
        this.youxiaoshijian.text = this.a7;
     }

   public void ChangeXuangShangXiangQing1(Task tk)
   {
       m_tk = tk;
       this.faburen = GameObject.Find("YouXI").transform.FindChild("Panel_xuanshangxiangqing_new").FindChild("xuanshangxiangqing").transform.FindChild("Info").transform.FindChild("faburen").GetComponent<UILabel>();
       this.mubiaoguanka = GameObject.Find("YouXI").transform.FindChild("Panel_xuanshangxiangqing_new").FindChild("xuanshangxiangqing").transform.FindChild("Info").transform.FindChild("mubiaoguanka").GetComponent<UILabel>();
       this.guankawanfa = GameObject.Find("YouXI").transform.FindChild("Panel_xuanshangxiangqing_new").FindChild("xuanshangxiangqing").transform.FindChild("Info").transform.FindChild("guankawanfa").GetComponent<UILabel>();
       this.xuanshangleixing = GameObject.Find("YouXI").transform.FindChild("Panel_xuanshangxiangqing_new").FindChild("xuanshangxiangqing").transform.FindChild("Info").transform.FindChild("xuanshangleixing").GetComponent<UISprite>();
       this.xuanshangjine = GameObject.Find("YouXI").transform.FindChild("Panel_xuanshangxiangqing_new").FindChild("xuanshangxiangqing").transform.FindChild("Info").transform.FindChild("xuanshangjine").GetComponent<UILabel>();
       this.fabushijian = GameObject.Find("YouXI").transform.FindChild("Panel_xuanshangxiangqing_new").FindChild("xuanshangxiangqing").transform.FindChild("Info").transform.FindChild("fabushijian").GetComponent<UILabel>();
       this.youxiaoshijian = GameObject.Find("YouXI").transform.FindChild("Panel_xuanshangxiangqing_new").FindChild("xuanshangxiangqing").transform.FindChild("Info").transform.FindChild("youxiaoshijian ").GetComponent<UILabel>();
       // Rank and play mode come from RankData, not from the task.
       this.a1 = tk.boosName;
       this.a2 = RankData.rank.ToString();
       this.a3 = RankData.wanfa.ToString();
       this.a4 = tk.type.ToString();
       this.a5 = tk.money.ToString();
       // time1 is formatted as a date counted from the epoch, time2 as a duration in hours,
       // minutes and seconds.
       this.a6 = ConvertLongDateTime(tk.time1);
       this.a7 = ConvetMillonSecondToDateTime(tk.time2);
       this.faburen.text = this.a1;
       this.mubiaoguanka.text = this.a2;
       // Play modes 1 to 5 get their names; any other value leaves the label as it was, while a3
       // keeps the number.
       switch (RankData.wanfa)
       {
           case 1:
               this.guankawanfa.text = "点爆";
               break;
           case 2:
               this.guankawanfa.text = "三消";
               break;

           case 3:
               this.guankawanfa.text = "连线";
               break;

           case 4:
               this.guankawanfa.text = "抛物";
               break;
           case 5:
               this.guankawanfa.text = "位移";
               break;

       }
       
       // Reward type 1 shows the zuanshi sprite and 2 the jinbi sprite; any other type keeps the
       // previous sprite.
       if (this.a4 == "1")
       {
           this.xuanshangleixing.spriteName = "zuanshi";
       }
       if (this.a4 == "2")
       {
           this.xuanshangleixing.spriteName = "jinbi";
       }
       this.xuanshangjine.text = this.a5;
       this.fabushijian.text = this.a6;
       this.youxiaoshijian.text = this.a7;

   }

   /// <summary>
   /// Treats d as milliseconds since the Unix epoch and returns the time formatted as yyyy-MM-dd
   /// HH:mm:ss.
   /// </summary>
   public string ConvertLongDateTime(long d)
   {

       System.DateTime time = System.DateTime.MinValue;

       // The epoch is converted through the current time zone, so the result reads as local time.
       System.DateTime startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));

       // Appending four zeros multiplies by 10,000, turning milliseconds into 100-nanosecond
       // ticks; e.g. 1500 becomes 15000000 ticks, which is 1.5 seconds.
       long longTime = long.Parse(d + "0000");

       System.TimeSpan toNow = new System.TimeSpan(longTime);

       time = startTime.Add(toNow);

       return string.Format("{0:yyyy-MM-dd HH:mm:ss}", time);

   }

   /// <summary>
   /// Splits a millisecond duration into hours, minutes and seconds, each floored and padded to two
   /// digits; e.g. 3725000 gives 01:02:05.
   /// </summary>
   public string ConvetMillonSecondToDateTime(long d)
   {

       float hour = d / (60f * 60 * 1000);

       float hour2 = (float)System.Math.Floor(hour);//如果不取整理那么时分秒都会包含了，因为有余数

       //小时的余数
       float msAfterHours = d - hour2 * 60 * 60 * 1000; //去掉小时的毫秒数，把多余的毫秒数传给分计算

       //分
       float fen = msAfterHours / (60 * 1000);

       // In that example 125000 ms remain after whole hours, giving 2 minutes and 5000 ms left
       // over, which is 5 seconds.
       float fen2 = (float)System.Math.Floor(fen);

       //分的余数（秒数）
       float msAfterMinutes = msAfterHours - fen2 * 60f * 1000;

       //秒
       float miao = msAfterMinutes / (1000);

       // h, f and m are floored again from hour, fen and miao; PadLeft only adds zeros, so 100
       // hours or more print in full, e.g. 100:00:00.
       string h = System.Math.Floor(hour).ToString( );

       string f = System.Math.Floor(fen).ToString();

       string m = System.Math.Floor(miao).ToString();

       //不足两位数 前面加0
       return h.PadLeft(2, '0') + ":" + f.PadLeft(2, '0') + ":" + m.PadLeft(2, '0');
   }
}
