/*
 * Drives the main menu and the level selection screen through the test host, checking background
 * music, the recorded ad requests, the intro animations, the Play button's delayed scene load, the
 * link buttons and which levels unlock. The constructor sets the scene list and makes the services
 * before each test, then takes one step. Each test then builds its scene, moves the host clock
 * with Run or Step, and asserts on the recorded ad requests, the opened URLs, the active scene and
 * object state.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest
{
    public MenuTests()
    {
        // The later scene loads resolve names such as SelectionScreen and Scene2, so the scene
        // list is set before the services are made.
        Engine.SceneNames = Scenes.BuildOrder;
        MakeServices();
        Engine.Step();
    }

    [Fact]
    public void MainMenuPlaysMusicRequestsItsAdBringsInTheTitleAndBlinks()
    {
        MyUtils.SetBool(MyConstants.MUSIC, true);
        Scenes.MainMenu menu = Scenes.BuildMainMenu();
        Engine.Run(0.1f);
        Assert.True(Singleton<SoundControlPanel>.Instance._BgMusic.isPlaying);
        // After 0.1 s exactly two requests exist, in this order: interstitial 0, then a banner
        // hide with -1. Assert.Equal on arrays checks both the count and the order.
        Assert.Equal(new[] { ("interstitial", 0), ("hide banner", -1) }, ConsoliAds.Requests);
        Assert.True(menu.ExitButton.activeSelf);
        // The bed starts at scale zero and has to reach 1 within the 250 steps below.
        Assert.Equal(0f, menu.Bed.transform.localScale.x);
        bool blinked = false;
        // blinked is ORed on every step, so a single frame with the half-closed eye enabled is
        // enough to pass.
        for (int i = 0; i < 250; i++) { Engine.Step(); blinked |= menu.EyeHalfClose.enabled; }
        Assert.True(blinked);
        Assert.Equal(1f, menu.Bed.transform.localScale.x);
        Assert.Equal(-300f, menu.Doctor.transform.localPosition.x);
        Assert.Equal(300f, menu.Nurse.transform.localPosition.x);
        Assert.Equal(350f, menu.Title.transform.localPosition.y);
        Assert.All(menu.Buttons, b => Assert.Equal(1f, b.transform.localScale.x));
        Assert.Equal(-330f, menu.Sign.transform.localPosition.y);
    }

    [Fact]
    public void MainMenuStaysSilentWhenMusicIsOff()
    {
        // Unlike the test above, the music flag is never set here, and the music must stay
        // stopped.
        Scenes.BuildMainMenu();
        Engine.Run(1);
        Assert.False(Singleton<SoundControlPanel>.Instance._BgMusic.isPlaying);
    }

    [Fact]
    public void PlayShowsLoadingRequestsTheAdThenLoadsTheSelectionScreen()
    {
        Scenes.MainMenu menu = Scenes.BuildMainMenu();
        // The menu runs 3.5 s before Play is pressed. stopAtLoading is still false at that point
        // and turns true with the press.
        Engine.Run(3.5f);
        Assert.False(Exit.stopAtLoading);
        menu.Play.playBtn();
        Assert.False(menu.Play.GetComponent<Button>().interactable);
        Assert.True(menu.LoadingPanel.activeSelf);
        Assert.True(Exit.stopAtLoading);
        Engine.Run(1.9f);
        // Interstitial 1 is recorded between 1.9 s and 2.1 s after the press. The switch to
        // SelectionScreen comes later, within the next 2 s.
        Assert.DoesNotContain(("interstitial", 1), ConsoliAds.Requests);
        Engine.Run(0.2f);
        Assert.Contains(("interstitial", 1), ConsoliAds.Requests);
        Assert.NotEqual("SelectionScreen", Engine.ActiveScene);
        Engine.Run(2f);
        Assert.Equal("SelectionScreen", Engine.ActiveScene);
    }

    [Fact]
    public void RateMoreAndPrivacyOpenTheirPages()
    {
        Scenes.MainMenu menu = Scenes.BuildMainMenu();
        menu.Play.RateClicked();
        menu.Play.MoreClicked();
        menu.Play.PrivacyClicked();
        Assert.Equal(new[] { MyConstants.RATE_URL, MyConstants.MORE_URL, MyConstants.PRIVACY }, Engine.OpenedUrls);
    }

    [Fact]
    public void SelectionOpensUnlockedLevelsOnlyAndTappingOneLoadsItsScene()
    {
        // Levels 0 and 2 are unlocked. gameplayNumber starts at 4 so the test can show that
        // opening the selection resets it to 0.
        MyUtils.SetBool("gameplay-0", true);
        MyUtils.SetBool("gameplay-2", true);
        selectionManager.gameplayNumber = 4;
        Scenes.Selection selection = Scenes.BuildSelection();
        Engine.Step();
        Assert.Equal(0, selectionManager.gameplayNumber);
        Assert.Contains(("banner", 8), ConsoliAds.Requests);
        for (int i = 0; i < 6; i++)
        {
            bool open = i == 0 || i == 2;
            Assert.Equal(open, selection.Levels[i].GetComponent<Button>().interactable);
            Assert.Equal(open, selection.Levels[i].transform.GetChild(0).GetComponent<Button>().interactable);
        }
        // loadScene(2) stores 2 as the chosen level at once and shows loading. Interstitial 2 is
        // recorded by 2.1 s, and Scene2 is active by 4.1 s.
        selection.Manager.loadScene(2);
        Assert.Equal(2, selectionManager.gameplayNumber);
        Assert.True(selection.LoadingPanel.activeSelf);
        Engine.Run(2.1f);
        Assert.Contains(("interstitial", 2), ConsoliAds.Requests);
        Engine.Run(2f);
        Assert.Equal("Scene2", Engine.ActiveScene);
    }
}
