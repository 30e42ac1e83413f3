/*
 * Works a sound on/off button whose "guanbi" child, when shown, marks sound as off; each switch
 * updates User.sceneSound, calls SetSceneSound on the scene's GetDataInterface and sets
 * PlaySoundEffect's click sound.
 */
using UnityEngine;

public class SheZhi : MonoBehaviour {
	public GameObject obj1;
	public GameObject obj2;
	void Start () {
		// Sound goes on only when the stored music preference allows it, and off otherwise, so the
		// icon and User.sceneSound always match the preference.
		if (CmBillingAndroid.Instance.IsMusicEnabled())
			SetSoundPic (true);
		if (!CmBillingAndroid.Instance.IsMusicEnabled()) {
			SetSoundPic(false);
		}else {
			if (transform.GetChild(0)!=null) {
			SetSoundPic(true);
			}
		}
	}
	public bool Shengyin {
		get { return obj1.activeSelf; }
	}

	public bool Yinxiao {
		get { return obj2.activeSelf; }
	}
	void OnClick ()
	{
		// A visible "guanbi" marker means sound is off now, so a click turns it on, and the
		// reverse.
		if (transform.FindChild ("guanbi").gameObject.activeSelf)
		{
			//打开音效
			SetSoundPic(true);
		}
		else
		{
			//关闭音效
			SetSoundPic(false);
		}
	}
	public void SetSoundPic(bool state)
	{
		if (state) {
			transform.FindChild ("guanbi").gameObject.SetActive (false);
			User.sceneSound = true;
			// Looked up on every call, so a GetDataInterface must exist in the scene.
			GetDataInterface dataInterface = FindObjectOfType(typeof(GetDataInterface))as GetDataInterface;
			dataInterface.SetSceneSound();
			PlaySoundEffect.OpenAndClickSound(true);
			// Only the enabling branch plays a clip.
			PlaySoundEffect.PlaySoundAction(20, true, 0.66f);
		}
		else {
			transform.FindChild ("guanbi").gameObject.SetActive (true);
			User.sceneSound = false;
			GetDataInterface dataInterface = FindObjectOfType(typeof(GetDataInterface))as GetDataInterface;
			dataInterface.SetSceneSound();
			PlaySoundEffect.OpenAndClickSound(false);
		}
	}
}
