/*
 * Runs the board-wide tricks of a tile board kept in PlayManagement.squares: searching for a
 * possible move, shuffling when none exists, forced swaps, removals and timed score or counter
 * effects. CheckRefresh scans every square for a same-type pattern one swap away, and if it finds
 * none it calls Arrangement on the GameControl attached to "CameraE". Arrangement parents eligible
 * squares under shuaXin, sets isR so Update spins and rescales that parent, swaps the squares in
 * random pairs, and calls Checkq a second later. Other methods set static fields such as
 * moFaChuiMuBiao or the QiangZhiJiaoHuan pair, and Update acts on them on the next frame. All
 * swaps keep each square's xy and its index in squares in step.
 */
using UnityEngine;
using System.Collections.Generic;
public class GameControl : PlayManagement
{
	/// <summary>
	/// Found once in Start by the name "CaiNiaoJNOBJ"; resetobj moves its children back up to its
	/// parent.
	/// </summary>
	private static GameObject superSquare;
	/// <summary>
	/// Parent object that Update rotates and rescales; Arrangement places the chosen squares under
	/// it so they spin together.
	/// </summary>
	private static GameObject shuaXin;
	/// <summary>
	/// Set by Arrangement and cleared by Update once the spin has finished, so each shuffle plays
	/// exactly one spin.
	/// </summary>
	private static bool isR=false;
	private int rSpeed=10;//旋转速度   实际旋转角度为速度*2

	/// <summary>
	/// Scratch lists for Arrangement: pailie holds the eligible squares and pailie2 the same
	/// squares in shuffled order. Both are cleared at the end of each call.
	/// </summary>
	public static List<GameObject> pailie=new List<GameObject>();
	public static List<GameObject> pailie2=new List<GameObject>  ();

	public static bool isKaiQi=false;
	public static bool isShuaXin=false; //是否刷新
	private int index=0;

	public static bool isMoFaChui=false;
	public static bool isQiangZhiJiaoHuan=false;
	/// <summary>
	/// Scale vector reused every spin frame and written into shuaXin's localScale.
	/// </summary>
	private static Vector3 ls;
	public static bool isShuangBeiFS=false;
	public static bool isShuangBeiSJ=false;//双倍收集效果


	/// <summary>
	/// Counters for the doubling effect. AddShiJianOrBuShu raises them and ChekShuangBei lowers
	/// them, clearing both isShuangBei flags when the counter in use reaches zero.
	/// </summary>
	public static int shuangBeiSJ=0;
	public static int shuangBeiBS=0;

	public static bool isQingPing=false;
	
	private Object ziDan;
	/// <summary>
	/// Spin progress: frames elapsed and degrees turned. Both return to zero when a spin ends.
	/// </summary>
	private int spinFrames=0;
	private int spinDegrees=0;
	/// <summary>
	/// Static fields keep their values across scene loads, so Start clears some of the flags again.
	/// </summary>
	void Start ()
	{

		isQingPing=false;
		isKaiQi=false;
		//缩小后的格子

		superSquare=GameObject.Find("CaiNiaoJNOBJ");		

		//进行刷新 缩放效果的格子
		shuaXin=GameObject.Find("shuaXin");

		ls=new Vector3();
		isMoFaChui=false;
		
			
	}

	// Update is called once per frame
	//摩法锤检测 强制交换特效
	public static GameObject moFaChuiMuBiao=null;
	public static GameObject QiangZhiJiaoHuanobj=null;
	public static GameObject QiangZhiJiaoHuanobj2=null;
	/// <summary>
	/// Pending hammer and forced-swap requests are handled first, each at most once, because each
	/// handler clears its own target fields.
	/// </summary>
	void Update()
	{
		MoFaChui();//摩法测绘
		//执行强制交换效果
		QiangZhiJiaoHuan();

	

		// With rSpeed 10, each frame turns shuaXin 10 degrees, and the spin ends after 36 frames,
		// once spinDegrees reaches 360.
		if(isR)
		{

			shuaXin.transform.Rotate(0,0,rSpeed);
			Vector3 eu=shuaXin.transform.eulerAngles;
			//缩放
			//实现缩放之前需要还原大小
			Vector3 locals=shuaXin.transform.localScale;
			spinFrames++;
			// 360/10/2 = 18, so for frames 1–18 the scale drops by 0.05 per frame (0.9 in total),
			// and for frames 19–36 it grows back by the same amount.
			if(spinFrames<=360/rSpeed/2)
			{
				//开始缩小
				ls.Set(locals.x-=0.05f, locals.y-=0.05f, locals.z-=0.05f);

	
			}else
			{
				//开始放大
				ls.Set(locals.x+=0.05f, locals.y+=0.05f, locals.z+=0.05f);
			
			}
			spinDegrees+=rSpeed;
			
			
			shuaXin.transform.localScale=ls;
			// Ends the spin when the z angle truncates to 0 or a full turn has been counted,
			// whichever comes first.
			if(((int)(eu.z))==0 || spinDegrees>=360)
			{
				spinDegrees=0;
				Invoke("uu",0.5f);
				//旋转结束之后要返回部分格子

				foreach (Transform tf in shuaXin.transform) {
					// Moves the spun squares back out of shuaXin before its rotation is reset, so
					// resetting the parent does not turn them back.
					tf.parent = shuaXin.transform.parent;
				
				}
				shuaXin.transform.localEulerAngles=Vector3.zero;
				spinFrames=0;
				isR=false;
			}
			
			
		}



	}

