/*
 * Spawns the effect prefab, sound and score change for one jiNeng value at a given transform.
 * AddEffects chooses these in a switch, then instantiates the prefab under GameAdjust at the
 * transform's world position. Outside logic mode 3 it also configures the prefab's RemoveEffects
 * so the effect resizes itself later.
 */
using UnityEngine;

public class Effects : MonoBehaviour {

    /// <summary>
    /// Values with no case in AddEffects, such as baoZha and caiSeNiao, leave the prefab null, so
    /// nothing is spawned for them.
    /// </summary>
    public enum jiNeng
    {
        wu, hengXiao, shuXiao, baoZha, caiSeNiao, caiNiaoXiao, shuiJing, fenYin1,fenYin2,fenYin3,fenYin4,shuiJing6,
        fenYin1_6, fenYin2_6, fenYin3_6, fenYin4_6,lianXianQingPin
    }
    void Start()
    {
        Invoke("remove", time);
    }
	// Update is called once per frame
	void Update () {
	
	}
    public Object xiaoChuBaozha;
    public Object baoZhaXX;
    public Object hengXiao;
    public Object shuXiao;
    public Object caiNiaoXiao;
    public Object shanDian;
    public Object lianXianQingPin;
    public Object shuiJing;
    public Object fenYin1;
    public Object fenYin2;
    public Object fenYin3;
    public Object fenYin4;
    public Object shuiJing6;
    public Object fenYin1_6;
    public Object fenYin2_6;
    public Object fenYin3_6;
    public Object fenYin4_6;
    public float time;
    private void remove()
    {
    }
    public void AddEffects(Transform v, Effects.jiNeng jn)
    {
        // When this switch is off, no effect, sound or score change happens, because scoring also
        // lives inside the switch.
        if (!PlayManagement.iseff)
            return;
        // In logic mode 3, caiNiaoXiao is dropped before any sound plays.
        if (PlayManagement.logicIndex == 3 && jn == jiNeng.caiNiaoXiao)
            return;
        Object o = null;
            switch (jn)
            {
                case jiNeng.lianXianQingPin:
                // Moves v itself to the world origin. The spawn below copies v.position, so this
                // effect always appears at the origin.
                v.position = Vector3.zero;
                o = lianXianQingPin;
                    PlaySoundEffect.PlaySoundAction(9, false, 0.66f);
                    break;
                case jiNeng.wu:
                o = xiaoChuBaozha;
                // wu spawns two objects: xiaoChuBaozha through the common path and baoZhaXX
                // through addXX.
                addXX(v);
                    break;
                case jiNeng.hengXiao:
                    // v must carry a UISprite here. A sprite that is only partly filled breaks out
                    // with o still null, so no effect and no sound.
                    if (v.gameObject.GetComponent<UISprite>().fillAmount < 1)
                        break;
                    o = hengXiao;
                    PlaySoundEffect.PlaySoundAction(0, false, 0.66f);
                    break;
                case jiNeng.shuXiao:
                o = shuXiao;
                    PlaySoundEffect.PlaySoundAction(0, false, 0.66f);
                    break;
                case jiNeng.caiNiaoXiao:
                o = caiNiaoXiao;
                    PlaySoundEffect.PlaySoundAction(11, false, 0.66f);
                    break;
                case jiNeng.shuiJing:
                    // shuiJing and shuiJing6 add Numerical.bing1, and every fenYin variant adds
                    // Numerical.fengYing1234. Only shuiJing, shuiJing6, fenYin1 and fenYin1_6 also
                    // call CreateYS on the YouXi of the Score object under UI.
                    PlayManagement.SetGameScore(Numerical.bing1);
                o = shuiJing;
                    PlaySoundEffect.PlaySoundAction(6, false, 0.66f);
                    GameObject.Find("UI").transform.FindChild("Score").GetComponent<YouXi>().CreateYS(v.gameObject);
                    break;
                case jiNeng.fenYin1:
                    GameObject.Find("UI").transform.FindChild("Score").GetComponent<YouXi>().CreateYS(v.gameObject);
                    PlayManagement.SetGameScore(Numerical.fengYing1234);
                o = fenYin1;
                    PlaySoundEffect.PlaySoundAction(21, false, 0.66f);
                    break;
                case jiNeng.fenYin2:
                    PlayManagement.SetGameScore(Numerical.fengYing1234);
                o = fenYin2;
                    PlaySoundEffect.PlaySoundAction(21, false, 0.66f);
                    break;
                case jiNeng.fenYin3:
                    PlayManagement.SetGameScore(Numerical.fengYing1234);
                o = fenYin3;
                    PlaySoundEffect.PlaySoundAction(21, false, 0.66f);
                    break;
                case jiNeng.fenYin4:
                    PlayManagement.SetGameScore(Numerical.fengYing1234);
                o = fenYin4;
                    PlaySoundEffect.PlaySoundAction(21, false, 0.66f);
                    break;
                case jiNeng.shuiJing6:
                    GameObject.Find("UI").transform.FindChild("Score").GetComponent<YouXi>().CreateYS(v.gameObject);
                    PlayManagement.SetGameScore(Numerical.bing1);
                o = shuiJing6;
                    PlaySoundEffect.PlaySoundAction(6, false, 0.66f);
                    break;
                case jiNeng.fenYin1_6:
                    GameObject.Find("UI").transform.FindChild("Score").GetComponent<YouXi>().CreateYS(v.gameObject);
                    PlayManagement.SetGameScore(Numerical.fengYing1234);
                o = fenYin1_6;
                    PlaySoundEffect.PlaySoundAction(21, false, 0.66f);
                    break;
                case jiNeng.fenYin2_6:
                    PlayManagement.SetGameScore(Numerical.fengYing1234);
                o = fenYin2_6;
                    PlaySoundEffect.PlaySoundAction(21, false, 0.66f);
                    break;
                case jiNeng.fenYin3_6:
                    PlayManagement.SetGameScore(Numerical.fengYing1234);
                o = fenYin3_6;
                    PlaySoundEffect.PlaySoundAction(21, false, 0.66f);
                    break;
                case jiNeng.fenYin4_6:
                    PlayManagement.SetGameScore(Numerical.fengYing1234);
                o = fenYin4_6;
                    PlaySoundEffect.PlaySoundAction(21, false, 0.66f);
                    break;
            }
            if (o != null)
            {
                GameObject g = Instantiate(o) as GameObject;
                if (PlayManagement.logicIndex != 3)
                {
                    // Outside mode 3 the prefab must carry RemoveEffects, or s is null and the
                    // next line throws. Setting index to 0.3 replaces its 0.35 default, and
                    // isfalse = false makes its first Update scale the effect by UIRootScale * 0.3
                    // * GameAdjust's x scale.
                    RemoveEffects s = g.GetComponent<RemoveEffects>();
                    s.index = 0.3f;
                    s.isfalse = false;
                    if (jn == jiNeng.hengXiao || jn == jiNeng.shuXiao)
                    {
                        g.GetComponent<RemoveEffects>().isHengShuXiao = true;
                    }
                }
                // Assigning the parent keeps the world position, and the next line then places the
                // effect at v in world space. GameAdjust's scale therefore affects size but not
                // placement.
                g.transform.parent = GameObject.Find("GameAdjust").transform;
                g.transform.position = v.position;
                if (jn == jiNeng.caiSeNiao)
                {
                    g.transform.parent = v;

                }
                if (jn == jiNeng.shuXiao)
                {
                    g.transform.Rotate(new Vector3(0, 0, 90));
                }
            }
    }
    /// <summary>
    /// Places baoZhaXX at v under GameAdjust. Unlike AddEffects, this ignores the logic mode and
    /// sets nothing on any RemoveEffects.
    /// </summary>
    private void addXX(Transform v)
    {
        GameObject g = Instantiate(baoZhaXX) as GameObject;
        g.transform.parent = GameObject.Find("GameAdjust").transform;
        g.transform.position = v.position;

    }
}
