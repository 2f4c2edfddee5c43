// The pause popup and the exit popup (Escape), as a scene wires them.
using UnityEngine;
using Xunit;

public class PauseExitTests : HostTest
{
    public PauseExitTests()
    {
        Engine.SceneNames = new[] { "Splash", "MainMenu", "SelectionScreen", "Scene1" };
        MakeServices();
    }

    /// <summary>A hidden popup parent holding the popup at scale zero.</summary>
    static (GameObject parent, GameObject popup) Popup(string name, GameObject canvas)
    {
        // The parent starts inactive and the popup at scale zero; the tests assert a return to
        // both after closing.
        GameObject parent = Make(name + "Parent", canvas, active: false);
        GameObject popup = Make(name, parent);
        popup.transform.localScale = Vector3.zero;
        return (parent, popup);
    }

    /// <summary>
    /// The exit button starts inactive on the main menu, because active is !mainMenu. The first
    /// test expects it shown after 3.1 s, just past the default 3 s delay.
    /// </summary>
    static Exit MakeExit(GameObject canvas, bool mainMenu, float delay = 3f)
    {
        var (parent, popup) = Popup("ExitPopup", canvas);
        return Add<Exit>(Make("Exit", canvas), e =>
        {
            (e.exitPopupParent, e.popup, e.isMainMenu, e.exitDelay) = (parent, popup, mainMenu, delay);
            e.exitButtonGO = Make("ExitButton", canvas, active: !mainMenu);
        });
    }

    /// <summary>
    /// Escape is held for exactly one step, then released.
    /// </summary>
    static void Escape()
    {
        Engine.PressKey(KeyCode.Escape);
        Engine.Step();
        Engine.ReleaseKey(KeyCode.Escape);
    }

    [Fact]
    public void EscapeOnTheMainMenuOpensTheExitPopupNoClosesItAndYesQuits()
    {
        Exit exit = MakeExit(Make("Canvas"), mainMenu: true);
        Engine.Run(3.1f);
        Assert.True(exit.exitButtonGO.activeSelf);

        Escape();
        Assert.True(exit.exitPopupParent.activeSelf);
        Engine.Step();
        // Time stops on the step after the popup opens, not on the press itself.
        Assert.Equal(0, Time.timeScale);
        Engine.Run(0.22f);
        // The popup reaches full scale within 0.22 s even though timeScale is 0.
        Assert.Equal(Vector3.one, exit.popup.transform.localScale);

        // No restores time at once. The parent stays up at 0.18 s, is gone by 0.22 s, and the
        // popup ends back at scale zero.
        exit.NoClick();
        Assert.Equal(1, Time.timeScale);
        Engine.Run(0.18f);
        Assert.True(exit.exitPopupParent.activeSelf);
        Engine.Run(0.04f);
        Assert.False(exit.exitPopupParent.activeSelf);
        Assert.Equal(Vector3.zero, exit.popup.transform.localScale);

        Escape();
        exit.YesClick();
        Assert.True(Engine.QuitRequested);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void EscapeDoesNothingBeforeExitDelay()
    {
        // With a 1 s delay, an Escape at 0.9 s is ignored, and time stays at 1 afterwards. The
        // next press, at 1 s in total, opens the popup.
        Exit exit = MakeExit(Make("Canvas"), mainMenu: true, delay: 1f);
        Engine.Run(0.9f);
        Escape();
        Engine.Run(0.1f);
        Assert.False(exit.exitPopupParent.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Escape();
        Assert.True(exit.exitPopupParent.activeSelf);
    }

    Pause BuildLevel(GameObject canvas)
    {
        var (parent, popup) = Popup("PausePopup", canvas);
        // 2 is SelectionScreen's index in the scene list set in the constructor.
        return Add<Pause>(Make("Pause", canvas), p => (p.pausePopupParent, p.popup, p.selectionSceneIndex) = (parent, popup, 2));
    }

    [Fact]
    public void PauseStopsTimeResumeRestoresItAndHomeLoadsTheSelectionScreen()
    {
        GameObject canvas = Make("Canvas");
        Pause pause = BuildLevel(canvas);
        Exit exit = MakeExit(canvas, mainMenu: false, delay: 0.5f);
        Engine.Step();
        Assert.False(exit.exitButtonGO.activeSelf);

        pause.PauseClicked();
        Assert.True(pause.pausePopupParent.activeSelf);
        // Time freezes between 0.16 s and 0.22 s after the pause, when the popup has reached full
        // scale.
        Engine.Run(0.16f);
        Assert.Equal(1, Time.timeScale);
        Engine.Run(0.06f);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(Vector3.one, pause.popup.transform.localScale);

        pause.ResumeClick();
        Assert.Equal(1, Time.timeScale);
        // Closing takes between 0.46 s and 0.52 s, ending with the parent hidden and the popup at
        // scale zero.
        Engine.Run(0.46f);
        Assert.True(pause.pausePopupParent.activeSelf);
        Engine.Run(0.06f);
        Assert.False(pause.pausePopupParent.activeSelf);
        Assert.Equal(Vector3.zero, pause.popup.transform.localScale);

        pause.PauseClicked();
        Engine.Run(0.3f);
        Assert.False(Exit.stopAtLoading);
        // Home restores time at once and sets stopAtLoading. SelectionScreen is active one step
        // later.
        pause.Home();
        Assert.Equal(1, Time.timeScale);
        Engine.Step();
        Assert.Equal("SelectionScreen", Engine.ActiveScene);
        Assert.True(Exit.stopAtLoading);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ExitOverThePausePopupKeepsTimeFrozenAndClosesOnRealTime()
    {
        GameObject canvas = Make("Canvas");
        Pause pause = BuildLevel(canvas);
        Exit exit = MakeExit(canvas, mainMenu: false, delay: 0.5f);
        Engine.Run(0.6f);
        pause.PauseClicked();
        Engine.Run(0.3f);
        Escape();
        Engine.Run(0.3f);
        Assert.True(exit.exitPopupParent.activeSelf);

        // Opened over the pause, the exit popup still closes between 0.46 s and 0.52 s although
        // time is frozen. No leaves timeScale at 0 and the pause popup still up.
        exit.NoClick();
        Engine.Run(0.46f);
        Assert.True(exit.exitPopupParent.activeSelf);
        Engine.Run(0.06f);
        Assert.False(exit.exitPopupParent.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.True(pause.pausePopupParent.activeSelf);
        Assert.Empty(Engine.Errors);
    }
}
