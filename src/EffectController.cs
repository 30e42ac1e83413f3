/*
 * Once in Start, scales every particle system and trail under this object by 0.35 times
 * GameAdjust's x scale and restarts its child animations.
 */
using UnityEngine;

public class EffectController : MonoBehaviour {
    public byte index;
    private Animation[] subAnis;
    private GameObject GameAdjust;
    private float lastSize = 1f;
	void Start () {
        GameAdjust = GameObject.Find("GameAdjust");
        SetTransform();
	}
    public void SetTransform()
    {
        // Sizes are multiplied in place, so each extra call compounds. With GameAdjust at x = 2
        // the factor is 0.7, and a second call leaves sizes at 0.49 of the prefab values.
        SetParticalSize(0.35f * GameAdjust.transform.localScale.x, this.transform);
        SetTrailSize(0.35f * GameAdjust.transform.localScale.x, this.transform);
        SetSpeed(0.35f * GameAdjust.transform.localScale.x);
    }


    public void SetSpeed(float speed)
    {
        subAnis = this.transform.GetComponentsInChildren<Animation>();
        foreach (Animation ani in subAnis)
        {
            // Rewinds the default clip to time 0 before playing, so a clip that is already running
            // restarts.
            ani[ani.clip.name].time = 0;
           
            ani.Play(ani.clip.name);
            //动画重放
        }
    }

    public void SetParticalSize(float size, Transform trans)
    {
        ParticleSystem[] pars = trans.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem p in pars)
        {
            p.startSize *= size; p.startSpeed *= size;
        }

        foreach (ParticleSystem p in pars)
        {
            p.Play();
        }
    }

    public void SetTrailSize(float size, Transform trans)
    {
        TrailRenderer[] trs = trans.GetComponentsInChildren<TrailRenderer>();
        foreach (TrailRenderer tr in trs)
        {
            tr.startWidth *= size; tr.endWidth *= size;
        }
    }
}
