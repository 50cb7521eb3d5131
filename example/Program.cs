// The engine's part, as the host would do it: builds each scene in code with the real classes, wired as the
// scene would be, loads it, and turns each line of standard input into the player's tap on that widget.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public abstract class Scene
{
    protected static T Add<T>(string name = null) where T : Component, new() => new GameObject(name ?? typeof(T).Name).AddComponent<T>();
    protected static string OnOff(bool on) => on ? "on" : "off";
    public abstract void Tap(string command, string argument);
}

public class Menu : Scene
{
    public readonly GUIController gui = Add<GUIController>();
    public readonly SettingsMenu settings = Add<SettingsMenu>();

    public Menu()
    {
        var camera = new GameObject("Camera");
        gui.cameraTween = camera.AddComponent<TweenTransform>();
        gui.levelsTransform = Add<Transform>("Levels");
        gui.levelsTransform.position = new Vector3 { x = 20 };
        gui.startTransform = Add<Transform>("Start point");
        gui.myGameServices = Add<MyGameServices>();

        settings.listener = camera.AddComponent<AudioListener>();
        settings.cameraFilter = camera.AddComponent<CameraFilterPack_TV_ARCADE>();
        settings.soundToggle = Add<UIToggle>();
        settings.everyplayToggle = Add<UIToggle>();
        settings.controlsLabel = Add<UILabel>();
        settings.qualityLabel = Add<UILabel>();
        settings.startQualityLabel = Add<UILabel>();
        settings.controlsPopupList = Popup(settings.controlsLabel, settings.ControlsChanged);
        settings.qualityPopupList = Popup(settings.qualityLabel, settings.QualityChanged);
        settings.firstLaunchTweener = Add<TweenAlpha>("Welcome message");
        settings.firstLaunchTweener.gameObject.SetActive(false);
        Add<GPconnector>();
        Engine.Load();
    }

    // The popup shows its choice on its label, then calls the settings.
    static UIPopupList Popup(UILabel label, Action changed)
    {
        var popup = Add<UIPopupList>();
        popup.onChange = () => { label.text = popup.value; changed(); };
        return popup;
    }

    public override void Tap(string command, string argument)
    {
        switch (command)
        {
            case "sound": settings.soundToggle.value = argument == "on"; settings.ToggleSound(); break;
            case "everyplay": settings.everyplayToggle.value = argument == "on"; settings.ToggleEveryplay(); break;
            case "controls": settings.controlsPopupList.value = argument; break;
            case "quality": settings.qualityPopupList.value = argument; break;
            case "startquality":
                settings.startQualityLabel.text = argument;
                settings.StartQualityChanged();
                settings.QualityChanged();
                break;
            case "levels": gui.MoveToLevels(); break;
            case "start": gui.MoveToStart(); break;
            case "leaderboards": settings.ShowLeaderboardsUI(); break;
            case "achievements": settings.ShowAchievmentsUI(); break;
            case "removeads": settings.RemoveAds(); break;
            case "restore": settings.RestoreAds(); break;
        }
    }

    public override string ToString() =>
        $"camera {gui.cameraTween.transform.position} | volume {AudioListener.volume} | sound {OnOff(settings.soundToggle.value)}" +
        $" | everyplay {OnOff(settings.everyplayToggle.value)} | controls {settings.controlsLabel.text} | quality {settings.qualityLabel.text}" +
        $" | start quality {settings.startQualityLabel.text} | arcade {OnOff(settings.cameraFilter.enabled)}" +
        $" | welcome {(settings.firstLaunchTweener.gameObject.activeSelf ? "up" : "down")}";
}

public class Level : Scene
{
    public readonly GameManager manager = Add<GameManager>();
    public readonly List<PickableGold> pills = new List<PickableGold>();
    public readonly List<MonoBehaviour> filters = new List<MonoBehaviour>();
    public readonly Collider2D player = Add<Collider2D>("Player");

    public Level(int number)
    {
        manager.levelNumber = number;
        manager.pillsLabel = Add<UILabel>();
        manager.pillsLabel.text = "0";
        manager.pillEffectAlpha = Add<TweenAlpha>();
        manager.pillEffectScale = Add<TweenScale>();
        manager.gravityController = Add<GravityController>();

        var camera = new GameObject("Camera");
        var helper = manager.cameraHelper = camera.AddComponent<CameraHelper>();
        helper.tvFilter1 = camera.AddComponent<CameraFilterPack_TV_ARCADE>();
        helper.tvFilter2 = camera.AddComponent<CameraFilterPack_TV_ARCADE>();
        helper.cameraFilters = Filters("HQ", 3);
        helper.tutorialCameraFilters = Filters("Tutorial HQ", 2);
        helper.cameraLQFilters = Filters("LQ", 2);
        helper.tutorialCameraLQFilters = Filters("Tutorial LQ", 1);
        camera.AddComponent<QualityHelper>();

        manager.tcList = new List<TileColorer>();
        for (int i = 0; i < 2; i++)
        {
            var tile = Add<TileColorer>("Tile");
            tile.hsv = tile.gameObject.AddComponent<EasySprite_HSV>();
            tile.hsv._HueShift = i * 10;
            manager.tcList.Add(tile);
        }
        for (int i = 1; i <= 4; i++)
        {
            var pill = Add<PickableGold>("Pill");
            pill.hsv = pill.gameObject.AddComponent<EasySprite_HSV>();
            pill.hsv._HueShift = i * 90;
            pills.Add(pill);
        }
        player.gameObject.tag = "Player";
        Engine.Load();
    }

    List<MonoBehaviour> Filters(string name, int count)
    {
        var list = new List<MonoBehaviour>();
        for (int i = 1; i <= count; i++)
        {
            var filter = Add<CameraFilterPack_TV_ARCADE>(name + " " + i);
            filter.enabled = false;
            list.Add(filter);
        }
        filters.AddRange(list);
        return list;
    }

    public override void Tap(string command, string argument)
    {
        // The player runs into the next pill still in the level.
        var pill = pills.FirstOrDefault(p => p.gameObject.activeSelf);
        if (command == "pickup" && pill != null) Engine.Send(pill, "OnTriggerEnter2D", player);
    }

    public override string ToString() =>
        $"pills {manager.pillsLabel.text} | energy {manager.gravityController.energy}" +
        $" | filter {filters.FirstOrDefault(f => f.enabled)?.name ?? "none"} | tv {OnOff(manager.cameraHelper.tvFilter1.enabled)}" +
        $" | tiles {string.Join(" ", manager.tcList.Select(t => t.hsv._HueShift))}";
}

public static class Program
{
    public static Scene scene;

    public static void Main(string[] args)
    {
        int Argument(string name, int fallback) => Array.IndexOf(args, name) is int i && i >= 0 ? int.Parse(args[i + 1]) : fallback;
        Screen.currentResolution = new Resolution { width = Argument("-screen-width", 1920), height = Argument("-screen-height", 1080) };

        scene = new Menu();
        for (string line = ""; line != null; line = Console.ReadLine()) Command(line);
        Engine.Quit();
    }

    // One line of input; frames pass before the screen shows what it did.
    public static void Command(string line)
    {
        var words = line.Split(' ', 2);
        string argument = words.Length > 1 ? words[1] : "";
        if (words[0] == "play") scene = new Level(int.Parse(argument));
        else if (words[0] == "wait") Engine.Wait(double.Parse(argument, CultureInfo.InvariantCulture));
        else if (words[0] != "") scene.Tap(words[0], argument);
        Engine.Wait(0.05);
        Console.WriteLine(scene);
    }
}