	//===================================
	void uu()
	{
		// Runs half a second after a spin ends and re-parents every square to shuaXin's parent.
		foreach (GameObject g in squares) {
			
			g.transform.parent=shuaXin.transform.parent;
			
			
		}
	}


	void resetobj()
	{
		// Keeps repeating the re-parenting pass until superSquare has no children left.
		while (superSquare.transform.childCount!=0) {
		
			foreach (Transform tf in superSquare.transform) {
			
				tf.parent=superSquare.transform.parent;
			}

		}


	}

	void OnGUI()
	{
	}

	//===================判断刷新============
	public static void CheckRefresh()
	{
		//相连情况可能会发生的次数

		if(RankData.shiJian==0 && RankData.buShu==0)
		{


			// With both RankData.shiJian and RankData.buShu at zero, the search and any reshuffle
			// are skipped.
			return;
		}
		

		
		
		// Each square visited adds one. Finding a possible move subtracts one and breaks out of
		// the whole loop, so count only equals squares.Count when no square has a move.
		int count=0;
		for (int jj=0;jj<squares.Count ;jj++ )
		{
			
			count++;
			
			
			GameObject tempobj=squares[jj];
			PlaySquare s=tempobj.GetComponent<PlaySquare>();
			
			// squares is read as rows of line (w) entries, so jj±w moves one row and jj±1 moves
			// one column. For example, with w=9, index 10 is (1,1) and index 19 is (1,2).
			int w=PlayManagement.line;
			int h=PlayManagement.column;
			
			
			//当前配置是否满足要求

			if(!GetSTAll(tempobj) || tempobj.GetComponent<UISprite>().fillAmount==0)
			{
				// Squares that cannot be swapped, or whose sprite fill is zero, cannot start a
				// pattern.
				continue;
			}
			// Downward case: this square and the one below match, and the square two below can be
			// moved. A matching square that could slide into that gap means a move exists.
			if(s.xy.y<h-3)
			{
			GameObject nextRow=squares[jj+w];
			PlaySquare sNextRow=nextRow.GetComponent<PlaySquare>();
				
				if(GetSTAll(nextRow) && 
				   sNextRow.GetType()==s.GetType() && 
				   GetSTAll(squares[jj+w*2])
				   )
				{
				// A fourth square of the same type three rows down, also counts.
				if(s.xy.y<h-4)
					{
						GameObject nextRowThree=squares[jj+w*3];
						PlaySquare sNextRowThree=nextRowThree.GetComponent<PlaySquare>();
						if(GetSTAll(nextRowThree) && sNextRowThree.GetType()==s.GetType())
						{
							count--;
							break;
						}
					}
					
					// Neighbours to the left and right of the gap square, two rows down, that
					// could be swapped in.
					if(sNextRow.xy.x>0)
					{
						GameObject left=squares[jj+w*2-1];
						PlaySquare sleft=left.GetComponent<PlaySquare>();
						if(GetSTAll(left) && sleft.GetType()==s.GetType())
						{
							count--;
							
							break;
						}
					}
					
					
					if(sNextRow.xy.x<w-1)
					{
						
						GameObject right=squares[jj+w*2+1];
						PlaySquare sright=right.GetComponent<PlaySquare>();
						if (GetSTAll(right) && sright.GetType()==s.GetType()) {
							
							
							count--;
							
							break;
							
						}
					}
				}
			}
				
			//上 上上
			if(s.xy.y>2)
			{
				
				//上
				GameObject prevRow=squares[jj-w];
				// Mirror of the downward case, looking at the rows above.
				PlaySquare sPrevRow=prevRow.GetComponent<PlaySquare>();
				if(GetSTAll(prevRow) && 
				   sPrevRow.GetType()==s.GetType() 
				   && GetSTAll(squares[jj-w*2])
				   )
				{
					//上上
					if(sPrevRow.xy.y>3)
					{
						
						GameObject prevRowThree=squares[jj-w*3];
						PlaySquare sPrevRowThree=prevRowThree.GetComponent<PlaySquare>();
						if(GetSTAll(prevRowThree) && sPrevRowThree.GetType()==s.GetType())
						{
							
							
							count--;
							break;
							
						}
						
					}
					
					
					
					if(sPrevRow.xy.x>0)
					{
						GameObject left=squares[jj-w*2-1];
						PlaySquare sleft=left.GetComponent<PlaySquare>();
						if(GetSTAll(left) && sleft.GetType()==s.GetType())
						{
							
							count--;
							
							break;
							
						}
					}
					
					if(sPrevRow.xy.x<w-1)
					{
						GameObject right=squares[jj-w*2+1];
						PlaySquare sright=right.GetComponent<PlaySquare>();
						if(GetSTAll(right) && sright.GetType()==s.GetType())
						{
							
							
							count--;
							
							break;
							
						}
					}
					
					
				}
				
			}
			

			
			//左  左左
			if(s.xy.x>1)
			{
				//左
				GameObject left=squares[jj-1];
				// Same checks along the row: a matching left pair with a movable square two to the
				// left, then the square beyond it and the squares above and below it.
				PlaySquare sleft=left.GetComponent<PlaySquare>();
				if(GetSTAll(left) && sleft.GetType()==s.GetType()
				   && GetSTAll(squares[jj-2])
				   )
				{
					
					if(sleft.xy.x>2)
					{
						GameObject leftThree=squares[jj-3];
						PlaySquare sLeftThree=leftThree.GetComponent<PlaySquare>();
						if(GetSTAll(leftThree) && sLeftThree.GetType()==s.GetType())
						{
							
							count--;
							
							break;
						}
					}
					
					
					if(sleft.xy.y>0)
					{
						GameObject leftPrevRow=squares[jj-2-w];
						PlaySquare sLeftPrevRow=leftPrevRow.GetComponent<PlaySquare>();
						if(GetSTAll(leftPrevRow) && sLeftPrevRow.GetType()==s.GetType())
						{
							
							count--;
							
							break;
						}
					}
					
					
					
					
					if(sleft.xy.y<h-2)
					{
						GameObject leftNextRow=squares[jj-2+w];
						PlaySquare sLeftNextRow=leftNextRow.GetComponent<PlaySquare>();
						if(GetSTAll(leftNextRow) && sLeftNextRow.GetType()==s.GetType())
						{
							
							count--;
							
							break;
						}
					}
					
					
					
					
				}
			}

			//右  右右
			if(s.xy.x<w-2)
			{
				//右
				GameObject right=squares[jj+1];
				// Right-hand mirror of the left case.
				PlaySquare sright=right.GetComponent<PlaySquare>();
				if(GetSTAll(right) && sright.GetType()==s.GetType()
				   && GetSTAll(squares[jj+2])
				   )
				{
					
					if(sright.xy.x<w-3)
					{
						GameObject rightThree=squares[jj+3];
						PlaySquare sRightThree=rightThree.GetComponent<PlaySquare>();
						if(GetSTAll(rightThree) && sRightThree.GetType()==s.GetType())
						{
							
							count--;
							
							break;
						}
					}
					
					
					if(sright.xy.y>0)
					{
						GameObject rightUp=squares[jj+2-w];
						PlaySquare sRightUp=rightUp.GetComponent<PlaySquare>();
						if(GetSTAll(rightUp) && sRightUp.GetType()==s.GetType())
						{
							
							count--;
							
							break;
						}
					}
					
					
					if(sright.xy.y<h-2)
					{
						GameObject rightDown=squares[jj+2+w];
						PlaySquare sRightDown=rightDown.GetComponent<PlaySquare>();
						if(GetSTAll(rightDown) && sRightDown.GetType()==s.GetType())
						{
							
							count--;
							
							break;
						}
					}
					
				}
			}

			//检测 左右x=2时 判断中间隔一个的上下位置
			if(s.xy.x<w-2)
			{
				// Split pair along the row: the same type two columns away with a movable square
				// between them. A matching square above or below that middle square completes a
				// three.
				GameObject rightTwo=squares[jj+2];
				PlaySquare sRightTwo=rightTwo.GetComponent<PlaySquare>();

				if(GetSTAll(rightTwo) && sRightTwo.GetType()==s.GetType())
				{

					GameObject between=squares[jj+1];
					PlaySquare sBetween=between.GetComponent<PlaySquare>();

					if(GetSTAll(between))
					{

						if(sBetween.xy.y<h-2)
						{

							GameObject betweenNextRow=squares[jj+1+w];
							PlaySquare sBetweenNextRow=betweenNextRow.GetComponent<PlaySquare>();
							if(GetSTAll(betweenNextRow) && sBetweenNextRow.GetType()==s.GetType())
							{
							
									count--;
									break;
							
							}

						}

						if(sBetween.xy.y>1)
						{
							
							GameObject betweenPrevRow=squares[jj+1-w];
							PlaySquare sBetweenPrevRow=betweenPrevRow.GetComponent<PlaySquare>();
							if(GetSTAll(betweenPrevRow) && sBetweenPrevRow.GetType()==s.GetType())
							{
								
								count--;
								break;
								
							}
							
						}


					}
				
				}


			}


			//检测 上下隔一个 左右3x3
			//为了更符合游戏特性 只检测上面一排
			if(s.xy.y<h-3)
			{
				// Split pair down the column, checking the left and right neighbours of the middle
				// square.
				GameObject nextRowTwo=squares[jj+2*w];
				PlaySquare sNextRowTwo=nextRowTwo.GetComponent<PlaySquare>();

				if(GetSTAll(nextRowTwo) && sNextRowTwo.GetType()==s.GetType())
				{


					GameObject between=squares[jj+1*w];
					PlaySquare sBetween=between.GetComponent<PlaySquare>();
					if(GetSTAll(between))
					{

						if(sBetween.xy.x>0)
						{
							GameObject betweenLeft=squares[jj-1+1*w];
							PlaySquare sBetweenLeft=betweenLeft.GetComponent<PlaySquare>();
							if(GetSTAll(betweenLeft) && sBetweenLeft.GetType()==s.GetType())
							{
								
								count--;
								break;
								
							}
						}

						if(GetSTAll(between) && sBetween.xy.x<w-1)
						{
							GameObject betweenRight=squares[jj+1+1*w];
							PlaySquare sBetweenRight=betweenRight.GetComponent<PlaySquare>();
							if(GetSTAll(betweenRight) && sBetweenRight.GetType()==s.GetType())
							{
								
								count--;
								break;
								
							}
						}

					}

				}
			}

			
			
		}
		
		
		
		// No move exists, so the board is reshuffled through the GameControl instance and
		// isShuaXin records that a refresh happened.
		if(count==squares.Count)
		{
			
			//没符合要求的格子 开始重新赋值

			GameObject.Find("CameraE").GetComponent<GameControl>().Arrangement();
			
			isShuaXin=true;
		}



	}

