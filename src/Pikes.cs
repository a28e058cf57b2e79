using UnityEngine;

public class Pikes : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D collision)
	{
		// Each time the player enters the trigger, 20 health is subtracted. There is no cooldown.
		if (collision.tag == "Player")
		{
			PlayerStats.HEALTH -= 20; 	
		}
		
	}
}
