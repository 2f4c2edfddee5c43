// The tests' part of the host: what a scene would hold, built in code, and a clean engine per test.
using System;
using System.IO;
using UnityEngine;

public abstract class HostTest : IDisposable
{
    protected HostTest()
    {
        Engine.Reset();
        Engine.Output = TextWriter.Null;
        Exit.stopAtLoading = true;
        Exit.stopExitPopUp = false;
        Pause.pauseClicked = true;
        selectionManager.gameplayNumber = 0;
        AdsController._adsController = null;
    }

    public void Dispose() { Engine.Reset(); Engine.Output = Console.Out; }

    /// <summary>A new object, under a parent when one is given.</summary>
    public static GameObject Make(string name, GameObject parent = null, bool active = true) { return Scenes.Make(name, parent, active); }

    /// <summary>Adds a component and sets its fields, as the editor would.</summary>
    public static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        T c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    /// <summary>The objects that live on from the splash scene: AdsController and SoundControlPanel with its sources.</summary>
    public static SoundControlPanel MakeServices() { return Scenes.BuildServices(); }
}
