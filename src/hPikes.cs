using UnityEngine;

public class hPikes : MonoBehaviour {
	private void OnTriggerEnter2D(Collider2D collision)
	{
	    // Contact kills instantly, unlike Pikes, which subtracts 20.
	    PlayerStats.HEALTH = 0;
	}
}