	//虚化状态 及 技能块不允许进行交换
	static bool GetSTAll(GameObject o)
	{
		// True only when the square is in the normal state and its skill is neither maoQiu nor
		// shuTeng.
		PlaySquare os=o.GetComponent<PlaySquare>();
		if(os.GetST()!= PlaySquare.PlaySquareST.normal  ||os.GetJN()== PlaySquare.PlaySquareJN.maoQiu ||os.GetJN()== PlaySquare.PlaySquareJN.shuTeng)
		{
			return false;
		}else
		{
			return true;
		}
	}
	//摆列处理
	//重新排列棋盘
	public void Arrangement()
	{


		//归位
		foreach (GameObject item in squares)
		{
			// Clears any parenting left from an earlier spin before choosing squares again.
			item.transform.parent=shuaXin.transform.parent;
		}

		//整体进行旋转
		isR=true;
		//选取可以交换的部分
		foreach(GameObject item in squares)
		{
			// Only normal-state squares below the last row index that are not moFaShi and not
			// duSu, shuTeng or maoQiu skill squares are shuffled.
			PlaySquare s=item.GetComponent<PlaySquare>();
			
			
			
			//虚化的不可  然后判断 最上面能变化的点  1 是教训技能方块  9-1=8  再判断拖动不加入的四个技能  标记变量duSu shuTeng mofashi  maoqiu ，
			if(s.GetST()==PlaySquare.PlaySquareST.normal && 
			   s.xy.y < PlayManagement.column-1
			   && s.GetType()!=PlaySquare.PlaySquareType.moFaShi
			   && s.GetJN()!=PlaySquare.PlaySquareJN.duSu
			   && s.GetJN()!=PlaySquare.PlaySquareJN.shuTeng
			   && s.GetJN()!=PlaySquare.PlaySquareJN.maoQiu
			   && s.GetType()!=PlaySquare.PlaySquareType.moFaShi
			   )
				
			{
				
				//加入队列
				pailie.Add(item);
				///////////////////
				//将判断成功的方块加入进shuaXin 进行旋转操作
				item.transform.parent=shuaXin.transform;
			}
			
		}
		
		//===========进行随机排序存入新链表==========
		if(pailie.Count>0)
		{
			GameObject picked;//中间变量
			
			// Random draw without replacement: each pass moves one random remaining square from
			// pailie into pailie2 until pailie is empty.
			while (pailie.Count>0) {
				
				int pick=Random.Range(0,pailie.Count);//每次挑出一个方块 以此类推
				
				picked=pailie[pick];
				pailie2.Add(picked);
				
				//将挑出来的方块去掉
				pailie.Remove(picked);
				
				
			}
			//===============添加完成==========
			

			for (int i=0;i<pailie2.Count-1 ;i+=2 )
			{
				// Swaps neighbouring entries of the shuffled list in pairs. With 7 squares, (0,1),
				// (2,3) and (4,5) swap and index 6 stays in place.
				GameObject first=pailie2[i];
				GameObject second=pailie2[i+1];

				JiaoHuanOBJ(first,second);

				
			}
			
			
		}
		//清除第一次带序列
		pailie.Clear();
		// The lists are static, so they are cleared here to keep the next call from seeing stale
		// squares.
		pailie2.Clear();
		

		// Waits one second, longer than the 36-frame spin, before PlayManagement.me.Checkq runs.
		Invoke("Checkq",1);

	}


