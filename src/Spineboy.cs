/*
 * Plays "jump" once after a two-second delay, then loops "run". Clicking restarts the jump at
 * once. Spine events and track ends are logged.
 */
using UnityEngine;
using Spine;


public class Spineboy : MonoBehaviour {

    private SkeletonAnimation skeletonAnimation;
    public Spineboy () {}

	public void Start () {
        skeletonAnimation = this.GetComponent<SkeletonAnimation>();
        skeletonAnimation.state.Event += Event;
        skeletonAnimation.state.End += delegate(Spine.AnimationState state, int trackIndex) {
            Debug.Log("start: " + state.GetCurrent(trackIndex));
        };
        skeletonAnimation.state.AddAnimation(0, "jump", false, 2);
        skeletonAnimation.state.AddAnimation(0, "run", true, 0);
    }

    public void Event(Spine.AnimationState state, int trackIndex, Spine.Event e) {		
		Debug.Log(trackIndex + " " + state.GetCurrent(trackIndex) + ": event " + e + ", " + e.Int);		
	}

    public void OnMouseDown() {
        // SetAnimation clears the track's queue, so "run" must be queued again.
        skeletonAnimation.state.SetAnimation(0, "jump", false);
        skeletonAnimation.state.AddAnimation(0, "run", true, 0);
    }
}
