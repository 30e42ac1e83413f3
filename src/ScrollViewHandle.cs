/*
 * Counter-scales UI against the scales of obj1 and obj2 whenever the screen width changes. Screenx
 * starts at 0, so the first Update always runs ScreenHandle; a change in height alone does not.
 * normalUI gives obj_father the inverse of the combined scale, gives this object the combined
 * scale and widens the scroll view's clip. backgroundUI gives obj_father the inverse of obj1's
 * scale and this object a uniform scale set by obj1's smaller axis.
 */
using UnityEngine;

public class ScrollViewHandle : MonoBehaviour {
    public Transform obj1;//根据obj和obj1来设置当前物体和obj_father的大小
    public Transform obj2;
    public Transform obj_father;

    Transform m_transform;
    int Screenx;
    Vector2 clipSize;

    public enum type
    {
        normalUI,
        backgroundUI
    }
    public type uitype;
	void Start () {
        m_transform = transform; 
    }
	
	void Update () {
        if(Screen.width != Screenx)
        {
            ScreenHandle();
            Screenx = Screen.width;
        }	
	}
    void ScreenHandle()
    {
        Vector3 v0 = obj1.transform.localScale;
        if (uitype == type.normalUI)
        {
            Vector3 v1 = obj2.transform.localScale;
            // A combined scale of (2, 1.5) gives obj_father (0.5, 0.667).
            obj_father.localScale = new Vector3(1 / (v0.x * v1.x), 1 / (v0.y * v1.y), 1);
            // The clip region is the scene's size widened by the same factor so the visible area
            // matches the new scale.
            if (clipSize == Vector2.zero)
                clipSize = new Vector2(obj_father.FindChild("Scroll View").GetComponent<UIPanel>().width, obj_father.FindChild("Scroll View").GetComponent<UIPanel>().height);
            // clipSize is captured once from the panel, so repeated resizes don't compound;
            // 400×300 with a scale of (2, 1.5) becomes 800×450.
            obj_father.FindChild("Scroll View").GetComponent<UIPanel>().baseClipRegion = new Vector4(obj_father.FindChild("Scroll View").GetComponent<UIPanel>().baseClipRegion.x,
                                                                                                     obj_father.FindChild("Scroll View").GetComponent<UIPanel>().baseClipRegion.y,
                                                                                                     clipSize.x* (v0.x * v1.x),
                                                                                                     clipSize.y* (v0.y * v1.y));

            m_transform.localScale = new Vector3(v0.x * v1.x, v0.y * v1.y, 1);
        }
        if(uitype == type.backgroundUI)
        {
            obj_father.localScale = new Vector3(1 / (v0.x), 1 / (v0.y), 1);
            // (1.2, 0.9) gives a uniform 0.9, which keeps the aspect ratio.
            if(v0.x<= v0.y)
            {
                m_transform.localScale = new Vector3(v0.x, v0.x, 1);
            }
            else
            {
                m_transform.localScale = new Vector3(v0.y, v0.y, 1);
            }
        }
    }



}
