using UnityEngine;

public class MoveBulletTrial : MonoBehaviour {
	public int moveSpeed = 230;
	// Update is called once per frame
	void Update () {
		// The trail moves along its own local right axis, 230 units per second.
		transform.Translate(Vector3.right * Time.deltaTime * moveSpeed);
        // Destroy is called every frame, but the trail still disappears about 1 s after it spawns.
        Destroy(gameObject, 1f);    //efekat ostajanja zrcna
    }
}
