/*
 * Opens the cloud cover over a scene: the children of "YUN/Button_suo/yy" slide apart sideways,
 * and this object is removed five seconds later. Pressing A also triggers it.
 */
using UnityEngine;

public class KaiQIChangJing : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            OpenScene();
        }
    }

    public void OpenScene()
    {
  
        //加载封锁OBJ
        GameObject m_obj = GameObject.Find("YUN");
        // Without a "YUN" object nothing happens and no removal is scheduled.
        if(m_obj== null)
        {
            return;
        }

        bool isLerf = true;
        GameObject yunObj = m_obj.transform.FindChild("Button_suo").gameObject;
        yunObj.transform.FindChild("Background").GetComponent<UISprite>().enabled =false;

        // Alternate children go right to x 1500 and left to x -1500, each keeping its own y;
        // MoveToTarget then moves them over the following frames.
        foreach(Transform m_t in yunObj.transform.FindChild("yy").transform)
        {
            if(isLerf)
            {
                m_t.GetComponent<MoveToTarget>().targetPosition = new Vector3(1500,m_t.transform.localPosition.y,0);
                isLerf=false;
            }
            else
            {
             m_t.GetComponent<MoveToTarget>().targetPosition = new Vector3(-1500,m_t.transform.localPosition.y,0);
             isLerf=true;
            }

            m_t.GetComponent<MoveToTarget>().MoveBool = true;
            
        }

        //销毁OBJ(延时)
        Invoke("ReMoveOBJ",5);
    }

    private void ReMoveOBJ()
    {
       // This destroys the object holding this script, not "YUN".
       Destroy(gameObject);
       Resources.UnloadUnusedAssets();
    }
}
