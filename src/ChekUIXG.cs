/*
 * Slides the main-menu buttons, five sub-menu groups and one secondary group up and down in world
 * space, and turns each group's parent object on or off. Each frame Update polls one static flag
 * per group. While a flag is false, the group eases downward and its parent is deactivated once
 * the next step would fall below a threshold. While it is true, the parent is reactivated and the
 * buttons ease into a vertical stack. Each group method writes only its own array and its own
 * reused Vector3, and changes only y: x is kept and z is pinned to -4.
 */
using UnityEngine;

/// <summary>
/// 主菜单的控制脚本  UI运动 和 UI显隐
/// </summary>
public class ChekUIXG : MonoBehaviour {

    Camera ca;//获取摄像机

    /// <summary>
    /// Must hold at least one element, since ZhuCaiDan reads index 0 to find the parent it toggles.
    /// When shown, element i settles at y = 0.5 - i*0.17, so the first three sit at 0.5, 0.33 and
    /// 0.16.
    /// </summary>
    public Transform[] zhuCaiDan;//主菜单按钮

    /// <summary>
    /// Driven by FuCaiDan. Like every group array it needs an element 0, whose parent is the object
    /// shown and hidden.
    /// </summary>
    public Transform[] fuCaiDanTransform;//各个子菜单中按钮的transform

    public Transform[] daGongTransform;

    public Transform[] jiJiuTransform;
      
    public Transform[] weiShiTransform;

    public Transform[] yuLeTransform;

    public Transform[] yunDongTransform; 
    


    #region  主菜单运动向量
    Vector3 zhuCaiDanPos;

    Vector3 weiShiPos,jiJiuPos,yuLePos,yunDongPos ,daGongPos ,fuCaiDanPos;
    #endregion


    public Transform qiShiWeiZhi;//隐藏菜单到起始位置的位置



    /// <summary>
    /// These flags are static, so every instance shares them. Update reads them each frame, so a
    /// change takes effect on the next frame. They default to false, so each group starts in the
    /// branch that slides it down and deactivates its parent.
    /// </summary>
    public static bool isDaGongShou;//大公"菜单"是否收回

    public static bool isWeiShiShou;//卫士"菜单"是否收回

    public static bool isJiJiuShou;//急救"菜单"是否收回

    public static bool isYuLeShou;//娱乐"菜单"是否收回

    public static bool isYunDongShou;//运动"菜单"是否收回

    public static bool isFuCaiDanShou;//副菜单是否收回的总开关

    public static bool isZCDShou=false;//主菜单是否收回的总开关

	// Use this for initialization
	void Start () {

        // GameObject.Find matches by object name, so if no active object named MainCamera exists,
        // the GetComponent call throws.
        ca = GameObject.Find("MainCamera").GetComponent<Camera>();

        // The *Pos vectors are reused every frame by Set so that Update allocates no new
        // Vector3; each menu group owns one of them.
        zhuCaiDanPos= new Vector3(0,0,0);

        weiShiPos = new Vector3(0, 0, 0);

        jiJiuPos = new Vector3(0, 0, 0);

        yuLePos = new Vector3(0, 0, 0);

        yunDongPos = new Vector3(0, 0, 0);

        daGongPos = new Vector3(0, 0, 0);

        fuCaiDanPos = new Vector3(0, 0, 0);
	}
	
	// Update is called once per frame
	void Update () {

        ZhuCaiDan();//当主菜单被点击时



        WeiShi();//各个子菜单对应大按钮的被点击时

        DaGong();

        JiJiu();//急救

        YuLe();//娱乐

        YunDong();//运动

        //各个子菜单大按钮的点击
        FuCaiDan();
	}

    #region 主菜单弹出

    /// <summary>
    /// 主菜单弹出 和 隐藏
    /// </summary>
    public  void ZhuCaiDan()
    {

        // When false, each button is first shifted 0.2 lower and then lerped toward 0.19 by
        // Time.deltaTime*15, which Mathf.Lerp clamps to 1.
        if (!isZCDShou)//如果主菜单要弹出来
        {


            for (int i = 0; i < zhuCaiDan.Length; i++)
            {
                //主菜单弹出
                zhuCaiDanPos.Set(zhuCaiDan[i].position.x, Mathf.Lerp(zhuCaiDan[i].position.y - 0.2f, 0.19f, Time.deltaTime * 15), -4f); 

                zhuCaiDan[i].position = zhuCaiDanPos;
            }

            // This predicts another step starting 0.3 lower and deactivates the parent once that
            // value is below 0.7. At 60 fps (t ≈ 0.25), y = 0.5 becomes lerp(0.3, 0.19, 0.25) ≈
            // 0.27, and the check gives lerp(-0.03, 0.19, 0.25) ≈ 0.027 < 0.7, so the parent hides
            // on that frame.
            if (Mathf.Lerp(zhuCaiDan[0].position.y - 0.3f, 0.19f, Time.deltaTime * 15) < 0.7f)
            {

                // Only element 0's parent is toggled, so other buttons hide with it only if they
                // share that parent. The loop above keeps moving them while it is inactive.
                zhuCaiDan[0].parent.gameObject.SetActive(false);

            }
        }
        else//如果主菜单要收起来
        { 

            zhuCaiDan[0].parent.gameObject.SetActive(true);


            // This branch eases at Time.deltaTime*5, a third of the downward rate. The target
            // depends only on i, and a clamped Lerp never passes its target, so the stack settles
            // without overshoot.
            for (int i = 0; i < zhuCaiDan.Length; i++)
            {
                //主菜单收回
                zhuCaiDanPos.Set(zhuCaiDan[i].position.x, Mathf.Lerp(zhuCaiDan[i].position.y , 0.5f-i*0.17f, Time.deltaTime * 5), -4f);
                //主菜单收回
                zhuCaiDan[i].position = zhuCaiDanPos;
            }


        }
    }
    #endregion




