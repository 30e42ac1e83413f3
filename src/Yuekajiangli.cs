/*
 * Shows the monthly card panel. On start, the first label gets the remaining days from
 * User.monthlyNumber and the second gets the diamond amount, which is 30 unless changed.
 */
using UnityEngine;

public class Yuekajiangli : MonoBehaviour
{
    public static int shuliang_yueka = 30;//这里是默认月卡赠送的钻石数。服务器传过来的话修正
    public static string leixing_yueka;//这里是月卡的类型1k,2酷，3我要我要，4你给我等着
    public UILabel lable1;
    public UILabel lable2;
    void Start()
    {
        SetYueKa(User.monthlyNumber, shuliang_yueka);
    }

    void Update()
    {

    }

    public void SetYueKa(int tianshu,int zhuanshi)
    {
        lable1.text = "月卡剩余" + tianshu.ToString()+"天";
        lable2.text = zhuanshi.ToString();
    }
}
