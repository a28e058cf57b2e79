/*
 * Wires the on-screen buttons, each found by tag in Awake, to click handlers; the menu button
 * leaves for the Menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets._2D;

public class ButtonControl : MonoBehaviour {
    private PlatformerCharacter2D player;

	// Use this for initialization
    private Button LEFT, RIGHT, JUMP, AREA1, AREA2, MENU;
	void Awake () {
	    // FindWithTag gives null when no active object carries the tag, which would make
	    // GetComponent throw.
	    LEFT = GameObject.FindWithTag("LEFT").GetComponent<Button>();
	    RIGHT = GameObject.FindWithTag("RIGHT").GetComponent<Button>();
	    JUMP = GameObject.FindWithTag("JUMP").GetComponent<Button>();
	    AREA1 = GameObject.FindWithTag("sArea").GetComponent<Button>();
        AREA2 = GameObject.FindWithTag("sArea2").GetComponent<Button>();
        MENU = GameObject.FindWithTag("MENU").GetComponent<Button>();


        LEFT.onClick.AddListener(DisableShooting);
	    RIGHT.onClick.AddListener(DisableShooting);
	    JUMP.onClick.AddListener(DisableShooting);
        AREA1.onClick.AddListener(RestoreShooting);
	    AREA2.onClick.AddListener(RestoreShooting);
        MENU.onClick.AddListener(GoToMenu);


	    player = GetComponent<PlatformerCharacter2D>();
	}

	void DisableShooting()
	{
	}
	void RestoreShooting()
	{
	}

    void GoToMenu()
    {
        Application.LoadLevel("Menu");
        PlayerStats.HEALTH = 100;
        // timeScale can be 0 when this runs, set by the briefing or pause screen, so normal speed
        // is restored for the menu.
        Time.timeScale = 1;
    }

}
