/*
 * Tests the Menu scene: the best-score text read from the Record pref, ad initialization, the Exit
 * button, the chapter screen whose map and weapon buttons unlock by Progress, and the level each
 * map and weapon pair loads. These tests start in the Menu scene without calling Play, and they
 * set PlayerPrefs before clicking so the menu reads them. Play opens the chapter panel, a map
 * button opens the weapon panel, and only the weapon button loads a level.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void MenuShowsTheRecordInitializesAdsAndExits()
    {
        Assert.Equal("0", Find("bestScore").GetComponent<Text>().text);
        Assert.True(Advertisement.isInitialized);
        PlayerPrefs.SetInt("Record", 7);
        // The menu is reloaded because the record text is read when the scene loads, so setting
        // the pref alone does not change it.
        Application.LoadLevel("Menu");
        Assert.Equal("7", Find("bestScore").GetComponent<Text>().text);
        Click("Exit");
        Assert.True(Host.quit);
    }

    // A missing Progress reads 0.
    [Theory]
    [InlineData(null, "")]
    [InlineData(1, "Map2 Map3 Map4 Map5 Weapon2 Weapon3 Weapon4")]
    [InlineData(2, "Map2 Weapon2")]
    [InlineData(3, "Map2 Map3 Weapon2 Weapon3")]
    [InlineData(4, "Map2 Map3 Map4 Weapon2 Weapon3 Weapon4")]
    [InlineData(5, "Map2 Map3 Map4 Map5 Weapon2 Weapon3 Weapon4")]
    public void PlayOpensTheChaptersOfTheProgress(int? progress, string open)
    {
        // Progress 1 opens all seven buttons just as 5 does, while 2 to 4 open the maps and
        // weapons up to that number, and 0 opens none.
        if (progress != null)
            PlayerPrefs.SetInt("Progress", progress.Value);
        Click("Play");
        Assert.False(Find("Main").activeSelf);
        Assert.True(Find("Chapter").activeSelf);
        foreach (string b in new[] { "Map2", "Map3", "Map4", "Map5", "Weapon2", "Weapon3", "Weapon4" })
            Assert.Equal(open.Contains(b), Find(b).GetComponent<Button>().interactable);
    }

    // ads is null where one in three loads shows one.
    [Theory]
    [InlineData(1, 1, "map1-gun1", null)]
    [InlineData(1, 2, "map1-gun2", 0)]
    [InlineData(1, 3, "map1-gun3", 0)]
    [InlineData(1, 4, "map1-gun4", 1)]
    [InlineData(2, 1, "map2-gun1", 1)]
    [InlineData(2, 2, "map2-gun2", null)]
    [InlineData(2, 3, "map2-gun3", 0)]
    [InlineData(2, 4, "map2-gun4", 0)]
    [InlineData(3, 1, "map3-gun1", 1)]
    [InlineData(3, 2, "map3-gun2", 0)]
    [InlineData(3, 3, "map3-gun3", null)]
    [InlineData(3, 4, "map3-gun4", 0)]
    [InlineData(4, 1, "map4-gun1", 0)]
    [InlineData(4, 2, "map4-gun2", 1)]
    [InlineData(4, 3, "map4-gun3", 0)]
    [InlineData(4, 4, "map4-gun4", null)]
    [InlineData(5, 1, "endless-gun1", 0)]
    [InlineData(5, 2, "endless-gun2", 0)]
    [InlineData(5, 3, "endless-gun3", 0)]
    [InlineData(5, 4, "endless-gun4", 1)]
    public void MapAndWeaponLoadTheirLevel(int map, int gun, string level, int? ads)
    {
        PlayerPrefs.SetInt("Progress", 5);
        // Maps 1 to 4 keep a score of 3, and map 5 resets it to 0. The reset happens on the map
        // click, before any level loads.
        GameMaster.score = 3;
        Click("Play");
        Click("Map" + map);
        Assert.False(Find("Chapter").activeSelf);
        Assert.True(Find("Weapon").activeSelf);
        Assert.Equal(map == 5 ? 0 : 3, GameMaster.score);
        Click("Weapon" + gun);
        Assert.Equal(level, Application.loadedLevelName);
        // Rows with 0 or 1 fix whether that pair shows an ad, so the exact count is checked only
        // for them.
        if (ads != null)
            Assert.Equal(ads, Advertisement.shown);
    }

    [Fact]
    public void WeaponLoadsNothingWhileNoMapIsChosen()
    {
        // Calling Weapon1 and Weapon4 directly skips the map click, so no map is chosen and the
        // scene stays Menu.
        MenuControl menu = Find("MenuControl").GetComponent<MenuControl>();
        menu.Weapon1();
        menu.Weapon4();
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void ShowVideoShowsAnAdOnceAdsAreInitialized()
    {
        // After Host.Reset, ads are not initialized and ShowVideo shows nothing. Registering the
        // scenes and loading the menu initializes them, as the first test checks.
        Host.Reset();
        GameMaster.ShowVideo();
        Assert.Equal(0, Advertisement.shown);
        Scenes.Register();
        Application.LoadLevel("Menu");
        GameMaster.ShowVideo();
        Assert.Equal(1, Advertisement.shown);
    }
}
