/*
 * Drops an object from startPosition to endPosition at movespeed units per second while spinning
 * around z at rotatespeed degrees per second. On arrival it resets the rotation, disables itself,
 * and activates its xing and tx8.1-2 children.
 */
using UnityEngine;

public class XXRotate : MonoBehaviour
{
    //第二次添加 胜利界面的星星从天而降

    //开始位置
    public Vector3 startPosition;
    //结束位置
    public Vector3 endPosition;
    //下降速度
    public float movespeed = 1;
    //下降过程旋转速度
    public float rotatespeed = 1;

    //初始化
    void Start()
    {
        transform.localPosition = startPosition;
    }

    void Update()
    {

        // The exact test works because MoveTowards lands exactly on the target once a step covers
        // the remaining distance.
        if (Vector3.Distance(transform.localPosition, endPosition) != 0)
        {
            //过程
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, endPosition, movespeed * Time.deltaTime);
            transform.Rotate(new Vector3(0f, 0f, rotatespeed * Time.deltaTime));
        }
        else
        {
            //结束動作
            transform.localRotation = Quaternion.identity;
            transform.localPosition = endPosition;
            // Disabling this component stops Update, so the arrival step runs once.
            gameObject.GetComponent<XXRotate>().enabled = false;
            GameObject xing = gameObject.transform.FindChild("xing").gameObject;
            GameObject effect = gameObject.transform.FindChild("tx8.1-2").gameObject;
            xing.SetActive(true);
            effect.SetActive(true);
        }

    }
}
