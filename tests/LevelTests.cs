using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    [Theory]
    [InlineData("IsHighQuality=1", true)]
    [InlineData("", false)]
    public void TvFiltersFollowTheQuality(string prefs, bool on)
    {
        File.WriteAllText(PlayerPrefs.path, prefs);
        var camera = Play(5).manager.cameraHelper;
        Assert.Equal((on, on), (camera.tvFilter1.enabled, camera.tvFilter2.enabled));
    }

    [Theory]
    [InlineData(4, 1, 0)]
    [InlineData(4, 0, 1)]
    [InlineData(3, 1, 2)]
    [InlineData(1, 0, 3)]
    public void FilterSetIsChosenHalfASecondAfterStart(int number, int highQuality, int set)
    {
        File.WriteAllText(PlayerPrefs.path, "IsHighQuality=" + highQuality);
        var camera = Play(number).manager.cameraHelper;
        var sets = new[] { camera.cameraFilters, camera.cameraLQFilters, camera.tutorialCameraFilters, camera.tutorialCameraLQFilters };
        Program.Command("wait 0.5");
        Assert.Same(sets[set], camera.cameraFilters);
    }

    [Fact]
    public void PickingAPillCountsItFeedsEnergyColoursTilesAndSwitchesFilters()
    {
        var level = Play(5);
        var manager = level.manager;
        Program.Command("wait 0.5");
        Engine.Send(level.pills[0], "OnTriggerEnter2D", new GameObject("Rock").AddComponent<Collider2D>());
        Assert.Equal(0, manager.goldAmount);

        Program.Command("pickup");
        Assert.Equal((1, "1", 1f), (manager.goldAmount, manager.pillsLabel.text, manager.gravityController.energy));
        Assert.Equal(new[] { 90f, 90f }, manager.tcList.Select(tile => tile.hsv._HueShift));
        Assert.Equal((1, 1), (manager.pillEffectAlpha.timesPlayed, manager.pillEffectScale.timesPlayed));
        var first = Assert.Single(level.filters, filter => filter.enabled);
        Program.Command("wait 1");
        Assert.Equal(new[] { 0f, 10f }, manager.tcList.Select(tile => tile.hsv._HueShift));

        Engine.Send(level.pills[0], "OnTriggerEnter2D", level.player);
        Assert.Equal(1, manager.goldAmount);

        Program.Command("pickup");
        Assert.False(first.enabled);
        Assert.DoesNotContain(first, manager.cameraHelper.cameraFilters);
        Assert.Single(level.filters, filter => filter.enabled);
        Program.Command("pickup");
        Assert.DoesNotContain(level.filters, filter => filter.enabled);
        Assert.Equal(3, manager.pillEffectAlpha.timesPlayed);
    }

    [Fact]
    public void TilesMidBurstOrInactiveKeepTheirHue()
    {
        var tiles = Play(5).manager.tcList;
        tiles[1].gameObject.SetActive(false);
        Program.Command("pickup");
        Program.Command("pickup");
        Assert.Equal(new[] { 90f, 10f }, tiles.Select(tile => tile.hsv._HueShift));
    }
}
