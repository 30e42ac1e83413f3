/*
 * Drives a vertically scrolling level map. Start turns the ping1–ping30 coordinate tables into
 * button definitions. On the first run it may also jump the map to the first map entry marked 2.
 * It then loads the background strips and buttons around the current position. Each frame
 * MoveRankMap drags the RankMapButton container with the pointer, keeps its y between -65280 and
 * -10, and lets it coast with a decaying speed after release. Whenever the position changes,
 * AddBJ2 turns y into a band number, creates nearby buttons through AddButton and swaps background
 * strips through GetBJ, finding existing objects by their names.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class InItRankButton : MonoBehaviour
{
	public const int sw = 1080;
	/// <summary>
	/// sh is the height of one background band: GetBJ stacks strips at multiples of it, and AddBJ2
	/// divides the container y by it to get the band.
	/// </summary>
	public const int sh =1920;
	/// <summary>
	/// 34 × sh equals 65280, the scroll limit used in MoveRankMap.
	/// </summary>
	public const int ping = 34;
	private UnityEngine.Object rankButton;
	private	UnityEngine.Object rankBJ;
	public UnityEngine.Object rankBJRenwu;
	GameObject RankMapButton;

	int checkRank = -1;

	public List<GameObject> button = new List<GameObject> ();
		/// <summary>
		/// Button definitions in creation order. AddButton names each instance by its position in
		/// this list, so the order must stay the same as in InItButton.
		/// </summary>
		public List<button> buScripts = new List<button> ();
		
	/// <summary>
	/// Each row is an x,y pair in container coordinates for one button. InItButton reads every
	/// table in order and gives its rows one band tag.
	/// </summary>
	public int[,] ping1 = {
{77,-821},
{-116,-600},
{-443,-678},
{-394,-138},
{-63,-374},
{284,-499},
{419,-251},
{243,-53},
{207,167},
{-126,115},
{-250,352},
{-37,554}};
	public int[,] ping2 = {
{-320,1100},
{-241,1486},
{-290,1772},
{-15,1924},
{-70,1637},
{88,1351},
{359,1108},
{424,1504},
{240,2047},
{315,2290},
{112,2464},
{25,2157}};
	public int[,] ping3 = {
{-294,2954},
{-15,3089},
{-271,3292},
{-356,3569},
{-68,3608},
{190,3385},
{262,3742},
{400,4048},
{323,4305},
{134,4523},
{-402,4450},
{77,3898}};
	public int[,] ping4 = {
{254,4907}, 
{282,5237}, 
{-274,5090}, 
{-77,5355}, 
{86,5583}, 
{298,5809}, 
{-154,5785}, 
{-443,5922}, 
{-470,6197}, 
{-405,6455}, 
{-158,6144}, 
{155,6102}};
	public int[,] ping5 = {
{381,6929}, 
{207,7190}, 
{-45,7259}, 
{-22,6794}, 
{-420,6757}, 
{-117,7473}, 
{279,7621}, 
{393,7868}, 
{272,8189}, 
{-39,7633}, 
{22,7982}, 
{-58,8285}};
	public int[,] ping6 = {
{-100,8952}, 
{-392,9301}, 
{-352,9696}, 
{-97,9431}, 
{130,9248}, 
{160,9589}};
	public int[,] ping7 = {
{362,12760}, 
{91,12868}, 
{-142,13042}, 
{85,13222}, 
{200,13488}, 
{-241,13395}, 
{-473,13678}, 
{-342,14091}, 
{-116,14042}, 
{-246,13784}, 
{-95,13601}, 
{178,13770}};
	public int[,] ping8 = {
{-313,14660}, 
{-402,14999}, 
{-27,15003}, 
{375,14865}, 
{207,15151}, 
{-178,15315}, 
{-280,15759}, 
{130,15517}, 
{458,15328}, 
{331,15683}, 
{406,16020}, 
{100,15871}};
	public int[,] ping9 = {
{-447,16504}, 
{-320,16894}, 
{-57,16595}, 
{290,16440}, 
{359,16933}, 
{287,17231}, 
{-87,17167}, 
{-372,17056}, 
{-429,17818}, 
{16,17972}, 
{-272,17580}, 
{57,17490}
};
	public int[,] ping10 = {
{-43,18465}, 
{-383,18882}, 
{-330,19167}, 
{-64,18811}, 
{92,18985}, 
{278,18778}, 
{382,19004}, 
{227,19245}, 
{341,19461}, 
{441,19747}, 
{189,19874}, 
{82,19530}};
	public int[,] ping11 = {
{-176,20421}, 
{168,20322}, 
{325,20638}, 
{330,20943}, 
{98,21160}, 
{-94,20863}, 
{-174,21098}, 
{-400,21201}, 
{-470,21489}, 
{-295,21745}, 
{-233,21442}, 
{63,21381}
};
	public int[,] ping12 = {
{30,22265}, 
{-446,22648}, 
{-82,22610}, 
{257,22451}, 
{352,22723}, 
{-10,22944}};
	public int[,] ping13 = {
{-396,26383}, 
{-52,26154}, 
{246,26410}, 
{11,26528}, 
{-111,26750}, 
{189,26716}, 
{-319,26915}, 
{17,27018}, 
{192,27272}, 
{237,27571}, 
{6,27600}, 
{-93,27231}
};
	public int[,] ping14 = {
{313,27913}, 
{-67,27922}, 
{-391,28027}, 
{16,28221}, 
{182,28562}, 
{-280,28308}, 
{-121,28587}, 
{-21,28845}, 
{-296,29073}, 
{-445,29328}, 
{-172,29418}, 
{56,29053}
};
	public int[,] ping15 = {
{167,29887}, 
{-291,29820}, 
{-439,30078}, 
{-314,30349}, 
{68,30461}, 
{43,30140}, 
{337,30391}, 
{154,30704}, 
{294,30996}, 
{284,31293}, 
{-14,31419}, 
{-61,30845}
};
	public int[,] ping16 = {
{39,31806}, 
{340,31889}, 
{384,32602}, 
{126,32645}, 
{133,32381}, 
{104,32069}, 
{-147,32206}, 
{-254,32481}, 
{-234,32745}, 
{-404,33033}, 
{-108,32989}, 
{222,32856}
};
	public int[,] ping17 = {
{218,33715}, 
{261,34019}, 
{453,34255}, 
{181,34421}, 
{67,34202}, 
{-335,34331}, 
{-182,34618}, 
{66,34581}, 
{322,34692}, 
{319,34928}, 
{-22,34827}, 
{-185,34999}
};
	public int[,] ping18 = {
{206,35705}, 
{41,35927}, 
{-303,35944}, 
{-43,36231}, 
{313,36463},
 {115,36556}};
	public int[,] ping19 = {
{213,39494}, 
{-147,39641}, 
{-232,39819}, 
{51,40010}, 
{243,40191}, 
{83,40340}, 
{-124,40456}, 
{-326,40645}, 
{-456,40856}, 
{-261,40986}, 
{-56,40779}, 
{168,40779}
};
	public int[,] ping20 = {
{245,41388}, 
{10,41499}, 
{-275,41543}, 
{-390,41755}, 
{-247,42005}, 
{38,41972}, 
{344,42035}, 
{247,42229}, 
{7,42366}, 
{193,42530}, 
{348,42687}, 
{261,42912}
};
	public int[,] ping21 = {
{-158,43301}, 
{39,43441}, 
{266,43345}, 
{389,43527}, 
{275,43835}, 
{79,43713}, 
{77,43917}, 
{-252,44012}, 
{-370,44224}, 
{-218,44395}, 
{25,44258}, 
{237,44140}
};
	public int[,] ping22 = {
{161,45289}, 
{369,45522}, 
{392,45772}, 
{156,45836}, 
{48,45587}, 
{-176,45437}, 
{-350,45627}, 
{-286,45899}, 
{-346,46189}, 
{-320,46515}, 
{-135,46336}, 
{54,46151}
};
	public int[,] ping23 = {
{-76,47154}, 
{104,47414}, 
{-192,47484}, 
{-139,47716}, 
{172,47771}, 
{363,47923}, 
{177,48046}, 
{-98,48017}, 
{-293,48119}, 
{-75,48300}, 
{186,48470}, 
{347,48693}};
	public int[,] ping24 = {
{337,49059}, 
{78,49174}, 
{-104,49348}, 
{-40,49615}, 
{72,49851},
 {54,50126}};
	public int[,] ping25 = {
{146,52926}, 
{54,53103}, 
{-167,53129}, 
{-71,53348}, 
{-63,53556}, 
{-338,53622}, 
{-268,53821}, 
{-188,54025}, 
{26,53870}, 
{251,54023}, 
{299,54268}, 
{280,54551}
};
	public int[,] ping26 = {
{186,54843}, 
{7,55026}, 
{-283,55061}, 
{-415,55254}, 
{-171,55347}, 
{99,55474}, 
{325,55627}, 
{269,55876}, 
{2,55819}, 
{-176,55584}, 
{-416,55751}, 
{-386,56051}};
	public int[,] ping27 = {
{246,56759}, 
{354,56951}, 
{167,57125}, 
{-88,57186}, 
{-363,57117}, 
{-450,57342}, 
{-398,57603}, 
{-128,57694}, 
{116,57585}, 
{101,57883}, 
{-216,58061}, 
{-282,58313}
};
	public int[,] ping28 = {
{-381,58752}, 
{-156,58943}, 
{217,58904}, 
{310,59084}, 
{76,59218}, 
{33,59431}, 
{-216,59266}, 
{-290,59468}, 
{-114,59658}, 
{147,59691}, 
{336,59912}, 
{352,60198}
};
	public int[,] ping29 = {
{173,60623}, 
{-72,60755}, 
{-310,60937}, 
{-299,61229}, 
{-41,61301}, 
{180,61118}, 
{398,61169}, 
{310,61424}, 
{73,61539}, 
{-161,61627}, 
{-352,61786}, 
{-332,62014}
};
	public int[,] ping30 = {
{-220,62583}, 
{-376,62783}, 
{-180,62983}, 
{90,62888}, 
{149,63168}, 
{-40,63290}};
	/// <summary>
	/// Scale factors applied to table coordinates. Start sets both to 1, so the tables are used as
	/// written.
	/// </summary>
	float sx;
	float sy;

	//测试.........................
	public static List<Vector2> rankPing=new List<Vector2>();
	/// <summary>
	/// Static, so the jump to the first map marked 2 in Start happens once per run, not each time
	/// the script starts again.
	/// </summary>
	public static bool isDing;

	 GameObject huoDong;
	/// <summary>
	/// True from pointer down to pointer up. It switches MoveRankMap between following the pointer
	/// and coasting.
	/// </summary>
	bool isDown2;
	Vector3 downxy;
	/// <summary>
	/// Per-frame pointer movement clamped to ±10. Its sign picks the loading direction in AddBJ2,
	/// and it shrinks by 1.5 per frame while coasting.
	/// </summary>
	float speed;
	float shangCiY;
	static float lastMoveY;
	static float frameMoveY;
	GameObject yun;
	float yuny;
	public bool isMoved = true;
	public static bool isDragMoved = false;
	/// <summary>
	/// Container y when the current drag began. Because it is static, Start also puts the map back
	/// where the last drag started.
	/// </summary>
	static float changJinagy = -10f;

	// Use this for initialization
	void Start ()
	{
		sx=720/1024f;//手机分辨率
		sy=1200/1280f;
		// The first pair above is overwritten here, so both factors end up as 1.
		sx=1f;;//手机分辨率
		sy=1f;
		// These prefabs are instantiated by GetBJ (rankBJ), AddButton (rankButton) and for the
		// current-task marker (rankBJRenwu), so they must be loaded before AddBJ2 runs below.
		rankBJ=Resources.Load("RankMapTetrue/rankBJ");
		rankButton=Resources.Load("rank");
		rankBJRenwu=Resources.Load("renwu");

				RankMapButton = GameObject.Find ("RankMapButton");
		RankMapButton.transform.localPosition=new Vector3(0,changJinagy,0);
		
				//初始化
				buScripts.Clear ();
				// buScripts must be filled before the jump below indexes into it and before AddBJ2
				// creates buttons.
				InItButton ();
		
				if (!isDing) {
						isDing = true;
						// Finds the first userMapData value equal to 2 and places the map using
						// the button definition at the same index; break stops at the first match.
						for (int i = 0; i < User.userMapData.Length; i++) {
								if (User.userMapData [i] == 2) {
										//将该地图置顶
										float mapY=-(buScripts [i].y + 768);
										if(mapY<-200){

											mapY+=200;
										}else{
											
										}
						RankMapButton.transform.localPosition = new Vector3 (0, mapY, 0);
								if(i==0){
									RankMapButton.transform.localPosition = new Vector3 (0,0, 0);
								}
										break;
								}
						}
				}

		//添加背景

AddBJ2(RankMapButton.transform.localPosition.y,true);

				// huoDong must be found here because MoveRankMap reads its activeSelf every frame.
				huoDong = GameObject.Find ("GameAdjust").transform.FindChild ("huoDong").gameObject;
	}
	
	// Update is called once per frame
	void Update ()
	{

				MoveRankMap ();

			

	}

		void OnDestroy ()
		{
		}

/// <summary>
/// Turns a container y into a band number starting at 1. The cast truncates toward zero, so y =
/// -1668 gives 0 → band 1 and y = -4000 gives -2.08 → -2 → band 3. It then creates the nearby
/// buttons and checks up to four strips named bj&lt;n&gt; in the direction of speed. For each
/// missing strip it destroys the one the same distance behind, unloads unused assets and loads the
/// missing one.
/// </summary>
public void AddBJ2(float y,bool chuShi){
	


	int band = 0;
	// In the calls shown both branches read the same value, since y is always the container's
	// current y.
	if (isDown2) {
				band = Mathf.Abs ((int)(y / sh))+1;

		} else {
					band = Mathf.Abs ((int)(RankMapButton.transform.localPosition.y/ sh))+1;
		}
	AddButton (band);
	// A negative speed means the pointer moved down, which lowers the container y and brings
	// higher bands into view. Example: band 3 with bj5 missing (i = 2) destroys bj0 and loads bj5.
	if (speed < 0) {
		//向上加载
	for(int i=0;i<4;i++	){
			
				GameObject obj = GameObject.Find ("bj"+(band+i));
				if(obj==null){

			Destroy(GameObject.Find ("bj"+(band-i-1)));
			Resources.UnloadUnusedAssets();
			GetBJ(band+i);
				}
			}
	

	}else{
				
		// Otherwise, including speed 0 at startup, strips are checked downward from band. Example:
		// band 5 with bj3 missing (i = 2) destroys bj8 and loads bj3.
		for(int i=0;i<4;i++	){
				
			GameObject obj = GameObject.Find ("bj"+(band-i));
			if(obj==null){
					
				Destroy(GameObject.Find ("bj"+(band+i+1)));
				Resources.UnloadUnusedAssets();
				GetBJ(band-i);
			}
		}

	
	}
	
	// Startup only: makes sure bands band-1 to band+1 exist whatever the speed is.
	if (chuShi) {
		for(int i=-1;i<2;i++	){
			
			GameObject obj = GameObject.Find ("bj"+(band+i));
			if(obj==null){
				
				GetBJ(band+i);
			}
		}
		
		
	}

}
	//加载某一排的地图
	void GetBJ(int ping){
		GameObject ob = GameObject.Find ("bj"+(ping));


		// Creates one background strip. AddBJ2 searches for the name bj<ping>, so that name must
		// not change. The strip sits at y = (ping - 1) × sh inside the container (band 3 at 3840),
		// and its texture is loaded by band number from RankMapTetrue/ping<ping>.
		GameObject tile =(GameObject)Instantiate (rankBJ);
		pingBj pj = tile.GetComponent<pingBj> ();
		pj.ping = ping;
		tile.name="bj"+(ping);
		tile.transform.parent = RankMapButton.transform;
		tile.transform.localScale = Vector3.one;
		tile.GetComponent<UITexture> ().mainTexture = Resources.Load ("RankMapTetrue/ping" + ping) as Texture;

		tile.transform.localPosition = new Vector3 (0, (ping - 1) * sh, 0);
	}
	/// <summary>
	/// Runs every frame. While the pointer is down, the container follows it at 1.6 times the
	/// pointer travel from the drag start. After release it moves by speed each frame. Bands are
	/// refreshed through AddBJ2 only on frames where speed is nonzero.
	/// </summary>
	public void MoveRankMap ()
	{
		// No scrolling while a heiBan object exists or the huoDong panel is active.
		if (GameObject.Find ("heiBan") != null || huoDong.activeSelf) {
			return;
		}
		
		if (Input.GetMouseButtonDown (0)) {
			try{
				// The YUN object found here is kept for the whole drag and checked below to block
				// downward movement.
				yun=GameObject.Find("YUN");
			}catch(Exception){
				
			}
			// Returning before isDown2 is set means a press while JieSuoChangJIng(Clone) exists
			// starts no drag.
			if(GameObject.Find ("JieSuoChangJIng(Clone)")!=null){
					return;}

			downxy.x = Input.mousePosition.x;
			downxy.y = Input.mousePosition.y;
			isDown2 = true;
			// Storing the start y lets each frame place the map from the total pointer offset
			// instead of adding per-frame steps.
			changJinagy = RankMapButton.transform.localPosition.y;
			isDragMoved = true;
			isMoved=true;
		}

		if (Input.GetMouseButtonUp (0)) {
			yun=null;
			isDown2 = false;
		}
		
		if (isDown2) {

			// A jiaceng2222 object ends the drag at once and leaves the map where it is.
			if(GameObject.Find("jiaceng2222")!=null){
				isDown2 = false;
				return;
			}
			
			Vector3 mp = RankMapButton.transform.localPosition;
			// Example: start y -2000 with the pointer 100 px higher gives -2000 + 160 = -1840.
			mp.Set (0, changJinagy + (Input.mousePosition.y - downxy.y) * 1.6f, 0);
			
			
			//小于0不让加载
			frameMoveY = Input.mousePosition.y - lastMoveY;
			
			//云不动
			try{
				if(yun!=null){
					yuny=yun.transform.position.y	;
					// Once the cloud's world y is below 1, further downward movement sets speed to
					// 0 and returns before the map moves.
					if(yuny<1 && frameMoveY<0){
						speed=0;
						return;
					}
				}
				
		}catch(Exception){
				
			}
			// This test uses the unscaled offset while mp uses 1.6 times it. Example: start -100
			// with offset +80 passes (-20 < 0), but mp is +28, which the clamp below pulls to -10.
			if (changJinagy + (Input.mousePosition.y - downxy.y) < 0) {
				RankMapButton.transform.localPosition = mp;
			}
			
			
			
			
			lastMoveY = Input.mousePosition.y;
			
			speed = frameMoveY;
			
			
			// Clamping to ±10 bounds how many frames coasting lasts after release.
			if (speed > 10) {
				speed = 10;
			}
			if (speed < -10) {
				speed = -10;
			}
			
			// Keeps y within [-65280, -10] during the drag; the coasting branches below apply the
			// same bounds.
			if (RankMapButton.transform.localPosition.y < -65280) {
				RankMapButton.transform.localPosition = new Vector3 (0, -65280, 0);
			
			}
			
			
			if (RankMapButton.transform.localPosition.y > -10) {
				RankMapButton.transform.localPosition = new Vector3 (0, -10, 0);
				

			}
			
		}
		// Idle frames stop here, so AddBJ2 does no lookups or loads when nothing moves.
		if (speed == 0) {
			return;
		}

		AddBJ2(RankMapButton.transform.localPosition.y,false);
		
		// Coasting example: speed 10 moves the map by 8.5, 7, 5.5, 4, 2.5, 1 and -0.5 on
		// successive frames. -0.5 truncates to 0, so neither branch runs again. Speed stays
		// nonzero, though, and AddBJ2 keeps running each frame until the next drag sets speed.
		if ((int)speed > 0 && isDown2 == false) {
			speed -= 1.5f;
			Vector3 mp = RankMapButton.transform.localPosition;
			float yy = mp.y + speed ;
			if(yy>-10){
				yy=-10;
				
			}
			if(yy<-65280){
				yy=-65280;
			}
			mp.Set (0, yy, 0);
			RankMapButton.transform.localPosition = mp;

		}
		if ((int)speed < 0 && isDown2 == false) {
			speed += 1.5f;
			Vector3 mp = RankMapButton.transform.localPosition;
			float yy = mp.y + speed ;
			if(yy>-10){
				yy=-10;
				
			}
			if(yy<-65280){
				yy=-65280;
			}
			mp.Set (0, yy, 0);
			RankMapButton.transform.localPosition = mp;

		}
	}
	//生成某一排的button
		void AddButton (int ping)
		{
				// Every definition tagged ping-1, ping or ping+1 gets an instance named by its
				// list index, unless an object with that name already exists; instances of all
				// other bands are destroyed. Band 1 therefore shows tags 0, 1 and 2. The name
				// lookup covers the whole scene.
				for (int i = 0; i<buScripts.Count; i++) {
			
						button bus = buScripts [i];
						if (bus.ping == ping || bus.ping == ping - 1 || bus.ping == ping + 1) {
								GameObject os =GameObject.Find(i.ToString());
								if(os!=null){
									continue;
								}
								GameObject ob = (GameObject)Instantiate (rankButton);
								button bu = ob.GetComponent<button> ();
								bu.InItbutton (bus);
								ob.transform.parent = RankMapButton.transform;
								ob.transform.localScale = Vector3.one;
								ob.name = i.ToString ();
								ob.transform.localPosition = new Vector3 (bus.x, bus.y, 0);
								// The definition at list index serverTask - 1 gets the renwu
								// marker at (13, 40) under its button. If a renwu(Clone) already
								// exists, return ends the whole pass, so later definitions wait
								// for the next call.
								if (i + 1 == User.serverTask) {//当前我进行到什么地方
									GameObject obs = GameObject.Find ("renwu(Clone)");
									if (obs != null) {
										return;
									} else {
										GameObject marker = (GameObject)Instantiate (rankBJRenwu);
										marker.transform.parent = ob.transform;
										marker.transform.localScale = Vector3.one;
										marker.transform.localPosition = new Vector3 (13, 40, 0);
									}
								}
						} else {
								//删除
								GameObject obs = GameObject.Find (i.ToString ());
								if (obs != null) {
										Destroy (obs);
								}
						}

		
				}
		

		}

		/// <summary>
		/// index counts up from 1 across all tables, so the first ping2 entry gets 13; the first
		/// argument is the band tag. Tags run 0–5, 7–12, 14–19, 21–26 and 28–33, so no definition
		/// is tagged 6, 13, 20 or 27.
		/// </summary>
		void InItButton ()
		{
				
				int index = 0;
				for (int i = 0; i<ping1.GetLength (0); i++) {
						index++;
						button bu = new button (0, index, (int)(ping1 [i, 0] * sx), (int)(ping1 [i, 1] * sy));
			
						buScripts.Add (bu);
				}
		
		
				for (int i = 0; i<ping2.GetLength (0); i++) {
						index++;
						button bu = new button (1, index, (int)(ping2 [i, 0] * sx), (int)(ping2 [i, 1] * sy));
			
						buScripts.Add (bu);
				}

				for (int i = 0; i<ping3.GetLength (0); i++) {
						index++;
						button bu = new button (2, index, (int)(ping3 [i, 0] * sx), (int)(ping3 [i, 1] * sy));
			
						buScripts.Add (bu);
				}
				for (int i = 0; i<ping4.GetLength (0); i++) {
						index++;
						button bu = new button (3, index, (int)(ping4 [i, 0] * sx), (int)(ping4 [i, 1] * sy));
			
						buScripts.Add (bu);
				}
				for (int i = 0; i<ping5.GetLength (0); i++) {
						index++;
						// x is used here without sx; with sx at 1 this gives the same value as the
						// other tables.
						button bu = new button (4, index, ping5 [i, 0],(int)(ping5 [i, 1] * sy));
			
						buScripts.Add (bu);
				}
				for (int i = 0; i<ping6.GetLength (0); i++) {
						index++;
						button bu = new button (5, index, (int)(ping6 [i, 0] * sx), (int)(ping6 [i, 1] * sy));
			
						buScripts.Add (bu);
				}

				for (int i = 0; i<ping7.GetLength (0); i++) {
						index++;
						button bu = new button (7, index, (int)(ping7 [i, 0] * sx), (int)(ping7 [i, 1] * sy));
			
						buScripts.Add (bu);
				}
				for (int i = 0; i<ping8.GetLength (0); i++) {
						index++;
						button bu = new button (8, index, (int)(ping8 [i, 0] * sx), (int)(ping8 [i, 1] * sy));
			
						buScripts.Add (bu);
				}
				for (int i = 0; i<ping9.GetLength (0); i++) {
						index++;
						button bu = new button (9, index, (int)(ping9 [i, 0] * sx), (int)(ping9 [i, 1] * sy));
			
						buScripts.Add (bu);
				}
				for (int i = 0; i<ping10.GetLength (0); i++) {
						index++;
						button bu = new button (10, index, (int)(ping10 [i, 0] * sx), (int)(ping10 [i, 1] * sy));
			
						buScripts.Add (bu);
				}
				for (int i = 0; i<ping11.GetLength (0); i++) {
						index++;
						button bu = new button (11, index, (int)(ping11 [i, 0] * sx), (int)(ping11 [i, 1] * sy));
			
						buScripts.Add (bu);
				}
				for (int i = 0; i<ping12.GetLength (0); i++) {
						index++;
						button bu = new button (12, index, (int)(ping12 [i, 0] * sx), (int)(ping12 [i, 1] * sy));
			
						buScripts.Add (bu);
				}
				for (int i = 0; i<ping13.GetLength (0); i++) {
						index++;
						button bu = new button (14, index, (int)(ping13 [i, 0] * sx), (int)(ping13 [i, 1] * sy));
			
						buScripts.Add (bu);
				}
				for (int i = 0; i<ping14.GetLength (0); i++) {
						index++;
						button bu = new button (15, index, (int)(ping14 [i, 0] * sx), (int)(ping14 [i, 1] * sy));
			
						buScripts.Add (bu);
				}
				for (int i = 0; i<ping15.GetLength (0); i++) {
						index++;
						button bu = new button (16, index, (int)(ping15 [i, 0] * sx), (int)(ping15 [i, 1] * sy));
			
						buScripts.Add (bu);
				}
				for (int i = 0; i<ping16.GetLength (0); i++) {
						index++;
						button bu = new button (17, index, (int)(ping16 [i, 0] * sx), (int)(ping16 [i, 1] * sy));
			
						buScripts.Add (bu);
				}
				for (int i = 0; i<ping17.GetLength (0); i++) {
						index++;
						button bu = new button (18, index, (int)(ping17 [i, 0] * sx), (int)(ping17 [i, 1] * sy));
			
						buScripts.Add (bu);
				}
				for (int i = 0; i<ping18.GetLength (0); i++) {
						index++;
						button bu = new button (19, index, (int)(ping18 [i, 0] * sx), (int)(ping18 [i, 1] * sy));
			
						buScripts.Add (bu);
				}

				for (int i = 0; i<ping19.GetLength (0); i++) {
						index++;
						button bu = new button (21, index, (int)(ping19 [i, 0] * sx), (int)(ping19 [i, 1] * sy));
			
						buScripts.Add (bu);
				}

				for (int i = 0; i<ping20.GetLength (0); i++) {
						index++;
						button bu = new button (22, index, (int)(ping20 [i, 0] * sx), (int)(ping20 [i, 1] * sy));
			
						buScripts.Add (bu);
				}
				for (int i = 0; i<ping21.GetLength (0); i++) {
						index++;
						button bu = new button (23, index, (int)(ping21 [i, 0] * sx), (int)(ping21 [i, 1] * sy));
			
						buScripts.Add (bu);
				}
				for (int i = 0; i<ping22.GetLength (0); i++) {
						index++;
						button bu = new button (24, index, (int)(ping22 [i, 0] * sx), (int)(ping22 [i, 1] * sy));
			
						buScripts.Add (bu);
				}
				for (int i = 0; i<ping23.GetLength (0); i++) {
						index++;
						button bu = new button (25, index, (int)(ping23 [i, 0] * sx), (int)(ping23 [i, 1] * sy));
			
						buScripts.Add (bu);
				}
				for (int i = 0; i<ping24.GetLength (0); i++) {
						index++;
						button bu = new button (26, index, (int)(ping24 [i, 0] * sx), (int)(ping24 [i, 1] * sy));
			
						buScripts.Add (bu);
				}
				for (int i = 0; i<ping25.GetLength (0); i++) {
						index++;
						button bu = new button (28, index, (int)(ping25 [i, 0] * sx), (int)(ping25 [i, 1] * sy));
			
						buScripts.Add (bu);
				}
				for (int i = 0; i<ping26.GetLength (0); i++) {
						index++;
						button bu = new button (29, index, (int)(ping26 [i, 0] * sx), (int)(ping26 [i, 1] * sy));
			
						buScripts.Add (bu);
				}
				for (int i = 0; i<ping27.GetLength (0); i++) {
						index++;
						button bu = new button (30, index, (int)(ping27 [i, 0] * sx), (int)(ping27 [i, 1] * sy));
			
						buScripts.Add (bu);
				}
				for (int i = 0; i<ping28.GetLength (0); i++) {
						index++;
						button bu = new button (31, index, (int)(ping28 [i, 0] * sx), (int)(ping28 [i, 1] * sy));
			
						buScripts.Add (bu);
				}
				for (int i = 0; i<ping29.GetLength (0); i++) {
						index++;
						button bu = new button (32, index, (int)(ping29 [i, 0] * sx), (int)(ping29 [i, 1] * sy));
			
						buScripts.Add (bu);
				}
				for (int i = 0; i<ping30.GetLength (0); i++) {
						index++;
						button bu = new button (33, index, (int)(ping30 [i, 0] * sx), (int)(ping30 [i, 1] * sy));
			
						buScripts.Add (bu);
				}

		}



}
