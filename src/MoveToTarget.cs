/*
 * Moves an object in local space toward targetPosition once MoveBool is set, at a speed picked at
 * random on the first such frame.
 */
using UnityEngine;

public class MoveToTarget : MonoBehaviour
{
    public bool MoveBool = false;
    public Vector3 targetPosition;
    float moveSpeed;

    Transform m_transform;
    void Start()
    {
        m_transform = transform;
    }

    // Update is called once per frame
    void Update ()
    {
	    Move1();
	}
   
    /// <summary>
    /// 进入停止动作移动动作（保持原本速度一直移动）
    /// </summary>
    private void Move1()
    {
        if (MoveBool)
        {
            if (moveSpeed == 0)
            {
                // Random.Range with ints gives 700 to 999 units per second; movement begins on the
                // following frame.
                moveSpeed =Random.Range(700,1000);
            }
            else
            {
                m_transform.localPosition = Vector3.MoveTowards(m_transform.localPosition, targetPosition, moveSpeed * Time.deltaTime);
            }
        }
    }

}
