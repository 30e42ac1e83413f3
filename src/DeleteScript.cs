using UnityEngine;

/// <summary>
/// Runs in the editor as well, where it adds nothing: copies made there would be saved into the
/// scene. The static counter stops repeated runs only until the domain reloads.
/// </summary>
[ExecuteInEditMode]
public class DeleteScript : MonoBehaviour {
    private static int de = 1;

    public GameObject obj5;
    public GameObject obj6;
    public GameObject obj7;


    void Start()
    {
       

        if (de == 1 && Application.isPlaying)
        {
            // Buttons are expected to be named "1" to "99"; when a name is missing, Find returns
            // null and the try/catch moves on.
            for (int i = 1; i < 100; i++)
            {
                try
                {
                    GameObject levelButton = GameObject.Find(i.ToString()).gameObject;
                    if (levelButton != null)
                    {
                        GameObject jihuo = Instantiate(obj6) as GameObject;
                        GameObject tx5_6 = Instantiate(obj7) as GameObject;


                        // Both copies go under the button's "jihuo" child, start inactive, and are
                        // turned on later by other code.
                        jihuo.transform.parent = GameObject.Find(i.ToString()).transform.FindChild("jihuo");
                        tx5_6.transform.parent = GameObject.Find(i.ToString()).transform.FindChild("jihuo");

                        jihuo.transform.localScale = Vector3.one;
                        tx5_6.transform.localScale = Vector3.one;

                        jihuo.transform.localPosition = Vector3.zero;
                        tx5_6.transform.localPosition = Vector3.zero;

                        jihuo.SetActive(false);
                        tx5_6.SetActive(false);

                    }
                }
                catch
                {

                }
            }
            de++;
        }
    }
}
