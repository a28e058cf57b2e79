using UnityEngine;

public class CamFix : MonoBehaviour 
{
    private static Vector3 spawnPoint = new Vector3(-0.19f , 1.9421f, -23.8f);      //koordinate spawna prvog tenka
    public Transform nextCamera;
    public Transform rota; //postavljena nulta rotacija
    public GameObject touchScreen;
    public PlayerStats player;
	private void Awake()
	{
	    touchScreen.SetActive(false); 
		GameMaster.spawnDelay = 0;
	}
	void Update () 
	{

        // The first camera is handed over once it reaches x = -5.
        if (transform.position.x >= -5) //kod -5 se uhvati tenk
	    {
	        Destroy(gameObject); //unistava se trenutna (prva) kamera
	        touchScreen.SetActive(true); 
            Instantiate(nextCamera, spawnPoint, rota.rotation);
	        // Killing the player here restarts it at the spawn point. The death counter is
	        // decremented because this death is not a real one, and the respawn delay goes back to
	        // 2 after being 0 for this handoff.
	        GameMaster.KillPlayer(player); 
	        GameMaster.deadCounts--;
	        GameMaster.spawnDelay = 2;  
	    }		
	}
}