    /// <summary>
    /// 菜单对应的按钮 1 级菜单 弹出 和 隐藏
    /// </summary>
    #region
    public void DaGong() //大本营菜单弹出 和 隐藏

    {

        // Same scheme as the main menu but without the extra 0.2 drop: each frame y moves a
        // fraction Time.deltaTime*15 of the remaining distance toward -0.3.
        if (!isDaGongShou)//如果大本营要弹出来
        {


            for (int i = 0; i < daGongTransform.Length; i++)
            {
                //大本营弹出
                daGongPos.Set(daGongTransform[i].position.x, Mathf.Lerp(daGongTransform[i].position.y,-0.3f, Time.deltaTime * 15), -4f); 

                daGongTransform[i].position = daGongPos;
            }

            // Hides the parent once the next step from element 0 would land below 0.2. At t =
            // 0.25, y = 0.4 predicts 0.225 and stays visible, while y = 0.3 predicts 0.15 and
            // hides.
            if (Mathf.Lerp(daGongTransform[0].position.y, -0.3f, Time.deltaTime * 15) < 0.2f)
            {

                daGongTransform[0].parent.gameObject.SetActive(false);

            }
        }
        else//如果大本营要收起来
        {

            daGongTransform[0].parent.gameObject.SetActive(true);


            for (int i = 0; i < daGongTransform.Length; i++)
            {
                //大本营收回
                daGongPos.Set(daGongTransform[i].position.x, Mathf.Lerp(daGongTransform[i].position.y, 0.35f - i * 0.17f, Time.deltaTime * 5), -4f);
                //大本营收回
              
                daGongTransform[i].position = daGongPos;
            }


        }

    }

     
    /// <summary>
    /// Same logic as DaGong, applied to weiShiTransform, isWeiShiShou and weiShiPos.
    /// </summary>
    public void WeiShi() //卫士菜单弹出 和 隐藏
    {

        if (!isWeiShiShou)//如果卫士菜单要弹出来
        {


            for (int i = 0; i < weiShiTransform.Length; i++)
            {
                //卫士菜单弹出
                weiShiPos.Set(weiShiTransform[i].position.x, Mathf.Lerp(weiShiTransform[i].position.y, -0.3f, Time.deltaTime * 15), -4f);

                weiShiTransform[i].position = weiShiPos;
            }

            if (Mathf.Lerp(weiShiTransform[0].position.y, -0.3f, Time.deltaTime * 15) < 0.2f)
            {

                weiShiTransform[0].parent.gameObject.SetActive(false);

            } 
        }
        else//如果卫士菜单要收起来
        {

            weiShiTransform[0].parent.gameObject.SetActive(true);


            for (int i = 0; i < weiShiTransform.Length; i++)
            {
                //卫士菜单收回
                weiShiPos.Set(weiShiTransform[i].position.x, Mathf.Lerp(weiShiTransform[i].position.y , 0.35f - i * 0.17f, Time.deltaTime * 5), -4f);

                weiShiTransform[i].position = weiShiPos;
            }

             
        }

    }


    /// <summary>
    /// Same logic as DaGong, applied to jiJiuTransform and isJiJiuShou.
    /// </summary>
    public void JiJiu() //急救菜单弹出 和 隐藏
    {
        if (!isJiJiuShou )//如果急救菜单要弹出来
        {


            for (int i = 0; i < jiJiuTransform.Length; i++)
            {
                //急救菜单弹出
                jiJiuPos.Set(jiJiuTransform[i].position.x, Mathf.Lerp(jiJiuTransform[i].position.y, -0.3f, Time.deltaTime * 15), -4f);

                jiJiuTransform[i].position = jiJiuPos;
            }

            if (Mathf.Lerp(jiJiuTransform[0].position.y, -0.3f, Time.deltaTime * 15) < 0.2f)
            {

                jiJiuTransform[0].parent.gameObject.SetActive(false);

            }
        }

        else//如果急救菜单要收起来
        {
            jiJiuTransform[0].parent.gameObject.SetActive(true);


            for (int i = 0; i < jiJiuTransform.Length; i++)
            {
                //急救菜单收回
                jiJiuPos.Set(jiJiuTransform[i].position.x, Mathf.Lerp(jiJiuTransform[i].position.y, 0.35f - i * 0.17f, Time.deltaTime * 5), -4f);

                jiJiuTransform[i].position = jiJiuPos;
            }


        }
    }


