/*
 * Animates one help-page texture through the state held in isMoveOrScale: 0 idle, 1 shrinking, 3
 * moving, 2 regrowing. SetTargetPosition starts the cycle. The texture shrinks, slides at 2000
 * units a second, then regrows and sets MyScroll.canMove so the next swipe can begin. Arriving at
 * the centre moves the Round marker.
 */
using UnityEngine;

public class TextureMove : MonoBehaviour {
	private int sizeSpeedWidth =  5;
	private int sizeSpeedHeight = 15;
	private int moveSPeed = 2000;
	
	
	private bool islive;
	private int isMoveOrScale;
	private Vector3 targetPosition;
	private Transform m_trasnform;
	private Transform checkObj;
	private GameObject Round;
	
	
	// Use this for initialization
	void Start () {
			m_trasnform = transform;
			islive = true;
			isMoveOrScale = 0;
			targetPosition=Vector3.zero;
			checkObj = GameObject.Find("Round").transform.FindChild("Check");
	}
	
	// Update is called once per frame
	void Update () {
		SetTargeMoveOrSize();
	}

		
	public void SetTargetPosition(bool live,Vector3 position)
	{
		islive = live;
		targetPosition  = position;
		isMoveOrScale = 1;
	}

	
	public void SetTargeMoveOrSize()
	{
		switch (isMoveOrScale)
			{
			   case 1:
							// Shrinks 5 wide and 15 high per frame: from 700 by 1244 it takes 20
							// frames to reach 600 by 944, and then it moves.
							if(GetComponent<UITexture>().height>944)
							{
							    GetComponent<UITexture>().width = GetComponent<UITexture>().width - sizeSpeedWidth; 
							    GetComponent<UITexture>().height = GetComponent<UITexture>().height - sizeSpeedHeight; 
							}else
							{
							    isMoveOrScale = 3;
							}
							break;
				case 2:
							// Grows until the height passes 1229: from 944 it takes 20 frames to
							// get back to 1244, with the last step taken from 1229.
							if(GetComponent<UITexture>().height<=1229)
							{
							    GetComponent<UITexture>().width = GetComponent<UITexture>().width + sizeSpeedWidth; 
							    GetComponent<UITexture>().height = GetComponent<UITexture>().height + sizeSpeedHeight; 
							}else
							{
								isMoveOrScale = 0;
								MyScroll.canMove = true;
							}
							break;
				case 3:
							
							if(isMoveOrScale==3)
							{
								m_trasnform.localPosition = Vector3.MoveTowards(m_trasnform.localPosition, targetPosition, moveSPeed * Time.deltaTime);
							    // MoveTowards lands exactly on the target, so this equality ends
							    // the move.
							    if (m_trasnform.localPosition == targetPosition)
							    {
							       m_trasnform.localPosition = targetPosition;
									if(targetPosition==Vector3.zero)
									{
										SetCheckPosition(m_trasnform.GetComponent<UITexture>().mainTexture.name.ToString());
									}
							       isMoveOrScale =2;
									if(!islive)
									{
										GameObject.Destroy(gameObject);
									}
							    }
							}
						
							break;
			
			}

	}
	
	void SetCheckPosition(string targetName)
	{
		if(Round==null)
				Round = GameObject.Find("Round");
		
		// Every Round dot is shown, then the one named after the texture is hidden where Check now
		// sits.
		foreach (Transform obj in Round.transform)
		{
				
				obj.gameObject.SetActive(true);
		}
		
		
		
		checkObj.position = GameObject.Find("Round/"+targetName.ToString()).transform.position;
		GameObject.Find("Round/"+targetName.ToString()).SetActive(false);
		   
	
	}
}
