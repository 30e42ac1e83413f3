using UnityEngine;

/// <summary>
/// Endless vertical background made of three chunks that slide in a window. The field middleChunk
/// holds the n of the middle chunk's prefab "beijing" + n.
/// </summary>
public class MainTest : MonoBehaviour
{
    GameObject scroll;
    bool isDown = false;
    float y = 0;
    GameObject[] objs = new GameObject[3];
    int s = 1;
    int middleChunk = 2;
	// Use this for initialization
	void Start ()
	{
	    scroll = this.gameObject;
	    objs[0] = GameObject.Find("obj0");
        objs[1] = GameObject.Find("obj1");
        objs[2] = GameObject.Find("obj2");
	}

	// Update is called once per frame
	void Update () {

        sliderUse();

        // The A key calls ButtonControl.PassGK(3) on the object named "35".
        if (Input.GetKey(KeyCode.A))
        {
            GameObject.Find("35").GetComponent<ButtonControl>().PassGK(3);
        }
	}

    private void sliderUse()
    {
   
        // When the top chunk is 1.5 screen heights below the screen, it is dropped and a new chunk
        // is added above. middleChunk goes no higher than 6, so the highest prefab loaded is "beijing7".
        if (Camera.main.WorldToScreenPoint(objs[0].transform.position).y <-(Screen.height /2*3) && middleChunk < 6)
        {
            
            Destroy(objs[0]);
            objs[0] = objs[1].gameObject;
            objs[0].gameObject.name = "obj0";
            objs[1] = objs[2].gameObject;
            objs[1].gameObject.name = "obj1";
            string r = "UI_prefab1/Zhujiemian/beijing" + (middleChunk+2);
            middleChunk++;
            objs[2] = Instantiate(Resources.Load(r)) as GameObject;
            objs[2].gameObject.name = "obj2";
            objs[2].transform.localScale = Vector3.one;
            objs[2].transform.parent = scroll.transform;
            objs[2].transform.localScale = Vector3.one;
            // The new chunk is placed exactly one screen height above obj1 in screen space.
            objs[2].transform.transform.position = Camera.main.ScreenToWorldPoint(new Vector2(Camera.main.WorldToScreenPoint(objs[1].transform.position).x, Camera.main.WorldToScreenPoint(objs[1].transform.position).y + Screen.height));
            GetDataInterface.ClearUnusedResource();
        }

        // This is the reverse case, for scrolling back down. middleChunk goes no lower than 2, so the lowest
        // prefab loaded is "beijing1".
        if (Camera.main.WorldToScreenPoint(objs[2].transform.position).y >Screen.height/2*3 && middleChunk>2)
        {
          
            Destroy(objs[2]);
            objs[2] = objs[1].gameObject;
            objs[2].gameObject.name = "obj2";
            objs[1] = objs[0].gameObject;
            objs[1].gameObject.name = "obj1";
            string r1 = "UI_prefab1/Zhujiemian/beijing" + (middleChunk-2);
            middleChunk--;
            objs[0] = Instantiate(Resources.Load(r1)) as GameObject;
            objs[0].gameObject.name = "obj0";
            objs[0].transform.parent = scroll.transform;
            objs[0].transform.localScale = Vector3.one;
            objs[0].transform.transform.position = Camera.main.ScreenToWorldPoint(new Vector2(Camera.main.WorldToScreenPoint(objs[1].transform.position).x, Camera.main.WorldToScreenPoint(objs[1].transform.position).y - Screen.height));
        }
        else
        {
          
        }
    }
}