	public void Checkq()
	{
		PlayManagement.me.Checkq();

	}
	//交换块
	public static void JiaoHuanOBJ(GameObject a,GameObject b)
	{
		



		//将记录下的标识进行交换
		PlaySquare squareA=a.GetComponent<PlaySquare>();
		PlaySquare squareB=b.GetComponent<PlaySquare>();
		// The move targets are computed from each square's current xy, so they must be set before
		// the xy values are exchanged below.
		squareA.SetMovePosition(squareA.getXY(squareB.xy,0,0));
		squareB.SetMovePosition(squareB.getXY(squareA.xy,0,0));
		//调换位置
		int cd1=PlayManagement.squares.IndexOf(a);
		int cd2=PlayManagement.squares.IndexOf(b);
		
		//交换相应的xy
		Vector2 n=PlayManagement.squares[cd1].GetComponent<PlaySquare>().xy;
		PlayManagement.squares[cd1].GetComponent<PlaySquare>().xy=PlayManagement.squares[cd2].GetComponent<PlaySquare>().xy;
		PlayManagement.squares[cd2].GetComponent<PlaySquare>().xy=n;
		
		// Swapping the list entries keeps every square at the index that matches its new xy.
		GameObject temp=PlayManagement.squares[cd1];
		PlayManagement.squares[cd1]=PlayManagement.squares[cd2];
		PlayManagement.squares[cd2]=temp;
		
	}

