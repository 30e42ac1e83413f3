/*
 * Moves a UI sprite toward its parent's local origin every frame, then turns it into a copy of the
 * parent's sprite and removes the mover. Start matches its size to the parent's UISprite and
 * raises Speed when it starts far away. If it lands under an object whose grandparent is
 * "MuBiaoNeiRong", it sends a1 to RankData and reads the count from the sibling "number(Clone)"
 * label. When that count is zero or less it adds a "Tick" sprite, and then it destroys its own
 * object.
 */
using UnityEngine;
using System;

public class FlyXX : MonoBehaviour {

    public int a1 = 0;

	private Transform m_transform;
	
	public int Speed = 500;
	
	// Use this for initialization
	void Start () {
		m_transform = transform;

        UISprite uis = m_transform.parent.GetComponent<UISprite>();
        if (uis != null)
        {
            m_transform.GetComponent<UISprite>().width = uis.width;
            m_transform.GetComponent<UISprite>().height = uis.height;
        }
        m_transform.localScale = Vector3.one;


        // A start more than 1000 units from the parent flies at 1200 instead of 500 units per
        // second, so from (1200,0,0) it lands in about one second.
        if (Vector3.Distance(m_transform.localPosition,Vector3.zero) > 1000)
        {
            Speed = 1200;
        }

    }

    // Update is called once per frame
    void Update()
    {
		move ();
    }

    private void move()
    {
        m_transform.localPosition = Vector3.MoveTowards(m_transform.localPosition, Vector3.zero, Speed * Time.deltaTime);

		// MoveTowards stops exactly on zero, so this equality is met on the frame whose step
		// covers the remaining distance.
		if (m_transform.localPosition == Vector3.zero) {
			m_transform.GetComponent<UISprite>().atlas = m_transform.parent.GetComponent<UISprite>().atlas;
			m_transform.GetComponent<UISprite>().spriteName = m_transform.parent.GetComponent<UISprite>().spriteName;
			m_transform.GetComponent<UISprite>().width = m_transform.parent.GetComponent<UISprite>().width;
			m_transform.GetComponent<UISprite>().height = m_transform.parent.GetComponent<UISprite>().height;

			if(m_transform.parent.parent.name == "ban")
			{
				// Under a grandparent named "ban", every "lv" is removed from the copied sprite
				// name.
				m_transform.GetComponent<UISprite>().spriteName = m_transform.parent.GetComponent<UISprite>().spriteName.Replace("lv" , string.Empty);
			}
			m_transform.localScale = Vector3.one;
			m_transform.localPosition = Vector3.zero;
			m_transform.localEulerAngles = Vector3.zero;

            // 飞排行数据
            if (gameObject.transform.parent.parent.name == "MuBiaoNeiRong")
            {
                RankData.SetYuanSu(a1);
                a1 = -1;
                int remaining = int.Parse(gameObject.transform.parent.FindChild("number(Clone)").GetComponent<UILabel>().text);
                if (remaining <= 0 )
                {
                    CreateTick(gameObject.transform.parent.gameObject);
                }
                Destroy(gameObject);
            }

			Destroy(gameObject.GetComponent<FlyXX>());
		}
        
    }

    private void CreateTick(GameObject objNum)
    {
        Transform objTick = objNum.transform.FindChild("Tick");
        // The FindChild check means repeat calls never add a second Tick. The new sprite takes its
        // atlas from "SpriteLou" and hides the number label.
        if (objTick == null)
        {
            GameObject go = new GameObject();
            go.AddComponent("UISprite");
            go.transform.parent = objNum.transform;
            go.GetComponent<UISprite>().atlas = GameObject.Find("SpriteLou").GetComponent<UISprite>().atlas;
            go.GetComponent<UISprite>().spriteName = "wancheng";
            go.name = "Tick";
            go.transform.localScale = Vector3.one;
            go.transform.GetComponent<UISprite>().width = 30;
            go.transform.GetComponent<UISprite>().height = 25;
            go.transform.localPosition = new Vector3(38, -10, 0);
            objNum.transform.FindChild("number(Clone)").gameObject.SetActive(false);
            go.GetComponent<UISprite>().depth = 49;
        }
    }
}
