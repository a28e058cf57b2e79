/*
 * Runs the main menu's panels in order: Main, then Chapter for the map, then Weapon for the gun.
 * The Weapon step loads a scene named from both choices. Map buttons only store the private map
 * field, so a Weapon call before any Map call matches no branch and loads nothing. Awake shows the
 * saved Record and starts the ads service, and some weapon choices play a video ad through
 * GameMaster before loading.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements; 


public class MenuControl : MonoBehaviour
{
    public Text bestScore;
    public GameObject Main;
    public GameObject Chapter;
    public GameObject Weapon;
    private int map;
    public Button m2, m3, m4, g2, g3, g4, m5;
    // Use this for initialization

    private void Awake()
    {
        // Record is written by PlayerStats when an endless run beats it; it shows 0 until then.
        bestScore.text = PlayerPrefs.GetInt("Record", 0).ToString();
		Advertisement.Initialize("YOUR_GAME_ID", true); 


	}
    public void Exit()
    {
        Application.Quit();
    }
    //Map Buttons
    public void Play_SelectMap()
    {
        Main.SetActive(false); 
        Chapter.SetActive(true);

        // A missing Progress reads as 0 here and locks every later button. Values 2 to 4 unlock
        // the m and g buttons up to map 2, 3 or 4, and 5 or more also unlocks m5. A value of 1
        // matches no branch and keeps the buttons as they are.
        if (PlayerPrefs.GetInt("Progress") == 0 )
	    {
	        m2.interactable = false;
	        m3.interactable = false;
	        m4.interactable = false;
	        g2.interactable = false;
	        g3.interactable = false;
	        g4.interactable = false;
	        m5.interactable = false;
	    }
        if (PlayerPrefs.GetInt("Progress") == 2)
	    {
            m2.interactable = true;
	        m3.interactable = false;
	        m4.interactable = false;
	        g2.interactable = true;
	        g3.interactable = false;
	        g4.interactable = false;
	        m5.interactable = false;

        }
        if (PlayerPrefs.GetInt("Progress") == 3)
        {
            m2.interactable = true;
            m3.interactable = true;
            m4.interactable = false;
            g2.interactable = true;
            g3.interactable = true;
            g4.interactable = false;
            m5.interactable = false;

        }
        if (PlayerPrefs.GetInt("Progress") == 4)
        {
            m2.interactable = true;
            m3.interactable = true;
            m4.interactable = true;
            g2.interactable = true;
            g3.interactable = true;
            g4.interactable = true;
            m5.interactable = false;

        }
        if (PlayerPrefs.GetInt("Progress") >= 5)
        {
            m2.interactable = true;
            m3.interactable = true;
            m4.interactable = true;
            g2.interactable = true;
            g3.interactable = true;
            g4.interactable = true;
            m5.interactable = true;

        }

    }

    /// <summary>
    /// The Map methods differ only in the stored number; the scene itself is chosen later in a
    /// Weapon method.
    /// </summary>
    public void Map1()
    {
        map = 1; 
        Chapter.SetActive(false);
        Weapon.SetActive(true);
    }

    public void Map2()
    {
        map = 2; 
        Chapter.SetActive(false);
        Weapon.SetActive(true);
    }
    public void Map3()
    {
        map = 3; 
        Chapter.SetActive(false);
        Weapon.SetActive(true);
    }
    public void Map4()
    {
        map = 4;
        Chapter.SetActive(false);
        Weapon.SetActive(true);
    }

    public void Map5()
    {
        map = 5;
        Chapter.SetActive(false);
        Weapon.SetActive(true);

        // The endless map clears the shared score before a run; PlayerStats compares that score
        // with Record when the player dies.
        GameMaster.score = 0; 
    }
    // Weapon Buttons

    public void Weapon1()
    {
        // In the four weapon methods, the variant whose gun number equals the map number
        // (map1-gun1, map2-gun2, ...) plays the ad one time in three. Some other variants always
        // play it and the rest never do.
        if (map == 1)
        {
	        // Random.Range with int bounds excludes the maximum, so rand is 1, 2 or 3 and the ad
	        // plays one time in three.
	        int rand = Random.Range(1, 4);
	        if (rand == 3) // 1/3
		        GameMaster.ShowVideo();
	        
	        Application.LoadLevel("map1-gun1");
        }
        if (map == 2)
        {
	        GameMaster.ShowVideo();
	        Application.LoadLevel("map2-gun1");
        }
        if (map == 3)
        {
	        GameMaster.ShowVideo();
	        Application.LoadLevel("map3-gun1");
        }
        if (map == 4)
        {
            Application.LoadLevel("map4-gun1");
        }
        if (map == 5)
        {
            // Map 5 loads the endless scenes, whose end-of-run score handling is in PlayerStats.
            Application.LoadLevel("endless-gun1");
        }
    }
    public void Weapon2()
    {
        if (map == 1)
        {
            Application.LoadLevel("map1-gun2");
        }
        if (map == 2)
        {
	        int rand = Random.Range(1, 4);
	        if (rand == 3) // 1/3
		        GameMaster.ShowVideo();
	        
            Application.LoadLevel("map2-gun2");
        }
        if (map == 3)
        {
            Application.LoadLevel("map3-gun2");
        }
        if (map == 4)
        {
	        GameMaster.ShowVideo();
	        Application.LoadLevel("map4-gun2");
        }
        if (map == 5)
        {
            Application.LoadLevel("endless-gun2");
        }
    }
    public void Weapon3()
    {
        if (map == 1)
        {
            Application.LoadLevel("map1-gun3");
        }
        if (map == 2)
        {
            Application.LoadLevel("map2-gun3");
        }
        if (map == 3)
        {
	        int rand = Random.Range(1, 4);
	        if (rand == 3) // 1/3
		        GameMaster.ShowVideo();
	        
            Application.LoadLevel("map3-gun3");
        }
        if (map == 4)
        {
            Application.LoadLevel("map4-gun3");
        }
        if (map == 5)
        {
            Application.LoadLevel("endless-gun3");
        }
    }
    public void Weapon4()
    {
        if (map == 1)
        {
	        GameMaster.ShowVideo();
	        Application.LoadLevel("map1-gun4");
        }
        if (map == 2)
        {
            Application.LoadLevel("map2-gun4");
        }
        if (map == 3)
        {
            Application.LoadLevel("map3-gun4");
        }
        if (map == 4)
        {
	        int rand = Random.Range(1, 4);
	        if (rand == 3) // 1/3
		        GameMaster.ShowVideo();
	        
            Application.LoadLevel("map4-gun4");
        }
        if (map == 5)
        {
	        GameMaster.ShowVideo();
	        Application.LoadLevel("endless-gun4");
        }
    }
}
