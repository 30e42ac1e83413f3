/*
 * Fills a skill tooltip that exists as a left copy and a right copy with the same name, obtained
 * state, description, condition and icon. Start and InIt bind the five widgets of each side, so
 * InIt can do the binding on demand, for example before Start has run. Changejinenghsuoming then
 * writes the same five values to both sides. Each side is handled in its own try block, so a
 * missing or broken side never stops the other.
 */
using UnityEngine;
/// <summary>
/// 技能说明类
/// </summary>
public class JiNengShuoMing : MonoBehaviour {
	
	private UILabel jinengmingcheng_left;
	private UILabel jinengshuoming_left;
	private UILabel shifouhuode_left;
	private UILabel huodetiaojian_left;
	private UISprite jinengtubiao_left;
	
	private UILabel jinengmingcheng_right;
	private UILabel jinengshuoming_right;
	private UILabel shifouhuode_right;
	private UILabel huodetiaojian_right;
	private UISprite jinengtubiao_right;
	
	void Start () {
        try
        {
            // FindChild returns null for a missing container, and the next FindChild call on it
            // then throws, leaving this side's later fields unassigned; a missing UILabel or
            // UISprite component only leaves that one field null.
            jinengmingcheng_left = transform.FindChild("jineng_tipleft_Use").FindChild("jinengmingcheng_left").GetComponent<UILabel>();
            shifouhuode_left = transform.FindChild("jineng_tipleft_Use").FindChild("shifouhuode_left").GetComponent<UILabel>();
            jinengshuoming_left = transform.FindChild("jineng_tipleft_Use").FindChild("jinengshuoming_left").GetComponent<UILabel>();
            huodetiaojian_left = transform.FindChild("jineng_tipleft_Use").FindChild("huodetiaojian_left").GetComponent<UILabel>();
            jinengtubiao_left = transform.FindChild("jineng_tipleft_Use").FindChild("jinengtubiao_left").GetComponent<UISprite>();
        }
        catch
        { }

        try
        {
            // The right side is bound independently, so a panel with only one side still works for
            // that side.
            jinengmingcheng_right = transform.FindChild("jineng_tipright_Use").FindChild("jinengmingcheng_right").GetComponent<UILabel>();
            shifouhuode_right = transform.FindChild("jineng_tipright_Use").FindChild("shifouhuode_right").GetComponent<UILabel>();
            jinengshuoming_right = transform.FindChild("jineng_tipright_Use").FindChild("jinengshuoming_right").GetComponent<UILabel>();
            huodetiaojian_right = transform.FindChild("jineng_tipright_Use").FindChild("huodetiaojian_right").GetComponent<UILabel>();
            jinengtubiao_right = transform.FindChild("jineng_tipright_Use").FindChild("jinengtubiao_right").GetComponent<UISprite>();
        }
        catch { }

	}

    public void InIt()
    {
        try
        {
            // Repeats Start's binding exactly, so calling it again simply rebinds the fields to
            // the current children.
            jinengmingcheng_left = transform.FindChild("jineng_tipleft_Use").FindChild("jinengmingcheng_left").GetComponent<UILabel>();
            shifouhuode_left = transform.FindChild("jineng_tipleft_Use").FindChild("shifouhuode_left").GetComponent<UILabel>();
            jinengshuoming_left = transform.FindChild("jineng_tipleft_Use").FindChild("jinengshuoming_left").GetComponent<UILabel>();
            huodetiaojian_left = transform.FindChild("jineng_tipleft_Use").FindChild("huodetiaojian_left").GetComponent<UILabel>();
            jinengtubiao_left = transform.FindChild("jineng_tipleft_Use").FindChild("jinengtubiao_left").GetComponent<UISprite>();
        }
        catch
        { }

        try
        {
            jinengmingcheng_right = transform.FindChild("jineng_tipright_Use").FindChild("jinengmingcheng_right").GetComponent<UILabel>();
            shifouhuode_right = transform.FindChild("jineng_tipright_Use").FindChild("shifouhuode_right").GetComponent<UILabel>();
            jinengshuoming_right = transform.FindChild("jineng_tipright_Use").FindChild("jinengshuoming_right").GetComponent<UILabel>();
            huodetiaojian_right = transform.FindChild("jineng_tipright_Use").FindChild("huodetiaojian_right").GetComponent<UILabel>();
            jinengtubiao_right = transform.FindChild("jineng_tipright_Use").FindChild("jinengtubiao_right").GetComponent<UISprite>();
        }
        catch { }
    }
	
	void Update () {
	
	}

	/// <summary>
	/// skillName, obtained, description and condition become label texts on both sides, and icon
	/// becomes the spriteName of both icon sprites.
	/// </summary>
	public void Changejinenghsuoming (string skillName,string obtained, string description, string condition, string icon) {

        try
        {
            // A field left null by failed binding throws here; the exception is swallowed and the
            // rest of this side's fields are skipped, while the right side is still updated.
            jinengmingcheng_left.text = skillName;
            shifouhuode_left.text = obtained;
            jinengshuoming_left.text = description;
            huodetiaojian_left.text = condition;
            jinengtubiao_left.spriteName = icon;
        }
        catch { }

        try
        {
            jinengmingcheng_right.text = skillName;
            shifouhuode_right.text = obtained;
            jinengshuoming_right.text = description;
            huodetiaojian_right.text = condition;
            jinengtubiao_right.spriteName = icon;
        }
        catch { }
	}
}
