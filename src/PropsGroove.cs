/*
 * Describes one skill slot: its id, lock status, price, discount and currency, plus the id of the
 * prop it holds. SetDaoJu stores that id. When Button_Zhangqin.changeJineng is set, it shows that
 * object with sprite ji plus the id and sets the sibling Label to the prop's count from
 * User.propss.
 */
using UnityEngine;

public class PropsGroove : MonoBehaviour {
    public int grooveid;//技能凹槽ID
    public int isOpen;//凹槽是否解锁(0/不解锁 1/查看 2/解锁)
    public int price;//凹槽解开的金额
    public float discount;//折扣卷的打成折扣
    public int typeMoney;//支付类型(0/金币 1/钻石)
    //定义当前凹槽里所装的道具ID
    public int daoJuIndex;
    public PropsGroove(int grooveid, int isOpen, int price, float discount, int typeMoney)
    {
        this.grooveid = grooveid;
        this.isOpen = isOpen;
        this.price = price;
        this.discount = discount;
        this.typeMoney = typeMoney;
    }
    public void SetDaoJu(int djID)
    {
        this.daoJuIndex = djID;
        if (Button_Zhangqin.changeJineng != null)
        {
            Button_Zhangqin.changeJineng.GetComponent<UISprite>().gameObject.SetActive(true);

            Button_Zhangqin.changeJineng.GetComponent<UISprite>().spriteName = "ji" + daoJuIndex;
            Button_Zhangqin.changeJineng.transform.parent.transform.FindChild("Label").gameObject.SetActive(true);
            Button_Zhangqin.changeJineng.transform.parent.transform.FindChild("Label").GetComponent<UILabel>().text = (User.propss[daoJuIndex.ToString()] as Props).number.ToString();
        }
    }
}
