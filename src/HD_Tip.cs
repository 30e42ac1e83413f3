/*
 * Shows a reward tooltip. ReadJl gathers item and count pairs stored under "hd" plus the reward
 * id. SetPosition parents the tip below the target object, and SetTipNeiRong rebuilds its grid
 * rows and resizes the background and collider. Update hides the tip on a mouse press that hits
 * nothing, hits an object without a UISprite, or hits a sprite whose name does not start with
 * baoxianghui. Clicking the tip itself also hides it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class HD_Tip : MonoBehaviour 
{
    private UnityEngine.Object tipObjItem;

    private UISprite bj;
    private Transform gd;
    /// <summary>
    /// Reused as the out target of each raycast.
    /// </summary>
    private RaycastHit hit;
	// Use this for initialization
	void Awake() 
    {

	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);//创建射线
            if (Physics.Raycast(ray, out hit))//判断射线是否与碰撞器发生碰撞
            {
                UISprite tempBaoXiangObj = hit.collider.gameObject.GetComponent<UISprite>();
                if (tempBaoXiangObj==null)
                {
                    gameObject.SetActive(false);
                    return;
                }
                // This length check keeps Substring(0, 11) from throwing on short sprite names.
                if (tempBaoXiangObj.spriteName.Length < 11)
                {
                    gameObject.SetActive(false);
                    return;
                }

                if (tempBaoXiangObj.spriteName.Substring(0, 11) != "baoxianghui")
                {
                    gameObject.SetActive(false);
                }
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
	}
    void OnClick()
    {
        gameObject.SetActive(false);
    }

    //创建
    public static void CreateSelf()
    {

    }
    //读取奖励数据
    public  void ReadJl(GameObject obj,string jlID, Dictionary<string, List<User.haoyouzu>> dic)
    {
        Dictionary<string, string> tempdic = new Dictionary<string, string>();
        string key = "hd" + jlID;
        // A missing key does nothing and leaves the tip unchanged.
        if (dic.ContainsKey(key))
        {
            foreach (User.haoyouzu h in dic[key])
            {
                // Dictionary.Add throws on a repeated item, so items must be unique within one
                // key's list.
                tempdic.Add(h.item.ToString(), h.number.ToString());
            }
            SetPosition(obj, tempdic);
        }
    }
    //tip摆放位置
    public void SetPosition(GameObject obj, Dictionary<string, string> dic)
    {
        if (tipObjItem==null)
        {
            tipObjItem = Resources.Load("UI_prefab1/HuoDong/HD_Tip");
        }
        transform.parent = obj.transform;
        transform.localScale = Vector3.one;
        transform.localPosition = Vector3.zero;
        // The zero position is overwritten at once; the tip sits 30 units below the target's
        // origin.
        transform.localPosition = new Vector3(0, -30f, 0f);
        SetTipNeiRong(dic);

        // The tip is activated before Reposition so the grid can lay out the new rows. The off/on
        // toggle afterwards re-runs the components' OnDisable and OnEnable.
        gameObject.SetActive(true);
        gd.GetComponent<UIGrid>().Reposition();
        gameObject.SetActive(false);
        gameObject.SetActive(true);

    }
    //tip内容更新
    public void SetTipNeiRong(Dictionary<string, string> dic)
    {
        // bj and gd are found together on the first call, so both stay cached afterwards.
        if (bj==null)
        {
            bj = transform.FindChild("bj").GetComponent<UISprite>();                        
            gd = transform.FindChild("Grid");
        }
        // deleteTipInfo moves each row out of the grid before the deferred Destroy, so childCount
        // drops and the loop ends.
        while (gd.childCount>0)
        {
            deleteTipInfo(gd.GetChild(0).gameObject);
        }
        foreach (string key in dic.Keys)
        {
            createItem(key, dic[key]);
        }
        gd.GetComponent<UIGrid>().Reposition();
        // Height grows by 60 per row over a base of 110: 3 rows give 290. The collider height
        // follows it.
        bj.height = 110 + dic.Count * 60;

        GetComponent<BoxCollider>().size = new Vector3(184, bj.height, 0);
    }
    //创建对象
    private GameObject createItem(string name, string num)
    {
        GameObject obj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI_prefab1/HuoDong/HD_Tip"));
        
        obj.transform.parent = gd;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.one;
        obj.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "ji" + name;
        obj.transform.FindChild("Label").GetComponent<UILabel>().text = "x" + num;
        return obj;
    }
    //删除对象
    GameObject deleteParent;
    private void deleteTipInfo(GameObject obj)
    {
        // Rows are moved under a zero-scale holder, created once under GameAdjust, which hides
        // them until they are destroyed.
        if (deleteParent==null)
        {
            GameObject temp = new GameObject();
            temp.transform.parent = GameObject.Find("GameAdjust").transform;
            deleteParent = temp;
            deleteParent.transform.localScale = Vector3.zero;
            deleteParent.name = "Destory";
        }
        obj.transform.parent = deleteParent.transform;
        UnityEngine.Object.Destroy(obj);
    }
}
