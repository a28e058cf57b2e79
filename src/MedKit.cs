using UnityEngine;

public class MedKit : MonoBehaviour {
	public int lifeAdded = 50;
	
	void OnTriggerEnter2D(Collider2D col)
	{
        // Only the player picks it up; at full health the kit is not used up and stays in place.
        if (col.tag == "Player" && PlayerStats.HEALTH < 100)               //spasava da kad nije potreban bonus da se kupi
        {
            PlayerStats.HEALTH += lifeAdded;
            // Health is clamped at 100, for example 80 + 50 becomes 100.
            if (PlayerStats.HEALTH > 100)
            {
                PlayerStats.HEALTH = 100;
            }
            Destroy(gameObject);
        }
		

	}
}
