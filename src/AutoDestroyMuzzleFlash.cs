using UnityEngine;

public class AutoDestroyMuzzleFlash : MonoBehaviour {
	// Update is called once per frame
	void Update () {
	    // Calling Destroy every frame keeps re-scheduling the same 0.3 s destruction.
	    Destroy(gameObject, 0.3f);
    }
}
