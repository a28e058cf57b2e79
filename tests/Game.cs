using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share statics (HEALTH, GameMaster's, Time, PlayerPrefs): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the example does: the example's scenes, from "Menu", with the
// engine's console kept in log and PlayerPrefs in a file of the test's own.
public abstract class Game
{
    protected readonly StringWriter log = new StringWriter();

    protected Game()
    {
        Console.SetError(log);
        Host.Reset();
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
        PlayerStats.HEALTH = 100;
        GameMaster.spawnDelay = 2;
        GameMaster.deadCounts = GameMaster.score = 0;
        Scenes.Register();
        Application.LoadLevel(0);
    }

    // The named object, an active one first.
    protected static GameObject Find(string name) =>
        Host.live.OrderByDescending(g => g.activeInHierarchy).FirstOrDefault(g => g.name == name);

    protected static GameObject Player => GameObject.FindWithTag("Player");

    protected static void Click(string button)
    {
        Host.Click(Find(button).GetComponent<Button>());
        Host.Frame(0.02f);
    }

    protected static void Press(KeyCode key)
    {
        Host.Press(key);
        Host.Frame(0.02f);
    }

    protected static void Play(int map, int gun)
    {
        Click("Play");
        Click("Map" + map);
        Click("Weapon" + gun);
    }

    protected static void MoveTo(GameObject g, float x, float y)
    {
        g.transform.position = new Vector3(x, y, g.transform.position.z);
        Host.Frame(0.02f);
    }

    // The player enters the trigger, or the named object does.
    protected static void Touch(string trigger, string by = null)
    {
        Host.Touch((by == null ? Player : Find(by)).GetComponent<Collider2D>(), Find(trigger));
        Host.Frame(0.02f);
    }

    protected static string Hearts() =>
        string.Join(" ", new[] { "h1", "h2", "h3", "h4", "h5" }.Where(h => GameObject.FindWithTag(h) != null));

    // The z angle of a rotation, in degrees.
    protected static float Angle(Transform t)
    {
        Vector3 right = t.rotation * Vector3.right;
        return Mathf.Atan2(right.y, right.x) * Mathf.Rad2Deg;
    }
}
