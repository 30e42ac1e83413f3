/*
 * Holds one shop item's fields as strings and shows them on its child widgets. InItShop copies
 * another Shop's values and fills the "name", "price", "jineng" and "priceType" children. Start
 * and LateUpdate keep the BoxCollider from shrinking below the preset size.
 */
using UnityEngine;

public class Shop : MonoBehaviour
{

    public string orderidID;//订单ID
    public string daoJuNumber;//道具数量
    public string daoJuid;//道具ID
    public string daoJuName;//道具名称
    public string jiaGe;//价格
    public string zheKou;//折扣率
    public string huoBiLeixing;//货币类型ID
    public string itemImage;//道具图片


    /// <summary>
    /// Copies each argument into the matching field; InItShop later copies from such an instance.
    /// </summary>
    public Shop(string orderidID, string daoJuNumber, string daoJuid, string daoJuName, string jiaGe, string zheKou, string huoBiLeixing, string itemImage)
    {
        this.orderidID = orderidID;
        this.daoJuNumber = daoJuNumber;
        this.daoJuid = daoJuid;
        this.daoJuName = daoJuName;
        this.jiaGe = jiaGe;
        this.zheKou = zheKou;
        this.huoBiLeixing = huoBiLeixing;
        this.itemImage = itemImage;
    }
    void Start()
    {
        gameObject.GetComponent<BoxCollider>().size = new Vector3(1000, 800, 1);

    }

    void Update()
    {

    }
    void LateUpdate()
    {
        // A width at or below 1000 is reset to 1000 by 800 by 1 every frame, while a larger width
        // set elsewhere is left as it is.
        if (gameObject.GetComponent<BoxCollider>().size.x <= 1000)
        {
            gameObject.GetComponent<BoxCollider>().size = new Vector3(1000, 800, 1);
        }
    }
    /// <summary>
    /// Requires children "name", "price", "priceType", and "jineng" with its own "Sprite" and
    /// "Label"; FindChild returns null for a missing child, and the following GetComponent call
    /// then throws.
    /// </summary>
    public void InItShop(Shop p)
    {
        orderidID = p.orderidID;
        daoJuNumber = p.daoJuNumber;
        daoJuid = p.daoJuid;
        daoJuName = p.daoJuName;
        jiaGe = p.jiaGe;
        zheKou = p.zheKou;
        huoBiLeixing = p.huoBiLeixing;
        string id = daoJuid;
        itemImage = p.itemImage;

        gameObject.transform.FindChild("name").GetComponent<UILabel>().text = daoJuName;
        gameObject.transform.FindChild("price").GetComponent<UILabel>().text = jiaGe;
        // The sprite name is "ji" followed by itemImage, e.g. itemImage "12" selects "ji12".
        gameObject.transform.FindChild("jineng").FindChild("Sprite").GetComponent<UISprite>().spriteName = "ji"+itemImage;
        gameObject.transform.FindChild("jineng").FindChild("Label").GetComponent<UILabel>().text = daoJuNumber;
        // For itemImage "33" or "34" the count label shows "1" whatever daoJuNumber holds.
        if (itemImage == "33")
        {
            gameObject.transform.FindChild("jineng").FindChild("Label").GetComponent<UILabel>().text = "1";
        }
        if (itemImage == "34")
        {
            gameObject.transform.FindChild("jineng").FindChild("Label").GetComponent<UILabel>().text = "1";
        }




        // Currency type "31" shows the "zuanshi" sprite; any other value, including null, shows
        // "jinbi".
        if (huoBiLeixing == "31")
        {
            gameObject.transform.FindChild("priceType").gameObject.GetComponent<UISprite>().spriteName = "zuanshi";
        }
        else
        {
            gameObject.transform.FindChild("priceType").gameObject.GetComponent<UISprite>().spriteName = "jinbi";
        }


    }

    void OnClick()
    {
        if (gameObject.name == "queding")
        {//点击确定
        }
        if (gameObject.name == "guanbi")
        {//点击关闭

        }
    }
}
