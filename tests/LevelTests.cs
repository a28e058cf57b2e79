/*
 * Tests the in-level behaviour of a scene started with Play(map, gun): pausing with Escape and the
 * pause buttons, the briefing trigger that ends a chapter, the intro camera handover, camera and
 * background movement, and the music trigger. Each test starts a level and drives it through key
 * presses, clicks, touches and moves. It then asserts on Time.timeScale, canvas activity, the
 * static counters on GameMaster and PlayerStats, and PlayerPrefs. The static ClickLoads helper is
 * shared by two tests and expects a screen holding the named button to be showing when it is
 * called.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Game
{
    [Fact]
    public void EscapePausesAndResumesAndReturnResumes()
    {
        Play(1, 1);
        Press(KeyCode.Escape);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Find("PauseCanvas").activeSelf);
        Press(KeyCode.Escape);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Find("PauseCanvas").activeSelf);
        // The third Escape pauses again so the Return button can be clicked, and Return must
        // restore timeScale 1 just as a second Escape does.
        Press(KeyCode.Escape);
        Click("Return");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Find("PauseCanvas").activeSelf);
    }

    // Pressed while paused, the button loads the level running, with HEALTH back to 100.
    static void ClickLoads(string button, string level)
    {
        // Health is lowered first so that the check for 100 proves the load restored it rather
        // than leaving it unchanged.
        PlayerStats.HEALTH = 40;
        Click(button);
        Assert.Equal(level, Application.loadedLevelName);
        Assert.Equal(100, PlayerStats.HEALTH);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RestartAndMenuLoadWithFullHealth()
    {
        Play(1, 1);
        Press(KeyCode.Escape);
        // The ad count is read after pausing, so only the Restart load can add to it, and exactly
        // one more is expected.
        int ads = Advertisement.shown;
        ClickLoads("Restart", "map1-gun1");
        Assert.Equal(ads + 1, Advertisement.shown);
        // Touching the briefing trigger of the reloaded level pauses it again, so ClickLoads
        // starts from a paused state here too.
        Touch("Briefing");
        ClickLoads("Menu", "Menu");
    }

    // ButtonControl throws at the first tag it does not find.
    [Fact]
    public void TouchControlsFindTheirButtonsAndMenuGoesToTheMenu()
    {
        Play(1, 1);
        // Moving the intro camera to x -5 triggers the handover that activates the touch controls,
        // and the log check catches any ButtonControl failure during it.
        MoveTo(Find("IntroCamera"), -5, 2);
        Assert.NotNull(Player);
        Assert.DoesNotContain("ButtonControl", log.ToString());
        Press(KeyCode.Escape);
        ClickLoads("MENU", "Menu");
    }

    // Finishing chapter N raises Progress to N + 1, never lowers it.
    [Theory]
    [InlineData(1, null, 2)]
    [InlineData(2, 2, 3)]
    [InlineData(3, 3, 4)]
    [InlineData(4, 4, 5)]
    [InlineData(2, 5, 5)]
    public void BriefingPausesShowsTimeAndRewardAndRaisesProgress(int map, int? progress, int after)
    {
        // The null row leaves Progress unset, so finishing chapter 1 must still store 2. The row
        // with map 2 and Progress 5 shows that a higher stored value is kept.
        if (progress != null)
            PlayerPrefs.SetInt("Progress", progress.Value);
        Play(map, 1);
        // The expected text is captured before the touch, because the briefing sets timeScale to 0
        // and the shown time must match this value.
        string shown = Time.timeSinceLevelLoad + " s";
        Touch("Briefing");
        Assert.Equal(0, Time.timeScale);
        Assert.False(Find("ControlsCanvas").activeSelf);
        Assert.True(Find("BriefingCanvas").activeSelf);
        Assert.Equal(shown, Find("Time").GetComponent<Text>().text);
        Assert.Equal("reward", Find("Reward").GetComponent<Image>().sprite.name);
        Assert.Equal(after, PlayerPrefs.GetInt("Progress"));
    }

    [Fact]
    public void IntroCameraHandsOverAtMinusFive()
    {
        Play(1, 1);
        GameObject first = Player;
        Assert.False(Find("TouchScreen").activeSelf);
        // spawnDelay is 0 before the handover and 2 after it, so the intro spawn is immediate
        // while later respawns wait.
        Assert.Equal(0, GameMaster.spawnDelay);
        // At -5.1 the intro camera stays, and at -5 it is removed, so -5 itself is the first
        // position that triggers the handover.
        MoveTo(Find("IntroCamera"), -5.1f, 2);
        Assert.True(Find("IntroCamera"));
        MoveTo(Find("IntroCamera"), -5, 2);
        Assert.Null(Find("IntroCamera"));
        Assert.True(Find("TouchScreen").activeSelf);
        Vector3 camera = Find("Camera(Clone)").transform.position;
        Assert.Equal((-0.19f, 1.9421f, -23.8f), (camera.x, camera.y, camera.z));
        // The handover replaces the player with a new one at the SpawnPoint without counting a
        // death.
        Assert.NotSame(first, Player);
        Assert.Equal(Find("SpawnPoint").transform.position, Player.transform.position);
        Assert.Equal(0, GameMaster.deadCounts);
        Assert.Equal(2, GameMaster.spawnDelay);
    }

    [Fact]
    public void CameraFixSwapsTheCameraOnce()
    {
        Play(1, 1);
        // The touch removes both the bad camera and the trigger itself, so a second contact cannot
        // swap again, and the new camera appears at CameraSpawn.
        Touch("CameraFix");
        Assert.Null(Find("BadCamera"));
        Assert.Null(Find("CameraFix"));
        Assert.Equal(Find("CameraSpawn").transform.position, Find("Camera(Clone)").transform.position);
    }

    // A shift of the camera's x movement times -z, smoothed by smoothing * deltaTime.
    [Fact]
    public void BackgroundsFollowTheCameraByDepth()
    {
        Play(1, 1);
        Find("MainCamera").transform.position = new Vector3(1, 2, -10);
        Host.Frame(0.1f);
        Assert.Equal(0.5f, Find("Background1").transform.position.x, 4);
        Assert.Equal(0.2f, Find("Background2").transform.position.x, 4);
        // The second frame leaves Background1 at 0.5, so the shift comes from the camera's
        // movement since the previous frame, and a still camera moves nothing.
        Host.Frame(0.1f);
        Assert.Equal(0.5f, Find("Background1").transform.position.x, 4);
    }

    [Fact]
    public void MusicStartsOnContactAndTheTriggerGoes()
    {
        Play(1, 1);
        // The trigger object is destroyed on contact, so the music is started by the first touch
        // only.
        Touch("PlayMusic");
        Assert.True(Find("music").GetComponent<AudioSource>().isPlaying);
        Assert.Null(Find("PlayMusic"));
    }
}
