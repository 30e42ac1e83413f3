using UnityEngine;

public class HuoDongIndex : MonoBehaviour {
	public static int jpIndex;
    public static int chouJiangIndex;
    public static int fenXiangIndex;
    public static int qianDaoIndex;
	public static GameObject clickBX;

    
	/// <summary>
	/// Sets the chou jiang index.
	/// </summary>
	/// <param name="i">I.只传入奖品index就行了</param>
    public static void SetchouJiangIndex(int i) {
        chouJiangIndex = i;
		ZhuanPan.reset = true;
    }

	/// <summary>
	/// Sets the jp index.
	/// </summary>
	/// <param name="i">I.只传入奖品index就行了</param>
	public static void SetjpIndex(int i){
		jpIndex = i;
		ZhuanPan.resetCJ = true;
	}
    
}
