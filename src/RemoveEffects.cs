/*
 * Runs on a spawned effect. On its first frame it can squash its height, and it scales its
 * particles and trails by the static UIRootScale (set by SetUIRootSC) times index times
 * GameAdjust's x scale. After time seconds it adds its GameObject to PlayManagement.recyclingOBJ.
 */
using UnityEngine;

public class RemoveEffects : MonoBehaviour {
    public bool isHengShuXiao;
    private Animation[] subAnis;
    public float index = 0.35f;
	void Start () {
        GameAdjust = GameObject.Find("GameAdjust");
        // Only times below 10 schedule the hand-off; for larger values this script never adds the
        // object.
        if (time < 10)
        {
            Invoke("remove", time);
        }
    }
    public float time = 4;
    private GameObject GameAdjust;
    public bool isfalse;
    public bool isuu;
    /// <summary>
    /// Stays 0 until it is set, so a SetTransform call before then multiplies every size by 0.
    /// </summary>
    public static float UIRootScale = 0;
	void Update () {
        // isuu makes the squash run once: y scale goes to 0.8 of its value, for example from 1.0
        // to 0.8.
        if (isHengShuXiao && !isuu)
        {
            isuu = true;
            Vector3 v = base.gameObject.transform.localScale;
            base.gameObject.transform.localScale = new Vector3(v.x, v.y * 0.8f, v.z);
        }
        if (!isfalse)
        {
            isfalse = true;
            SetTransform();
        }
        if (trails != null)
        {
            foreach (TrailRenderer tr in trails)
            {
                tr.particleSystem.loop = false;
                tr.particleSystem.startRotation = 220f;
            }
        }
	}

    private static TrailRenderer[] trails;
    private  void remove()
    {
        PlayManagement.recyclingOBJ.Add(gameObject);
    }
    public void SetTransform()
    {
        // Example: UIRootScale 1, index 0.3 and GameAdjust x 2 give a factor of 0.6 for particle
        // start size, start speed and trail widths.
        SetParticalSize(UIRootScale * index * GameAdjust.transform.localScale.x, this.transform);
        SetTrailSize(UIRootScale * index * GameAdjust.transform.localScale.x, this.transform);
    }


    public void SetSpeed(float speed)
    {
        subAnis = this.transform.GetComponentsInChildren<Animation>();
        foreach (Animation ani in subAnis)
        {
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
            // This uses the ParticleSystem on the trail's own GameObject, so a trail without one
            // throws here.
            tr.particleSystem.loop = false;
            tr.startWidth *= size; tr.endWidth *= size;
        }
    }
    public void SetRotate(float r,float size)
    {
        ParticleSystem p = transform.GetComponent<ParticleSystem>();
        // r is in degrees, so 90 * 0.017452 ≈ 1.5707 radians. size replaces startSize instead of
        // scaling it.
        p.startRotation = r * 0.017452f;
        p.startSize = size;
    }
}
