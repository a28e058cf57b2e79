using UnityEngine;

public class hPikes : MonoBehaviour {
	private void OnTriggerEnter2D(Collider2D collision)
	{
	    // The player's contact kills instantly, unlike Pikes, which subtracts 20.
	    if (collision.tag == "Player")
	    {
	        PlayerStats.HEALTH = 0;
	    }
	}
}
