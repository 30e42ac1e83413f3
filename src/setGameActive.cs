/*
 * Button targets that show, hide or toggle this GameObject.
 */
using UnityEngine;

public class setGameActive : MonoBehaviour {

    /// <summary>
    /// 点击控制游戏物体显示或隐藏
    /// </summary>
    public void SetState()
    {
        // activeSelf ignores the parents' state, so the flip follows this object's own flag.
        gameObject.SetActive(!gameObject.activeSelf);
    }
    public void SetTrue()
    {
        gameObject.SetActive(true);
    }
    public void SetFalse()
    {
        gameObject.SetActive(false);
    }
}
