/*
 * Moves a reward icon copy toward its matching counter and destroys the copy on arrival. Start
 * picks the target from the sprite name and, when a delay was set, hides the copy. Update counts
 * the delay down, shows the copy, and moves it only while its alpha is exactly 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class FlyType : MonoBehaviour
{
    private string jlName;
    private Transform m_transform;

    private Vector3 endPosition = Vector3.zero;
    /// <summary>
    /// -1 means no delay; Denglujiangli sets 0 or more for coin and diamond bursts. Example: 0.3
    /// makes the copy appear about 0.3 s after it starts.
    /// </summary>
    public float delayTime = -1;
    float speed = 10F;

    // Use this for initialization
    void Start()
    {
        jlName = gameObject.GetComponent<UISprite>().spriteName;

        //设置显示在最上图层
        gameObject.GetComponent<UISprite>().depth = 1000;

        m_transform = transform;
        switch (jlName)
        {
            case ("ji32"):
                endPosition = GameObject.Find("jinbidi_lable_Use").transform.FindChild("jinbi").position;
                break;
            case ("ji31"):
                endPosition = GameObject.Find("zhuanshi_lable_Use").transform.FindChild("zhuanshi").position;
                break;
            default:
                endPosition = GameObject.Find("Touxiang_Use").transform.FindChild("touxiang").position;
                break;
        }
        // A delay of 0 also hides the copy here; the first Update then drives the delay below 0
        // and shows it.
        if (delayTime > -1)
        {
            transform.GetComponent<UISprite>().alpha = 0;
        }
    }
    void Update()
    {
                if(delayTime>=0)
                {
                    delayTime -= Time.deltaTime;
                    if (delayTime <= 0)
                    {
                        transform.GetComponent<UISprite>().alpha = 1;
                    }
                }
       if(transform.GetComponent<UISprite>().alpha ==1)
       {
           MoveTwo(); 
       }
       
    }

    /// <summary>
    /// 飘动移动方式一（最初的移动方式）
    /// </summary>
    private void MoveOne()
    {
        if (endPosition != Vector3.zero)
        {
            m_transform.position = Vector3.MoveTowards(m_transform.position, endPosition, speed * Time.deltaTime);
            if (m_transform.position == endPosition)
            {
                m_transform.localScale = Vector3.zero;
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// 飘动移动方式二
    /// </summary>
    private void MoveTwo()
    {
        // A zero target counts as "none", and the copy stays put.
        if (endPosition != Vector3.zero)
        {
            m_transform.position = Vector3.MoveTowards(m_transform.position, endPosition, 4 * Time.deltaTime);
            // The copy shrinks toward zero scale while moving at 4 units per second. MoveTowards
            // lands exactly on the target once the distance is covered, so the equality check
            // below does trigger the destroy.
            m_transform.localScale = Vector3.Lerp(m_transform.localScale, Vector3.zero * 0.5f, Time.deltaTime * 0.5f);
            if (m_transform.position == endPosition)
            {
                Destroy(gameObject);
            }
        }
    }

    private static Dictionary<string, int> br;
}
