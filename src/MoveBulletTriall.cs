using UnityEngine;

public class MoveBulletTriall : MonoBehaviour {
 
    public int moveSpeed = 230;
	// Update is called once per frame
	void Update () {
		// The -1 sends this trail along local left, the mirror of MoveBulletTrial.
		transform.Translate(Vector3.right * Time.deltaTime * moveSpeed * -1);
        Destroy(gameObject, 0.8f);    //efekat ostajanja zrcna
    }
}
