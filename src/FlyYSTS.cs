/*
 * Flies a 50×50 UI sprite to its parent's local origin at 1000 units per second. On the way it
 * spins 20 degrees a frame and eases its scale toward one, after Start has deleted its first
 * child. On arrival it takes the parent's sprite and size, resets its own transform and removes
 * its FlyYSTS component. Under a grandparent named "MuBiaoNeiRong" it also sends a1 to RankData,
 * restyles the parent and its "number(Clone)" label, and destroys its whole object.
 */
using UnityEngine;

public class FlyYSTS : MonoBehaviour {

    public int a1 = 0;

	private Transform m_transform;
	
	public int Speed = 1000;

	// Use this for initialization
	void Start () {
		m_transform = transform;

        m_transform.GetComponent<UISprite>().width = 50;
        m_transform.GetComponent<UISprite>().height = 50;
		m_transform.localScale = new Vector3(1,1,1);
		Destroy(m_transform.GetChild(0).gameObject);
		GetComponent<UISprite>().depth = 100;
	}

    // Update is called once per frame
    void Update()
    {
		move ();
    }

    private void move()
    {
        m_transform.localPosition = Vector3.MoveTowards(m_transform.localPosition, Vector3.zero, Speed * Time.deltaTime);

		// With t = Time.deltaTime, each frame closes about that fraction of the gap, roughly 1.7%
		// at 60 fps. The scale is set to exactly one on arrival anyway.
		m_transform.localScale = Vector3.Lerp(m_transform.localScale,Vector3.one,1 * Time.deltaTime);

		// The rotation is per frame and not scaled by deltaTime, so the spin speed follows the
		// frame rate.
		m_transform.Rotate(new Vector3(0,0,20));

		if (m_transform.localPosition == Vector3.zero) {
			m_transform.GetComponent<UISprite>().atlas = m_transform.parent.GetComponent<UISprite>().atlas;
			m_transform.GetComponent<UISprite>().spriteName = m_transform.parent.GetComponent<UISprite>().spriteName;
			m_transform.GetComponent<UISprite>().width = m_transform.parent.GetComponent<UISprite>().width;
			m_transform.GetComponent<UISprite>().height = m_transform.parent.GetComponent<UISprite>().height;
			
			m_transform.localScale = Vector3.one;
			m_transform.localPosition = Vector3.zero;
			m_transform.localEulerAngles = Vector3.zero;

            // 飞排行数据
            if (gameObject.transform.parent.parent.name == "MuBiaoNeiRong")
            {
				m_transform.parent.GetComponent<UISprite>().depth = 18;
				m_transform.parent.FindChild("number(Clone)").GetComponent<UILabel>().depth = 18;
                RankData.SetYuanSu(a1);
				m_transform.parent.FindChild("number(Clone)").GetComponent<UILabel>().effectStyle = UILabel.Effect.Outline;
				m_transform.parent.FindChild("number(Clone)").GetComponent<UILabel>().effectColor = new Color(0,0,0,255);
				m_transform.parent.FindChild("number(Clone)").GetComponent<UILabel>().effectDistance = new Vector2(1,1);
				m_transform.parent.FindChild("number(Clone)").GetComponent<UILabel>().color = new Color(238f / 255, 127f / 255, 127f / 255, 255f / 255);
				m_transform.parent.FindChild("number(Clone)").GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
				m_transform.parent.FindChild("number(Clone)").GetComponent<UILabel>().fontSize = 40;
				// Only a parent sprite named "shuiJing_216" is resized, to 58×50.
				if( m_transform.parent.GetComponent<UISprite>().spriteName == "shuiJing_216")
				{
				m_transform.parent.GetComponent<UISprite>().width = 58;
				m_transform.parent.GetComponent<UISprite>().height = 50;
				}
                Destroy(gameObject);
            }

            Destroy(gameObject.GetComponent<FlyYSTS>());
		}
    }
}
