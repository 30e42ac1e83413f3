/*
 * On click, removes the interface overlays except at steps 4 and 5, shows the next one at steps 3
 * and 6, and always clears the in-game overlay through the JiaoXue found in Start.
 */
using UnityEngine;

public class JiaoXueJieMianClick : MonoBehaviour {

	JiaoXue jx;
	void Start () {
		jx=FindObjectOfType(typeof(JiaoXue)) as JiaoXue;
	}
	
	void Update () {
	
	}
	void OnClick(){
		if(jx!=null){
            if (JiaoXue.userJiaoXueStep != 4 && JiaoXue.userJiaoXueStep != 5)
            {
                jx.DeleteJieMianJiaoXue();
            }
			if(JiaoXue.userJiaoXueStep==3){//规则
				jx.CheckJiemianJiaoXue();
			}
            else if (JiaoXue.userJiaoXueStep == 6)
            {//界面教学不能返回问题
                jx.CheckJiemianJiaoXue();
            }
            jx.clearJiaoXueContent();
		}
	}
}
