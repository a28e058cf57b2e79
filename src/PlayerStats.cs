/*
 * Keeps the player's health in the static HEALTH, which other scripts change directly or through
 * DamagePlayer. Each frame, falling below minPlayerPosition deals fatal damage, and health of zero
 * or less ends the run. The objects tagged h1 to h5 show the current health band. In endless
 * scenes a death shows the score canvas and saves any new Record; elsewhere GameMaster.KillPlayer
 * handles it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets._2D;

public class PlayerStats : MonoBehaviour{

    public static int HEALTH = 100;              //static da se koristi u drugim skriptama
    public int minPlayerPosition = -20;        //minimalna Y os do koje player dolazi, dok padne

    [System.Serializable]
    public class PlayerStati
    {
        public int health = 100;
    }
    public PlayerStati playerStati = new PlayerStati();

    private GameObject h1, h2, h3, h4, h5;
    public GameObject endlessCanvas;
    public Text scoreText; 
    void Awake()
    {
        // The tagged objects must be active when Awake runs; once stored, they can be hidden and
        // shown again by reference.
        h1 = GameObject.FindWithTag("h1"); 
        h2 = GameObject.FindWithTag("h2"); 
        h3 = GameObject.FindWithTag("h3"); 
        h4 = GameObject.FindWithTag("h4"); 
        h5 = GameObject.FindWithTag("h5"); 
    }
    void Update()
    {
        //pad ispod minimalne pozicije
        if (transform.position.y <= minPlayerPosition)
        {
            DamagePlayer(1000);         //fatalni damage
        }
        if (HEALTH <= 0)
        {
	        if (Application.loadedLevelName == "endless-gun1" || Application.loadedLevelName == "endless-gun2" || Application.loadedLevelName == "endless-gun3" || Application.loadedLevelName == "endless-gun4")
	        {
                endlessCanvas.SetActive(true);
		        scoreText.text = GameMaster.score.ToString();
		        int record = PlayerPrefs.GetInt("Record", 0);
		        if (GameMaster.score > record)
		        {
		            PlayerPrefs.SetInt("Record", GameMaster.score);
		        }

		        // Destroying the player stops this Update, so the score canvas and Record update
		        // happen once.
		        Destroy(gameObject); 
	        }
	        else
	        {
		        GameMaster.KillPlayer(this); 
	        }
        }
        // The clamp runs after the death check and before the display, so a value above 100 (e.g.
        // 80+50) shows as full.
        if (HEALTH > 100)
        {
            HEALTH = 100;
        }
        if (HEALTH >= 90)
        {
            h1.gameObject.SetActive(true); 
            h2.gameObject.SetActive(true); 
            h3.gameObject.SetActive(true); 
            h4.gameObject.SetActive(true); 
            h5.gameObject.SetActive(true); 
        }
		// Each lower band hides one more object starting from h1, e.g. 55 leaves only h4 and h5,
		// and below 20 none show.
		if (HEALTH >= 80 && HEALTH < 90)
		{
		    h1.gameObject.SetActive(false);
		    h2.gameObject.SetActive(true);
		    h3.gameObject.SetActive(true);
		    h4.gameObject.SetActive(true);
		    h5.gameObject.SetActive(true); 
		}
		if (HEALTH >= 60 && HEALTH < 80)
		{
		    h1.gameObject.SetActive(false);
		    h2.gameObject.SetActive(false);
		    h3.gameObject.SetActive(true);
		    h4.gameObject.SetActive(true);
		    h5.gameObject.SetActive(true); 
		}
		if (HEALTH >= 40 && HEALTH < 60)
		{
		    h1.gameObject.SetActive(false);
		    h2.gameObject.SetActive(false);
		    h3.gameObject.SetActive(false);
		    h4.gameObject.SetActive(true);
		    h5.gameObject.SetActive(true); 
		}
		if (HEALTH >= 20 && HEALTH < 40)
		{
		    h1.gameObject.SetActive(false);
		    h2.gameObject.SetActive(false);
		    h3.gameObject.SetActive(false);
		    h4.gameObject.SetActive(false);
		    h5.gameObject.SetActive(true); 
		}
		if (HEALTH < 20)
		{
		    h1.gameObject.SetActive(false);
		    h2.gameObject.SetActive(false);
		    h3.gameObject.SetActive(false);
		    h4.gameObject.SetActive(false);
		    h5.gameObject.SetActive(false); 
		}
	}

    /// <summary>
    /// Static, so callers such as EnemyWeapon can apply damage without a reference; the value is
    /// not clamped, and a negative damage adds health.
    /// </summary>
    public static void DamagePlayer(int damage)
    {
        HEALTH -= damage;
    }

}