	public static void JiaoHuanYuanSu(GameObject a1obj,GameObject b1obj)
	{
		


		// Swaps xy first, so getXY on each object's own, now exchanged, xy sends it to the other's
		// old place. Only the square at cd1 gets SetBox.
		int cd1=PlayManagement.squares.IndexOf(a1obj);
		int cd2=PlayManagement.squares.IndexOf(b1obj);
		
		Vector2 n=PlayManagement.squares[cd1].GetComponent<PlaySquare>().xy;
		PlayManagement.squares[cd1].GetComponent<PlaySquare>().xy=PlayManagement.squares[cd2].GetComponent<PlaySquare>().xy;
		PlayManagement.squares[cd2].GetComponent<PlaySquare>().xy=n;
	
		PlayManagement.squares[cd1].GetComponent<PlaySquare>().SetBox();
		
		PlayManagement.squares[cd1].GetComponent<PlaySquare>().SetMovePosition(a1obj.GetComponent<PlaySquare>().getXY(a1obj.GetComponent<PlaySquare>().xy,0,0));
		PlayManagement.squares[cd2].GetComponent<PlaySquare>().SetMovePosition(b1obj.GetComponent<PlaySquare>().getXY(b1obj.GetComponent<PlaySquare>().xy,0,0));

		GameObject temp=PlayManagement.squares[cd1];
		PlayManagement.squares[cd1]=PlayManagement.squares[cd2];
		PlayManagement.squares[cd2]=temp;
		
	}

