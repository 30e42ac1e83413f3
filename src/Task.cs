/*
 * Holds one reward task and shows it in the UI. InItTask copies every field from another Task,
 * then fills the child widgets. The money label always gets the reward. For type 1 the publisher
 * label gets a fixed text and the sprite is zhuanshi; otherwise it gets boosName and the sprite is
 * jinbi.
 */
using UnityEngine;

public class Task : MonoBehaviour {

    public int id;
    public int type;
    public string boosName;
    public int money;
    public int mapNumber;
    public long time1;
    public long time2;

    public Task(int id,int type,string boosName,int money,int mapNumber,long time1,long time2)
    {
        this.id = id;
        this.type = type;
        this.boosName = boosName;
        this.money = money;
        this.mapNumber = mapNumber;
        this.time1 = time1;
        this.time2 = time2;
    }

    public void InItTask(Task ta)
    {
        this.id = ta.id;
        this.type = ta.type;
        this.boosName = ta.boosName;
        this.money = ta.money;
        this.mapNumber = ta.mapNumber;
        this.time1 = ta.time1;
        this.time2 = ta.time2;

        // Any exception, such as a missing child, is swallowed: the fields are already copied, and
        // labels set before the failure keep their new text.
        try
        {
            this.transform.FindChild("xuanshangjine").gameObject.GetComponent<UILabel>().text = money.ToString();

            if (type == 1)
            {
                this.transform.FindChild("faburen").gameObject.GetComponent<UILabel>().text = "服务器";
                this.transform.FindChild("xuansahngleixing").gameObject.GetComponent<UISprite>().spriteName = "zhuanshi";
            }
            else
            {
                this.transform.FindChild("faburen").gameObject.GetComponent<UILabel>().text = boosName;
                this.transform.FindChild("xuansahngleixing").gameObject.GetComponent<UISprite>().spriteName = "jinbi";
            }
        }
        catch {
        }
    }
}
