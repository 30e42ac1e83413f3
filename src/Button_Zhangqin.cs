/*
 * Click handler that acts on its parent's name: slot buttons under "xiedaijineng", skill entries
 * under "Table", and the confirm button under "kaiqijinengchao". A slot click either opens the
 * unlock dialog and remembers the slot in kaiqiIndex, or stores the slot's "Sprite" child in the
 * static changeJineng and opens the skill-change panel. A later skill click writes that skill into
 * the remembered slot through User.propsGrooves. All clicks are ignored once
 * GengHuanJiNeng_Button's shared long-press timer passes one second, so a long press shows its tip
 * without also acting as a click.
 */
using UnityEngine;

public class Button_Zhangqin : MonoBehaviour {
    GetDataInterface net;
	public static GameObject changeJineng;
	private static bool JNlock = true;
	// The slot whose unlock dialog is open; its confirm button sends it.
	private static int kaiqiIndex;
	void Start () {
        net = GameObject.Find("Camera").GetComponent<GetDataInterface>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		if (GengHuanJiNeng_Button.pressTime > 1.0f) {
            return;
        }
		if(transform.parent.gameObject.name == "xiedaijineng")
		{
			if(transform.FindChild("suo").gameObject.activeSelf)
			{
				// A "suo" lock sprite makes the slot inert; "jiesuo" opens the unlock dialog
				// instead.
				if(transform.FindChild("suo").GetComponent<UISprite>().spriteName == "suo")
				{
					return;
				}
				if(transform.FindChild("suo").GetComponent<UISprite>().spriteName == "jiesuo")
				{

					// The slot name has the form "jinengchao_N", so "jinengchao_3" gives 3;
					// grooves are 1-based, hence the x-1 index.
					int x = int.Parse (gameObject.name.ToString().Split('_')[1]);
					kaiqiIndex = x;
					GameObject.Find ("GameAdjust").transform.FindChild ("YouXI").FindChild("Panel_Kaiqijinengchao_new")
						.GetComponent<SetAnimation>().SetTrue();
					
					GameObject.Find ("GameAdjust").transform.FindChild ("YouXI").FindChild("Panel_Kaiqijinengchao_new")
						.FindChild("kaiqijinengchao").GetComponent<Kaiqijinengchao>().Changekaiqijinengchao(x.ToString(),
					                                                                               User.propsGrooves[x-1].price.ToString(),
					                                                                               User.propsGrooves[x-1].typeMoney.ToString());

					return;
				}
			}
			// Reached when the lock child is hidden, or when its sprite is neither "suo" nor
			// "jiesuo".
			changeJineng = transform.FindChild ("Sprite").gameObject;
			GameObject.Find ("GameAdjust").transform.FindChild ("YouXI").FindChild("Panel_Genghuanjineng_Use").GetComponent<SetAnimation>().SetTrue();
			GenghuanJineng2.SetJn1();
		}

		if(transform.parent.gameObject.name == "Table")
		{
            if(changeJineng!=null)
            {
                // Clears the long-press timer and stops GengHuanJiNeng_Button.Update from
                // counting, so the next click isn't mistaken for a long press.
                GengHuanJiNeng_Button.pressTime = 0;
                GengHuanJiNeng_Button.JNlock = false;
                string skillSprite = transform.FindChild("jineng").GetComponent<UISprite>().spriteName;
                // For an open slot, an entry with an "xd" child is refused, and a skill already in
                // any groove just closes the panel, so one skill is never equipped twice.
                if (!changeJineng.transform.parent.FindChild("suo").gameObject.activeSelf)//上阵
                {

                    if (transform.FindChild("xd") != null)
                    {
                        return;
                    }
                    // The sprite name "jiN" gives the skill index N, for example "ji7" gives 7,
                    // which is compared with daoJuIndex.
                    int skillIndex = int.Parse(transform.FindChild("jineng").GetComponent<UISprite>().spriteName.ToString().Replace("ji", string.Empty));
                    for (int k = 0; k < User.propsGrooves.Count; k++)
                    {
                        if (skillIndex == User.propsGrooves[k].daoJuIndex)
                        {
                            GameObject.Find("Panel_Genghuanjineng_Use").GetComponent<SetAnimation>().Setfalse();
                            return;
                        }
                    }

                }
                string slotText = changeJineng.transform.parent.name.Replace("jinengchao_", string.Empty);
                int slot = int.Parse(slotText);
                // The skill is written only when the groove's isOpen is 1; otherwise the panel
                // simply closes below.
                if (User.propsGrooves[slot - 1].isOpen == 1)
                {
                    int index = int.Parse(skillSprite.Replace("ji", string.Empty));
                    User.propsGrooves[int.Parse(slotText) - 1].SetDaoJu(index);
                }
            }
            

			GameObject.Find ("Panel_Genghuanjineng_Use").GetComponent<SetAnimation>().Setfalse();
		}
        if (transform.parent.gameObject.name == "kaiqijinengchao")
        {
            // Sends the slot recorded when the dialog opened, with that groove's currency type and
            // price.
            net.OpenGroove(User.id, kaiqiIndex, User.propsGrooves[kaiqiIndex - 1].typeMoney, User.propsGrooves[kaiqiIndex - 1].price);
        }
	}
}