	//执行摩法锤效果 
	public static void MoFaChui()
	{
		// Does nothing until a hammer target has been set. After the target is handled it is set
		// back to null, so it runs once.
		if(moFaChuiMuBiao==null)
		{
			return;
		}
		
		isMoFaChui=false;
		
		JiNengCao.DianJiHuiFu();
		
		//移除周围不可用方块

		Vector2 xy=moFaChuiMuBiao.GetComponent<PlaySquare>().xy;
		// Finds the frame object named from the target's coordinates; x=3, y=5 gives "kuang35".
		InItMap.CheckMoFaChui(GameObject.Find("kuang"+(int)xy.x+(int)xy.y));

		//移除对应方块
		moFaChuiMuBiao.GetComponent<PlaySquare>().SetDie();

		//清空
		moFaChuiMuBiao=null;
		PlayManagement.isjncheck=true;
	

	}



	public void QuYuanSu()
	{
		//清除棋盘上相同的类型
		//取得随机一个方块的属性



		PlaySoundEffect.PlaySoundAction(24,false,1);



		// Draws squares at random until it finds one in the normal state, then removes every
		// square of that square's type. A board with none (mode 4's, just cleared) has no type to
		// remove.
		bool isNormal=false;
		foreach (GameObject item in squares)
		{
			isNormal|=item.GetComponent<PlaySquare>().GetST()==PlaySquare.PlaySquareST.normal;
		}
		while (isNormal) {

			int r=Random.Range(0,squares.Count);
		
			PlaySquare selectObj=squares[r].GetComponent<PlaySquare>();

			if(selectObj.GetST()== PlaySquare.PlaySquareST.normal)
			{

				for (int j=0;j<squares.Count;j++ )
				{
				
					PlaySquare tempSquareSelect=squares[j].GetComponent<PlaySquare>();

					// Compares type only, so every square of the chosen type is killed whatever
					// its state.
					if(tempSquareSelect.GetType()==selectObj.GetType())
					{
						tempSquareSelect.SetDie();
					}

				}

				break;
			}

		}






	}

	public void ZengJiaBuShu()
	{
		// Adds steps only in step mode (buShuOrShiJian 1); ZengJiaShiJian acts only in time mode
		// (2).
		if(RankData.buShuOrShiJian==1)
			RankData.SetBuShu(3);

	}
	public void ZengJiaShiJian()
	{
		if(RankData.buShuOrShiJian==2)
			RankData.SetShiJian(-5);
	}

	//执行强制交换
	public static void QiangZhiJiaoHuan()
	{
		
		// Waits until both swap targets have been set before acting.
		if(QiangZhiJiaoHuanobj==null || QiangZhiJiaoHuanobj2==null)
		{
			return;
		}
		

		
		// Called on the PlayManagement attached to "Camera", before the swap.
		GameObject.Find("Camera").GetComponent<PlayManagement>().CheckMoFaChui2(6);
		
		PlaySoundEffect.PlaySoundAction(26,false,0.66f);
		
		JiaoHuanYuanSu(QiangZhiJiaoHuanobj,QiangZhiJiaoHuanobj2);
		QiangZhiJiaoHuanobj=null;
		QiangZhiJiaoHuanobj2=null;
		
		isQiangZhiJiaoHuan=false;
		
		JiNengCao.DianJiHuiFu();
		
		
		
	}


	//加载子弹
	void AddZiDan(GameObject obj)
	{
	
		// The prefab is loaded on the first call and cached in ziDan for later calls.
		if(ziDan==null)
		{
			ziDan=Resources.Load("Squares/jieShuJiNeng");
		}

		GameObject instanst=Instantiate(ziDan) as GameObject;
		instanst.transform.parent=GameObject.Find("zidanFaShe").transform;
		instanst.transform.localPosition=Vector3.zero;
		instanst.transform.localScale=Vector3.one*0.4f;
		instanst.GetComponent<ZiDanJiNeng>().SetMuBiao(obj);
	

	}



