using UnityEngine;

public class SetUIRootSC : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Normalizes the root scale so that an x scale of 0.003225806 yields 1; half that yields
        // 0.5. Must run before effects scale.
        RemoveEffects.UIRootScale = gameObject.transform.localScale.x / 0.003225806f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
