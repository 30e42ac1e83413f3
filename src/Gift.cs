using UnityEngine;

/// <summary>
/// Holds one gift pack's type, count and description text, parsed from strings.
/// </summary>
public class Gift
{
    /// <summary>
    /// 关于礼包的说明
    /// </summary>
    public string shuoMing;
    public int giftType;//礼包类型
    public int giftNumber;//礼包的数量
    /// <summary>
    /// Both numeric arguments go through int.Parse, so a null or non-numeric string throws here
    /// instead of leaving a default.
    /// </summary>
    public Gift(string giftType,string giftNumber,string shuoming)
    {
        this.giftType = int.Parse(giftType);
        this.giftNumber = int.Parse(giftNumber);
        this.shuoMing = shuoming;
    }
    // Not a component, so the engine calls neither Start nor Update.
    void Start()
    {
    }

    void Update()
    {

    }
}