	//两个技能结束炸弹术
	public void AddLGJN()
	{

		// Fires one projectile now and another 0.5 s later. Each call picks its own target.
		LiangGeJiNeng();
		Invoke("LiangGeJiNeng",0.5f);
	}
	public void LiangGeJiNeng()
	{



	
		PlaySoundEffect.PlaySoundAction(26,false,0.66f);

		// Fills the candidate list only when it is empty. Candidates are plain, normal-state,
		// non-moFaShi squares between the top and bottom rows whose fill is above 0.3.
		if(PlayManagement.JieShuJN.Count==0)
		{
		
			foreach (GameObject item in squares)
			{
				PlaySquare s=item.GetComponent<PlaySquare>();

				//教训技能方块 - 1   上下限 无摩法师
				if(s.GetJN() == PlaySquare.PlaySquareJN.normal && 
				   s.GetST()==PlaySquare.PlaySquareST.normal && 
				   s.GetType()!= PlaySquare.PlaySquareType.moFaShi &&
				   s.xy.y >0 && s.xy.y<PlayManagement.column-1
				   && item.GetComponent<UISprite>().fillAmount>0.3f
				   )
				{
					
					PlayManagement.JieShuJN.Add(item);
					
				}


			}


		}

		// With no candidate on the board, no projectile is fired.
		if(PlayManagement.JieShuJN.Count==0)
		{
			return;
		}

		GameObject tempO=null;
		PlaySquare tempS=null;
		//生成随机的炸弹术
		tempO=PlayManagement.JieShuJN[Random.Range(0,PlayManagement.JieShuJN.Count)];
		tempS=tempO.GetComponent<PlaySquare>();


		if(tempO==null)
		{
			return;
		}

		AddZiDan(tempO);

		// Cleared so the next call rebuilds the candidates from the board as it is then.
		PlayManagement.JieShuJN.Clear();



	}
	//减少元素种类
	public void JianYuanSu()
	{


		PlaySoundEffect.PlaySoundAction(19,false,1);
		// The element list is never cut below four types.
		if(RankData.yuanSu.Length<=4)
		{
			return;
		}

		// An element type can be removed only when its RankData counter is zero or less. Types
		// outside 1–7 are never candidates.
		List<byte> removable=new List<byte>();
		for (int i=0;i<RankData.yuanSu.Length;i++ )
		{
			byte temp=RankData.yuanSu[i];
			
			switch (temp)
			{
			case 1:
				if(RankData.jin<=0)
				{
					
					removable.Add(temp);
					
				}
				break;
			case 2:
				if(RankData.mu<=0)
				{
					removable.Add(temp);
				}
				
				break;
			case 3:
				if(RankData.shui<=0)
				{
					removable.Add(temp);
				}
				break;
			case 4:
				if(RankData.huo<=0)
				{
					
					removable.Add(temp);
				}
				break;
			case 5:
				if(RankData.tu<=0)
				{
					removable.Add(temp);
				}
				break;
			case 6:
				if(RankData.shengMing<=0)
				{
					removable.Add(temp);
				}
				
				break;
			case 7:
				if(RankData.kongJian<=0)
				{
					removable.Add(temp);
				}
				break;
			}

		}

		if(removable.Count==0)
		{
			return;
		}

		//随机移除一个元素
		int pick=Random.Range(0,removable.Count);
		
		PlaySquare.PlaySquareType type =(PlaySquare.PlaySquareType)removable[pick];
		
		for (int i=0;i<RankData.yuanSu.Length;i++ )
		{
			if(RankData.yuanSu [i] ==removable[pick])
			{
				// 50 marks the chosen type's entries for removal within this method.
				RankData.yuanSu[i]=50;
			}
		}
		
		// Copies each unmarked entry into the first slot that still holds 0. For example,
		// {1,2,3,4,5} with 3 removed becomes {1,2,50,4,5} and then {1,2,4,5}.
		byte[] newYSType=new byte[RankData.yuanSu.Length-1];
		
		for (int i=0;i<RankData.yuanSu.Length;i++ )
		{
			for (int j=0;j<newYSType.Length;j++)
			{
				if(newYSType[j]==0 && RankData.yuanSu[i]!=50)
				{
					newYSType[j]=RankData.yuanSu [i];
					break;
				}
			}
		}
		
		RankData.yuanSu=new byte[newYSType.Length];
		for (int i=0;i<newYSType.Length;i++ )
		{
			
			/*	1)CG_JINSE “金元素”
2)CG_MUSE “木元素”
3)CG_SHUISE “水元素”
4)CG_HUOSE “火元素”
5)CG_TUSE “土元素”
6)CG_SHENGMING “生命元素”
7)CG_KONGJIAN “空间元素”*/
			
			RankData.yuanSu[i]=newYSType[i];
		}
		
		//替换对应元素
		
		foreach (GameObject item in squares)
		{
			PlaySquare s=item.GetComponent<PlaySquare>();
			if(s.GetType() == type)
			{
				// Squares of the removed type get a random type from the shortened list.
				s.SetType((PlaySquare.PlaySquareType)RankData.yuanSu[Random.Range(0,RankData.yuanSu.Length)]);
				
				
			}
		}


	}


