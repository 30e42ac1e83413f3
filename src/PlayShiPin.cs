using UnityEngine;
using System.Collections;

public class PlayShiPin : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () 
	{
		// On a phone the movie starts when this frame ends and holds the game until it is over, so
		// the scene changes in the next frame, after the movie.
		Handheld.PlayFullScreenMovie ("testShiPin2.mp4", Color.black, FullScreenMovieControlMode.Hidden);
		yield return null;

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