    /// <summary>
    /// Same logic as DaGong, applied to yuLeTransform and isYuLeShou.
    /// </summary>
    public void YuLe() //娱乐菜单弹出 和 隐藏
    {
        if (!isYuLeShou)//如果娱乐菜单要弹出来
        {


            for (int i = 0; i < yuLeTransform.Length; i++)
            {
                //娱乐菜单弹出
                yuLePos.Set(yuLeTransform[i].position.x, Mathf.Lerp(yuLeTransform[i].position.y, -0.3f, Time.deltaTime * 15), -4f);

                yuLeTransform[i].position = yuLePos;
            }

            if (Mathf.Lerp(yuLeTransform[0].position.y, -0.3f, Time.deltaTime * 15) < 0.2f)
            {

                yuLeTransform[0].parent.gameObject.SetActive(false);

            }
        }

        else//如果娱乐菜单要收起来
        {
 
            yuLeTransform[0].parent.gameObject.SetActive(true);


            for (int i = 0; i < yuLeTransform.Length; i++)
            {
                //娱乐菜单收回
                yuLePos.Set(yuLeTransform[i].position.x, Mathf.Lerp(yuLeTransform[i].position.y, 0.35f - i * 0.17f, Time.deltaTime * 5), -4f);

                yuLeTransform[i].position = yuLePos;
            }


        }
    }



    /// <summary>
    /// Same logic as DaGong, applied to yunDongTransform and isYunDongShou.
    /// </summary>
    public void YunDong() //运动菜单弹出 和 隐藏
    {
        if (!isYunDongShou)//如果运动菜单要弹出来
        {


            for (int i = 0; i < yunDongTransform.Length; i++)
            {
                //运动菜单弹出
                yunDongPos.Set(yunDongTransform[i].position.x, Mathf.Lerp(yunDongTransform[i].position.y, -0.3f, Time.deltaTime * 15), -4f);

                yunDongTransform[i].position = yunDongPos;
            }

            if (Mathf.Lerp(yunDongTransform[0].position.y, -0.3f, Time.deltaTime * 15) < 0.2f)
            {

                yunDongTransform[0].parent.gameObject.SetActive(false);

            }
        }

        else//如果运动菜单要收起来
        {
        
            yunDongTransform[0].parent.gameObject.SetActive(true);


            for (int i = 0; i < yunDongTransform.Length; i++)
            {
       
                yunDongPos.Set(yunDongTransform[i].position.x, Mathf.Lerp(yunDongTransform[i].position.y, 0.35f - i * 0.17f, Time.deltaTime * 5), -4f);

                yunDongTransform[i].position = yunDongPos;
            }


        }
    }
    #endregion



    public void FuCaiDan() //副菜单弹出 和 隐藏   
    {
        if (!isFuCaiDanShou)//如果副菜单要弹出来
        {


            for (int i = 0; i < fuCaiDanTransform.Length; i++)
            {
              
                fuCaiDanPos.Set(fuCaiDanTransform[i].position.x, Mathf.Lerp(fuCaiDanTransform[i].position.y, -0.3f, Time.deltaTime * 15), -4f);

                fuCaiDanTransform[i].position = fuCaiDanPos;
            }
          
            // The prediction starts 0.1 lower than in the sub-menus, so this parent hides sooner.
            // At t = 0.25, y = 0.4 gives lerp(0.3, -0.3, 0.25) = 0.15 and hides, where DaGong's
            // check would give 0.225 and keep it visible.
            if (Mathf.Lerp(fuCaiDanTransform[0].position.y-0.1f, -0.3f, Time.deltaTime * 15) < 0.2f)
            {

                fuCaiDanTransform[0].parent.gameObject.SetActive(false);

            }
        }

        else//如果副菜单要收起来
        {

            fuCaiDanTransform[0].parent.gameObject.SetActive(true);

          
            for (int i = 0; i < fuCaiDanTransform.Length; i++)
            {
         
                fuCaiDanPos.Set(fuCaiDanTransform[i].position.x, Mathf.Lerp(fuCaiDanTransform[i].position.y, 0.35f - i * 0.17f, Time.deltaTime * 5), -4f);

                fuCaiDanTransform[i].position = fuCaiDanPos;
            }


        }
    }
}
