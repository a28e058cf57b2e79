/*
 * Ends a level when anything enters this trigger. It freezes game time, swaps the controls canvas
 * for the briefing canvas, and shows the elapsed level time and the reward sprite. It also raises
 * the saved Progress value that the menu reads to unlock later maps.
 */
using UnityEngine;
using UnityEngine.UI;

public class Briefing : MonoBehaviour {
    private Text time;
    public Sprite reward;
    public Image rewardcanvas;
    public GameObject ControllsCanvas;
    public GameObject BriefingCanvas;
	private void OnTriggerEnter2D(Collider2D collision)
	{
        // A timeScale of 0 halts physics and scaled time until a restart or menu button sets it
        // back to 1.
        Time.timeScale = 0;
        ControllsCanvas.SetActive(false);
        BriefingCanvas.SetActive(true);
        time = GameObject.FindWithTag("t2").GetComponent<Text>();
        // The shown time is the game time spent in this level; pauses do not count.
	    time.text = Time.timeSinceLevelLoad + " s";
        rewardcanvas.sprite = reward;
	 

	    // Progress is only raised, never lowered: clearing any gun variant of map N stores N+1
	    // unless a higher value is saved, e.g. clearing map2 with Progress 4 leaves 4.
	    if (Application.loadedLevelName == "map1-gun1" || Application.loadedLevelName == "map1-gun2" ||
	        Application.loadedLevelName == "map1-gun3" || Application.loadedLevelName == "map1-gun4")
	    {
	        if (PlayerPrefs.GetInt("Progress", 1) < 2)
	        {
	            PlayerPrefs.SetInt("Progress", 2);
	        }
	    }
        if (Application.loadedLevelName == "map2-gun1" || Application.loadedLevelName == "map2-gun2" ||
	        Application.loadedLevelName == "map2-gun3" || Application.loadedLevelName == "map2-gun4")
	    {
	        if (PlayerPrefs.GetInt("Progress", 1) < 3)
	        {
	            PlayerPrefs.SetInt("Progress", 3);
	        }
	    }
        if (Application.loadedLevelName == "map3-gun1" || Application.loadedLevelName == "map3-gun2" ||
	        Application.loadedLevelName == "map3-gun3" || Application.loadedLevelName == "map3-gun4")
	    {
	        if (PlayerPrefs.GetInt("Progress", 1) < 4)
	        {
	            PlayerPrefs.SetInt("Progress", 4);
	        }
	    }
        if (Application.loadedLevelName == "map4-gun1" || Application.loadedLevelName == "map4-gun2" ||
	        Application.loadedLevelName == "map4-gun3" || Application.loadedLevelName == "map4-gun4")
	    {
	        if (PlayerPrefs.GetInt("Progress", 1) < 5)
	        {
	            PlayerPrefs.SetInt("Progress", 5);
	        }
	    }
	}
}
