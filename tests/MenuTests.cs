using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void FirstLaunchStoresProgressAndDefaultsAndASecondKeepsProgress()
    {
        var menu = Launch();
        Assert.Equal(new[] { 0, 0 }.Concat(Enumerable.Repeat(-1, 198)), PlayerPrefsX.GetIntArray("LevelData"));
        Assert.Equal(Enumerable.Repeat(-1, 200), PlayerPrefsX.GetIntArray("LevelInsaneData"));
        foreach (string key in new[] { "LevelPlayersBestTimeData", "LevelInsanePlayersBestTimeData" })
            Assert.Equal(new float[200], PlayerPrefsX.GetFloatArray(key));
        foreach (string key in new[] { "LevelPlusData", "LevelInsanePlusData" })
            Assert.Equal(new bool[200], PlayerPrefsX.GetBoolArray(key));
        Assert.Contains("sound on | everyplay off | controls SWIPES | quality LOW", menu.ToString());

        PlayerPrefsX.SetIntArray("LevelData", new[] { 3 });
        Relaunch();
        Assert.Equal(new[] { 3 }, PlayerPrefsX.GetIntArray("LevelData"));
    }

    [Fact]
    public void WelcomeShowsOnFirstLaunchOnlyAndWideDisplaysAreLowered()
    {
        Screen.currentResolution.width = 1920;
        Assert.Contains("welcome up", Launch().ToString());
        Assert.Equal((1280, 720, true), (Screen.width, Screen.height, Screen.fullScreen));
        Assert.Contains("Resolution lowered", Printed());

        Screen.currentResolution.width = 1280;
        Assert.Contains("welcome down", Relaunch().ToString());
        Assert.DoesNotContain("Resolution lowered", Printed());
    }

    [Fact]
    public void SettingsAreAppliedAndKeptForTheNextLaunch()
    {
        var menu = Launch();
        Program.Command("sound off");
        Program.Command("everyplay on");
        Assert.Equal((0f, 0, 1), (AudioListener.volume, PlayerPrefs.GetInt("SoundVolume"), PlayerPrefs.GetInt("IsEveryplayEnabled")));

        Program.Command("controls TILT");
        Assert.Equal(1, PlayerPrefs.GetInt("IsSwipesEnabled"));
        Program.Command("controls BUTTONS");
        Assert.Equal(0, PlayerPrefs.GetInt("IsSwipesEnabled"));

        Program.Command("quality HIGH");
        Program.Command("quality ULTRA");
        Assert.Equal((1, true), (PlayerPrefs.GetInt("IsHighQuality"), menu.settings.cameraFilter.enabled));
        Program.Command("startquality LOW");
        Assert.Equal((0, false), (PlayerPrefs.GetInt("IsHighQuality"), menu.settings.cameraFilter.enabled));

        Assert.Contains("volume 0 | sound off | everyplay on | controls BUTTONS | quality LOW", Relaunch().ToString());
    }

    [Fact]
    public void CameraMovesToTheLevelsAndBack()
    {
        var menu = Launch();
        Program.Command("levels");
        Assert.Equal(menu.gui.levelsTransform.position, menu.gui.cameraTween.transform.position);
        Program.Command("start");
        Assert.Equal(menu.gui.startTransform.position, menu.gui.cameraTween.transform.position);
    }

    [Theory]
    [InlineData("LevelData=5,4", 0)]
    [InlineData("LevelData=5,7,-1\nLevelInsaneData=50", 2)]
    [InlineData("LevelData=200\nLevelInsaneData=16", 4)]
    public void MenuLoadReportsEachReachedAchievementToBothServices(string savedGame, int reached)
    {
        File.WriteAllText(PlayerPrefs.path, savedGame);
        Launch();
        string printed = Printed();
        Assert.Equal(reached, Regex.Matches(printed, "Game Center: achievement").Count);
        Assert.Equal(reached, Regex.Matches(printed, "Google Play: achievement").Count);
    }
}
