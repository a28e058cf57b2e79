/*
 * On trigger contact, swaps the bad camera for a new one at the spawn point, then removes itself.
 */
using UnityEngine;

public class CameraFix : MonoBehaviour {
    public Transform badcamera;
    public Transform goodcamera;
    public Transform spawnPoint; 
   
	void OnTriggerEnter2D(Collider2D collision)
	{
        Destroy(badcamera.gameObject);
        Instantiate(goodcamera, spawnPoint.position, spawnPoint.rotation);
        Destroy(gameObject); 
    }
}