	//双倍
	public void ShuangBei()
	{


		PlaySoundEffect.PlaySoundAction(12,false,0.66f);
		
		// fenShuOrShouJi 1 doubles score; any other value doubles collection.
		if(RankData.fenShuOrShouJi==1)//双倍分数
		{

			isShuangBeiFS=true;

		}else
		{


			isShuangBeiSJ=true;
		}


	}

	//扣除双倍
	public static void ChekShuangBei()
	{

		// Step mode uses shuangBeiBS, any other mode shuangBeiSJ. A counter already at zero
		// changes nothing.
		if(RankData.buShuOrShiJian==1)
		{
			if(shuangBeiBS>0)
			{
				shuangBeiBS--;

				if(shuangBeiBS==0)
				{
					isShuangBeiFS=false;
					isShuangBeiSJ=false;
				}
			}
		}else
		{
			if(shuangBeiSJ>0)
			{
				shuangBeiSJ--;
				if(shuangBeiSJ==0)
				{
					isShuangBeiFS=false;
					isShuangBeiSJ=false;
				}
			}
		}

	}

	public void AddShiJianOrBuShu()
	{
		PlaySoundEffect.PlaySoundAction(12,false,1f);

		//增加时间 或者增加步数



		if(RankData.buShuOrShiJian==2)
		{

			// Time mode gets 5 counts and step mode 3. Both flags turn on, and ChekShuangBei turns
			// them off when that counter runs out.
			shuangBeiSJ+=5;

		}else
		{


			shuangBeiBS+=3;
		}
		
		
		isShuangBeiFS=true;
		isShuangBeiSJ=true;

	}

	//清屏
	public void QingPin()
	{

		// isQingPing stays true for 2 s, and qq runs at 1.5 s, so squares are cleared while the
		// flag is still set.
		isQingPing=true;
		Invoke("resetQP",2);
		PlaySquare.eff.AddEffects(gameObject.transform,Effects.jiNeng.lianXianQingPin);
		PlaySoundEffect.PlaySoundAction(5,false,0.66f);
		Invoke("qq",1.5f);
	}

	//清屏结束后恢复
	private void resetQP()
	{
	
		isQingPing=false;

	}

	//执行清屏效果
	private void qq()
	{
	
		foreach (GameObject item in squares)
		{
			PlaySquare s=item.GetComponent<PlaySquare>();

			//如果对应方块是可以消除的 因为虚化的和之前加入的技能不能消除  技能1 要减去的
			if(item.GetComponent<UISprite>().fillAmount>0.5)
			{
				// Only squares more than half filled, in the normal state, not moFaShi and without
				// a maoQiu, shuTeng or duSu skill are cleared.
				if(s.GetST()==PlaySquare.PlaySquareST.normal 
				   && s.GetJN()!=PlaySquare.PlaySquareJN.maoQiu
				   && s.GetType()!=PlaySquare.PlaySquareType.moFaShi 
				   && s.GetJN()!=PlaySquare.PlaySquareJN.shuTeng
				   && s.GetJN()!=PlaySquare.PlaySquareJN.duSu)
				{
					
					s.SetDie();
					
					// Adds Numerical.jnSquare to the score once for each square cleared.
					PlayManagement.SetGameScore(Numerical.jnSquare);
				}
			}
		}




	}





}
