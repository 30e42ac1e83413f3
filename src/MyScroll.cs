using UnityEngine;

/// <summary>
/// Swipe carousel over the children of BangZhu/Center. Pages sit 1000 units apart at x = -1000, 0
/// and 1000.
/// </summary>
public class MyScroll : MonoBehaviour {
	
	private Transform rootObj;
	private float xStartPosition;
	private float xEndPosition;
	private bool isMove;
	/// <summary>
	/// Shared by all instances. It is cleared when a swipe starts and set again by Start and by
	/// TextureMove after a page regrows, so a second swipe waits until the first finishes.
	/// </summary>
	public static bool canMove = true;
	public static int helpCenterSpriteName = 1;
	private int pictureCount = 7;
	
	
	
		// Use this for initialization
	void Start () {
			rootObj =GameObject.Find("BangZhu").transform.FindChild("Center");
			// A swipe left unfinished when the screen closed must not keep the new screen's pages still.
			canMove = true;

	}
	
	// Update is called once per frame
	void Update (){
		if(isMove&&canMove)
		{   
			xEndPosition = Input.mousePosition.x;
			float dis = xEndPosition - xStartPosition;
			// Drags shorter than 10 pixels are ignored.
			if(Mathf.Abs(dis)>=10)
			{
				foreach (Transform obj in rootObj){
						// The centred child's texture name is its page number and must parse as an
						// int.
						if(obj.localPosition==new Vector3(0,0,0))
						{
							helpCenterSpriteName = int.Parse(obj.GetComponent<UITexture>().mainTexture.name); 
						}
					} 
				int change;
				if(dis>0)
					change = 1000;
				else
					change = -1000;
				 
				isMove = false;
				canMove = false;
				foreach (Transform obj in rootObj.transform){
					float positionX = obj.localPosition.x+change;
					// A child pushed past ±1000 is destroyed, and a page two steps from the centre
					// is created on the opposite side, wrapping over pictureCount. With 7
					// pictures: centre 1, swipe right gives 1-2+7 = 6 at -1000. Centre 6, swipe
					// left gives 6+2-7 = 1 at 1000.
					if(positionX>1000||positionX<-1000)
					{
						GameObject.Destroy(obj.gameObject); 
                        			int index = helpCenterSpriteName;
						if(positionX>0)
						{
						      if(index - 2<1) 
						      {
							  index =index- 2 + pictureCount;
						      }else
						      {
							  index = index - 2;
						      }
						      GameObject temp =  CreatTexture(index.ToString());
						      temp.transform.localPosition = new Vector3(-1000,0,0);

						}else
						{
							if(index+2>pictureCount)
							  {
							      index= index + 2-pictureCount;
							  }else{
							      index = index + 2;
							  }
						      	GameObject temp =CreatTexture(index.ToString());
							temp.transform.localPosition = new Vector3(1000,0,0);
							
						}
			 		} 
					
					Vector3 targetPos =  new Vector3(positionX,obj.localPosition.y,obj.localPosition.z);
			
					// Each child then shrinks, slides to its new x and regrows through
					// TextureMove.
					obj.GetComponent<TextureMove>().SetTargetPosition(true,targetPos);
			 
				}
			}
				 
		}
		 

	}

	/// <summary>
	/// NGUI press callback. It records where the drag starts and arms the check in Update.
	/// </summary>
	private void OnPress(bool pressState)
	{
		if(pressState)
		{ 	
			xStartPosition =Input.mousePosition.x;
			xEndPosition = 0;
			isMove = true;
		}else{
			xEndPosition =0;
			isMove =false;
		}
	}



 	/// <summary>
 	/// Builds a 700x1244 page under rootObj from Resources/UI_prefab1/TEXTURE/&lt;name&gt;. If that
 	/// resource is absent, Resources.Load returns null and the page has no texture.
 	/// </summary>
 	GameObject CreatTexture(string textureName)
	{
   	 GameObject obj = new GameObject();
    	obj.transform.parent=rootObj.transform;
		obj.transform.localScale = Vector3.one;
    	obj.AddComponent("UITexture");
    	obj.GetComponent<UITexture>().width = 700;
    	obj.GetComponent<UITexture>().height = 1244;
    	string filename = "UI_prefab1/TEXTURE/"+textureName;
    	Texture mytexture = Resources.Load(filename) as Texture;
  	  obj.GetComponent<UITexture>().mainTexture = mytexture;
		obj.GetComponent<UITexture>().depth = 10;
   	obj.AddComponent("TextureMove");
    	return obj;
	}
}
