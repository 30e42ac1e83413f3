using UnityEngine;

/// <summary>
/// Plays sounds "Sound/{id}" from Resources: looping ones as music, the rest as effects; silent while User.sceneSound is off.
/// </summary>
public class PlaySoundEffect : MonoBehaviour
{
	private static AudioSource music;
	private static AudioSource effect;

	public static void PlaySoundAction(int id, bool loop = false, float volume = 1f)
	{
		if (!User.sceneSound)
		{
			return;
		}
		InItSources();
		// Looping sounds (background music) get their own source so effects do not cut them off.
		AudioSource source = loop ? music : effect;
		source.clip = Resources.Load<AudioClip>("Sound/" + id);
		source.loop = loop;
		source.volume = volume;
		source.Play();
	}

	/// <summary>
	/// Turns sound on or off; off also silences whatever is playing.
	/// </summary>
	public static void OpenAndClickSound(bool open)
	{
		User.sceneSound = open;
		if (!open && music != null)
		{
			music.volume = 0f;
			effect.volume = 0f;
		}
	}

	private static void InItSources()
	{
		if (music != null && effect != null)
		{
			return;
		}
		GameObject go = GameObject.Find("PlaySoundEffect");
		if (go == null)
		{
			go = new GameObject("PlaySoundEffect");
		}
		music = go.AddComponent<AudioSource>();
		effect = go.AddComponent<AudioSource>();
	}
}
