// The engine's part for this example: loads "Menu", passes on the player's actions from standard input,
// one a line, runs the frames and prints a status line after each. The engine's console (Debug.LogError,
// script exceptions) goes to standard error.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scenes.Register();
Application.LoadLevel(0);
Console.WriteLine(Status());
string line;
while (!Host.quit && (line = Console.ReadLine()) != null)
{
    string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (w[0])
        {
            case "click": Host.Click(Find(w[1]).GetComponent<Button>()); break;
            case "key": Host.Press(Enum.Parse<KeyCode>(w[1])); break;
            case "move": Find(w[1]).transform.position = new Vector3(float.Parse(w[2]), float.Parse(w[3]), Find(w[1]).transform.position.z); break;
            case "touch": Host.Touch(Find(w[1]).GetComponent<Collider2D>(), Find(w[2])); break;
            case "hit": Find(w[1]).GetComponent<EnemyStats>().DamagePlayer(int.Parse(w[2])); break;
            case "wait": Host.Run(float.Parse(w[1])); break;
            case "show": Show(); break;
            default: throw new FormatException();
        }
        // An action happens in a frame.
        if (w[0] != "wait" && w[0] != "show")
            Host.Frame(0.02f);
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is NullReferenceException)
    {
        Console.WriteLine("? commands: click NAME, key Escape, move NAME X Y, touch NAME TRIGGER, wait SECONDS, hit ENEMY N, show");
        continue;
    }
    Console.WriteLine(Status());
}

// The active object of that name; a respawned copy answers to its original's name.
static GameObject Find(string name) =>
    Host.live.FirstOrDefault(g => g.activeInHierarchy && (g.name == name || g.name == name + "(Clone)"));

static string Status() =>
    $"[{Application.loadedLevelName}] HEALTH {PlayerStats.HEALTH}, hearts {new[] { "h1", "h2", "h3", "h4", "h5" }.Count(t => GameObject.FindWithTag(t) != null)}, " +
    $"score {GameMaster.score}, deadCounts {GameMaster.deadCounts}, timeScale {Time.timeScale}";

static void Show()
{
    foreach (GameObject g in Host.live)
    {
        Vector3 right = g.transform.rotation * Vector3.right;
        string s = $"  {g.name}{(g.activeInHierarchy ? "" : " (hidden)")} at {g.transform.position}, rotation {Mathf.Atan2(right.y, right.x) * Mathf.Rad2Deg:0}";
        if (g.GetComponent<Text>() is Text text)
            s += $", text \"{text.text}\"";
        if (g.GetComponent<Image>() is Image image)
            s += $", sprite {image.sprite?.name ?? "none"}";
        if (g.GetComponent<Button>() is Button button)
            s += button.interactable ? ", interactable" : ", locked";
        if (g.GetComponent<AudioSource>() is AudioSource sound)
            s += sound.isPlaying ? ", playing" : ", silent";
        Console.WriteLine(s);
    }
}
