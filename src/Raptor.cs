/*
 * Plays "empty" on track 1, then queues "gungrab" on that track after a two-second delay.
 */
using UnityEngine;
using Spine;


public class Raptor : MonoBehaviour {

    public Raptor() { }

	public void Start () {
        SkeletonAnimation skeletonAnimation = this.GetComponent<SkeletonAnimation>();
        skeletonAnimation.state.SetAnimation(1, "empty", false);
        skeletonAnimation.state.AddAnimation(1, "gungrab", false, 2);
    }
}
