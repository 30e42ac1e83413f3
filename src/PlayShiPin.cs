using UnityEngine;

public class PlayShiPin : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// The next line runs after playback returns, so the scene change waits for the movie.
		Handheld.PlayFullScreenMovie ("testShiPin2.mp4", Color.black, FullScreenMovieControlMode.Hidden);

		GuoDu.SetScenes("UI_ZhuJieMian");
	}

	void over()
	{
		GuoDu.SetScenes("UI_ZhuJieMian");
	}

	// Update is called once per frame
	void Update () 
	{
	}
}
