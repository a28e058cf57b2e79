using UnityEngine;

public class Pikes : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D collision)
	{
		// Each time something enters the trigger, 20 health is subtracted. There is no cooldown.
		PlayerStats.HEALTH -= 20; 	
		
	}
}
