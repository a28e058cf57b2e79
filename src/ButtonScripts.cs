using UnityEngine;

public class ButtonScripts : MonoBehaviour
{
    public GameObject PauseCanvas;
    public GameObject BriefingCanvas;
    public GameObject ControllsCanvas;
	// Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The exact comparison with 1 works because only 0 and 1 are ever assigned here.
            if (Time.timeScale == 1)
            {
                Time.timeScale = 0f;
                PauseCanvas.SetActive(true);
            }
            else
            {
                Time.timeScale = 1f;
                PauseCanvas.SetActive(false);
            }
        }
    }
    public void Restart()
    {
		GameMaster.ShowVideo();
        Application.LoadLevel(Application.loadedLevel);
        // HEALTH and timeScale are static and survive the scene load, so they have to be reset by hand.
        PlayerStats.HEALTH = 100;
        Time.timeScale = 1;
    }
    public void Menu()
    {
        Application.LoadLevel("Menu");
        PlayerStats.HEALTH = 100;
        Time.timeScale = 1;
    }
    public void Return()
    {
        Time.timeScale = 1;
        PauseCanvas.SetActive(false);
    }
}
