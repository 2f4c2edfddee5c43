// The host's part for the game's first scenes: the objects each scene holds, with the fields the
// editor would set. Level button i starts level i (loadScene(i)), so that finishing level i
// unlocks button i + 1 ("gameplay-" + (i + 1)).
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Position in this array is the build index: Program copies it into Engine.SceneNames, so a
    /// load by index maps 0 to Splash, 1 to MainMenu, 2 to SelectionScreen and 3 to Scene0, the
    /// first level.
    /// </summary>
    public static readonly string[] BuildOrder =
        { "Splash", "MainMenu", "SelectionScreen", "Scene0", "Scene1", "Scene2", "Scene3", "Scene4", "Scene5" };

    /// <summary>
    /// References the host keeps to the main menu's objects so it can tap the buttons and read
    /// positions and scales; the game's scripts get their own references through the fields set in
    /// BuildMainMenu.
    /// </summary>
    public class MainMenu
    {
        public PlayButtonScript Play;
        public GameObject LoadingPanel, ExitButton, Bed, Doctor, Nurse, Title, Sign;
        public GameObject[] Buttons;
        public Image EyeHalfClose, EyeFullClose;
    }

    /// <summary>
    /// The selection screen's objects as the host sees them: the manager to tap, its loading panel
    /// and one object per level button.
    /// </summary>
    public class Selection
    {
        public selectionManager Manager;
        public GameObject LoadingPanel;
        public GameObject[] Levels;
    }

    /// <summary>A new object, under a parent when one is given.</summary>
    public static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Adds a disabled tweener of type T lasting half a second and places the object at the tween's
    /// start pose, so a TweenScale from Vector3.zero leaves the object at scale 0 until a script
    /// enables the tween; for any other tweener type, from and to are not applied.
    /// </summary>
    static T Tween<T>(GameObject go, Vector3 from, Vector3 to) where T : UITweener
    {
        T tween = go.AddComponent<T>();
        // A UITweener only advances while enabled, so the tween stays at its start until the game
        // plays it.
        tween.enabled = false;
        tween.duration = 0.5f;
        if (tween is TweenPosition p) { p.from = from; p.to = to; go.transform.localPosition = from; }
        if (tween is TweenScale s) { s.from = from; s.to = to; go.transform.localScale = from; }
        return tween;
    }

    /// <summary>The splash scene: SplashManager, and the services that live on from it.</summary>
    public static void BuildSplash()
    {
        BuildServices();
        Make("SplashManager").AddComponent<SplashManager>();
    }

    /// <summary>AdsController and SoundControlPanel with one AudioSource for each of its sounds.</summary>
    public static SoundControlPanel BuildServices()
    {
        Make("AdsController").AddComponent<AdsController>();
        var sound = Make("SoundControlPanel").AddComponent<SoundControlPanel>();
        // Each public field of type AudioSource gets its own child object carrying an AudioSource,
        // so a sound field added to SoundControlPanel is filled without changes here.
        foreach (var field in typeof(SoundControlPanel).GetFields())
            if (field.FieldType == typeof(AudioSource)) field.SetValue(sound, Make(field.Name, sound.gameObject).AddComponent<AudioSource>());
        return sound;
    }

    /// <summary>
    /// Everything hangs under one root Canvas except MainMenuManager, so a scene load destroys both
    /// roots with their children.
    /// </summary>
    public static MainMenu BuildMainMenu()
    {
        var scene = new MainMenu();
        GameObject canvas = Make("Canvas");
        Make("MainMenuManager").AddComponent<MainMenuManager>();
        scene.LoadingPanel = Make("LoadingPanel", canvas, false);
        GameObject playButton = Make("PlayButton", canvas);
        playButton.AddComponent<Button>();
        scene.Play = playButton.AddComponent<PlayButtonScript>();
        // These fields are set after AddComponent but before the next Engine.Step, which is where
        // Start is first sent.
        scene.Play.loadingPanel = scene.LoadingPanel;

        scene.ExitButton = Make("ExitButton", canvas, false);
        GameObject exitPopup = Make("ExitPopupParent", canvas, false);
        var exit = Make("Exit", canvas).AddComponent<Exit>();
        exit.isMainMenu = true;
        exit.exitButtonGO = scene.ExitButton;
        exit.exitPopupParent = exitPopup;
        exit.popup = Make("ExitPopup", exitPopup);
        exit.transBG = Make("TransBG", exitPopup);

        // At 1200 units either side the doctor and nurse start well away from their stops at x
        // -300 and 300.
        Vector3 offLeft = new Vector3(-1200, 0, 0), offRight = new Vector3(1200, 0, 0);
        scene.Bed = Make("Bed", canvas);
        Tween<TweenScale>(scene.Bed, Vector3.zero, Vector3.one);
        scene.Doctor = Make("Doctor", canvas);
        Tween<TweenPosition>(scene.Doctor, offLeft, new Vector3(-300, 0, 0));
        scene.Nurse = Make("Nurse", canvas);
        Tween<TweenPosition>(scene.Nurse, offRight, new Vector3(300, 0, 0));
        scene.Title = Make("Title", canvas);
        // bringInStuff switches the title's scale off after 0.35 s: it must have come to full size by then.
        Tween<TweenScale>(scene.Title, Vector3.zero, Vector3.one).duration = 0.3f;
        // The title now carries two tweeners, one for scale and one for position; the position
        // tween leaves it at the origin and would lift it to y 350.
        Tween<TweenPosition>(scene.Title, Vector3.zero, new Vector3(0, 350, 0));
        scene.Buttons = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            scene.Buttons[i] = Make("MenuButton" + i, canvas);
            Tween<TweenScale>(scene.Buttons[i], Vector3.zero, Vector3.one);
        }
        var title = Make("TitleScreen", canvas).AddComponent<titleScreenAnimation>();
        title.Bed = scene.Bed;
        title.Doctor = scene.Doctor;
        title.Nurse = scene.Nurse;
        title.Title = scene.Title;
        title.button1 = scene.Buttons[0];
        title.button2 = scene.Buttons[1];
        title.button3 = scene.Buttons[2];

        GameObject face = Make("DoctorFace", scene.Doctor);
        var eyes = face.AddComponent<eyeBlinkTitleScreen>();
        eyes.repeatRate = 3;
        eyes.eyeHalfClose = scene.EyeHalfClose = Make("EyeHalfClose", face).AddComponent<Image>();
        eyes.eyeFullClose = scene.EyeFullClose = Make("EyeFullClose", face).AddComponent<Image>();
        // Both eye images start hidden, leaving the open-eyed face until eyeBlinkTitleScreen
        // switches them.
        scene.EyeHalfClose.enabled = scene.EyeFullClose.enabled = false;

        scene.Sign = Make("Sign", canvas);
        var sign = scene.Sign.AddComponent<TweenInStuff>();
        sign.destination = new Vector3(0, -350, 0);
        sign.easeTYPE = iTween.EaseType.easeInElastic;
        Tween<TweenPosition>(scene.Sign, sign.destination, new Vector3(0, -330, 0));
        // This has to come after the Tween call, which put the sign at its tween start (0, -350);
        // the sign therefore starts at x 1200, while that point stays as TweenInStuff's
        // destination.
        scene.Sign.transform.localPosition = offRight;
        return scene;
    }

    /// <summary>The selection screen: its level buttons, each a Button with a child Button, locked as the scene sets them.</summary>
    public static Selection BuildSelection(int levelCount = 6)
    {
        var scene = new Selection();
        GameObject canvas = Make("Canvas");
        scene.LoadingPanel = Make("LoadingPanel", canvas, false);
        // The default of 6 matches Scene0 to Scene5 in BuildOrder.
        scene.Levels = new GameObject[levelCount];
        for (int i = 0; i < levelCount; i++)
        {
            scene.Levels[i] = Make("Level" + i, canvas);
            // Each level button starts locked along with its child Play button; nothing in this
            // method unlocks any of them.
            scene.Levels[i].AddComponent<Button>().interactable = false;
            Make("Play", scene.Levels[i]).AddComponent<Button>().interactable = false;
        }
        scene.Manager = Make("selectionManager").AddComponent<selectionManager>();
        // As in the menu, the manager's fields are filled after AddComponent, before the next step
        // sends Start.
        scene.Manager.loadingPanel = scene.LoadingPanel;
        scene.Manager.gameplays = scene.Levels;
        return scene;
    }
}
