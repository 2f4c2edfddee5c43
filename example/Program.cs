// The start: Unity is the game's host, so this program plays the host's part for the first scenes.
// It builds the splash scene, steps the clock, builds each scene as it loads, taps as a player
// would (Rate, More, Privacy, Play, then the first level) and stops when that level is asked for.
// The engine stand-in prints each scene load, ad request and URL, and the game prints its own logs.
using System;
using UnityEngine;

public static class Program
{
    static bool levelAsked;
    static Scenes.MainMenu menu;
    static Scenes.Selection selection;

    public static void Main()
    {
        Engine.SceneNames = Scenes.BuildOrder;
        Engine.SceneLoaded = name =>
        {
            if (name == "MainMenu") menu = Scenes.BuildMainMenu();
            else if (name == "SelectionScreen") selection = Scenes.BuildSelection();
            else levelAsked = true;
        };
        Console.WriteLine("== Splash");
        Scenes.BuildSplash();
        RunUntil(() => menu != null, 10);
        Console.WriteLine("Settings: music " + MyUtils.GetBool(MyConstants.MUSIC) + ", sound " + MyUtils.GetBool(MyConstants.SOUND)
            + ", level 0 unlocked " + MyUtils.GetBool("gameplay-0"));

        Console.WriteLine("== Main menu");
        Engine.Run(5);
        Console.WriteLine("Background music playing: " + Singleton<SoundControlPanel>.Instance._BgMusic.isPlaying
            + "; title at " + menu.Title.transform.localPosition
            + ", scale " + menu.Title.transform.localScale);
        menu.Play.RateClicked();
        menu.Play.MoreClicked();
        menu.Play.PrivacyClicked();
        Console.WriteLine("Tap Play");
        menu.Play.playBtn();
        RunUntil(() => selection != null, 10);

        Console.WriteLine("== Selection screen");
        Engine.Run(1);
        for (int i = 0; i < selection.Levels.Length; i++)
            Console.WriteLine("Level " + i + (selection.Levels[i].GetComponent<UnityEngine.UI.Button>().interactable ? " open" : " locked"));
        Console.WriteLine("Tap level 0");
        selection.Manager.loadScene(0);
        RunUntil(() => levelAsked, 10);
        Console.WriteLine("== " + Engine.ActiveScene + " asked for; the example stops here.");
    }

    static void RunUntil(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += 0.02f) Engine.Step();
    }
}
