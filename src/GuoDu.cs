/*
 * Loads scenes through the "GuoDU" transition scene. SetScenes records the current scene and the
 * target in static fields, then opens the transition scene; when that scene starts, its GuoDu
 * component loads the stored target asynchronously. Because the fields are static, SetScenes must
 * run before the transition scene starts.
 */
using UnityEngine;
using System.Collections;

public class GuoDu : MonoBehaviour
{
    public GameObject ca;        //游戏摄像机目标位置
    UISprite dh;            //动画
    public static string scenesName;     //下一个场景
    public static string lastScenesName; //上一个场景
    AsyncOperation async;     //异步对象
    AsyncOperation g;
    public static bool isLoad = true;

    int index;
    private bool isChongFu;

    void Start()
    {
        // Looked up at start, which replaces any value assigned in the Inspector.
        ca = GameObject.Find("Camera");
        isChongFu = false;
        StartCoroutine(loadScene());

    }

    void Update()
    {
   
        if (async.progress == 1f)
        {
            if (isChongFu)
            {
                isChongFu = true;
                Application.LoadLevel("scenesName");
            }
        }
    }

    IEnumerator loadScene()
    {
        // The stored scene name is read when the transition scene starts, so it has to be set by
        // SetScenes first.
        async = Application.LoadLevelAsync(scenesName);

        yield return async;

    }

    /// <summary>
    /// 设置场景
    /// </summary>
    public static void SetScenes(string sName)
    {
        // Recorded before the switch, so lastScenesName still names the scene being left.
        lastScenesName = Application.loadedLevelName;
        scenesName = sName;
        Application.LoadLevel("GuoDU");
        //清理缓存
        Resources.UnloadUnusedAssets();
    }
}
