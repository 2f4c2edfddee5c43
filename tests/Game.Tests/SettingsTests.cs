// The slide-out settings menu, the settings popup and the sound hub, as a scene wires them.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds the objects a scene would hold with Make and Add, steps the engine's clock, and
/// then checks sprites, stored PlayerPrefs flags, AudioSource play state, Time.timeScale and scene
/// loads.
/// </summary>
public class SettingsTests : HostTest
{
    /// <summary>
    /// The tests check sprites with Assert.Same, so these must be four distinct instances;
    /// equal-looking sprites would not count.
    /// </summary>
    static readonly Sprite MusicOn = new Sprite(), MusicOff = new Sprite(), SoundOn = new Sprite(), SoundOff = new Sprite();

    /// <summary>A button object with an Image showing the given sprite, under a parent.</summary>
    static Image Btn(string name, GameObject parent, Sprite sprite = null, bool active = true)
    {
        // The Image is created on a new child of parent (inactive when active is false), and its
        // sprite is set at creation; a Button is then added beside it, so callers can read both
        // the sprite and the object.
        Image image = Add<Image>(Make(name, parent, active), i => i.sprite = sprite);
        Add<Button>(image.gameObject);
        return image;
    }

    /// <summary>
    /// The four menu buttons are children of the Setting button. Home, music and sound get the
    /// positions 120, 240 and 360 up the y axis, which the test expects them to reach when the menu
    /// is open; when it is closed they are expected back at zero.
    /// </summary>
    static SettingsButton BuildMenu()
    {
        GameObject setting = Btn("Setting", Make("Canvas")).gameObject;
        return Add<SettingsButton>(Make("SettingsMenu"), s =>
        {
            s.setting = setting;
            s.home = Btn("Home", setting).gameObject;
            s.music = Btn("Music", setting, MusicOn).gameObject;
            s.sound = Btn("Sound", setting, SoundOn).gameObject;
            s.rate = Btn("Rate", setting).gameObject;
            (s.musicOnSprite, s.musicOffSprite, s.soundOnSprite, s.soundOffSprite) = (MusicOn, MusicOff, SoundOn, SoundOff);
            s.homePosition = new Vector3(0, 120, 0);
            s.musicPosition = new Vector3(0, 240, 0);
            s.soundPosition = new Vector3(0, 360, 0);
        });
    }

    [Fact]
    public void SlideOutMenuOpensClosesSwitchesMusicAndSoundRatesAndGoesHome()
    {
        // Music is stored on and sound is left unset, so after the first step the music button
        // must show its on sprite and the sound button its off sprite.
        MyUtils.SetBool(MyConstants.MUSIC, true);
        SoundControlPanel hub = MakeServices();
        SettingsButton menu = BuildMenu();
        // Every scene load rebuilds the menu and reassigns this captured local, so the calls after
        // HomeButtonClick reach the rebuilt menu.
        Engine.SceneLoaded = _ => menu = BuildMenu();
        // This first step lets the menu read the stored settings and set its sprites.
        Engine.Step();
        Image music = menu.music.GetComponent<Image>(), sound = menu.sound.GetComponent<Image>();
        Assert.Same(MusicOn, music.sprite);
        Assert.Same(SoundOff, sound.sprite);

        Button settingButton = menu.setting.GetComponent<Button>();
        // The first pass opens the menu and the second closes it. In each, the Setting button
        // stays disabled at 0.4 s while the items already sit at their end positions, and it is
        // usable again by 0.52 s.
        foreach (bool open in new[] { true, false })
        {
            menu.SettingButtonClick();
            Assert.False(settingButton.interactable);
            Engine.Run(0.4f);
            Assert.False(settingButton.interactable);
            Assert.Equal(open ? menu.homePosition : Vector3.zero, menu.home.transform.localPosition);
            Assert.Equal(open ? menu.musicPosition : Vector3.zero, menu.music.transform.localPosition);
            Assert.Equal(open ? menu.soundPosition : Vector3.zero, menu.sound.transform.localPosition);
            Engine.Run(0.12f);
            Assert.True(settingButton.interactable);
        }

        // Music is started by hand so that the first click has something to stop; the second click
        // must both restore the sprite and restart the music.
        hub._BgMusic.Play();
        menu.MusicBtnClick();
        Assert.Same(MusicOff, music.sprite);
        Assert.False(MyUtils.GetBool(MyConstants.MUSIC));
        Assert.False(hub._BgMusic.isPlaying);
        menu.MusicBtnClick();
        Assert.Same(MusicOn, music.sprite);
        Assert.True(hub._BgMusic.isPlaying);

        // Sound starts off, so the first click switches it on and the second switches it off, each
        // time flipping both the sprite and the stored flag.
        menu.SoundBtnClick();
        Assert.Same(SoundOn, sound.sprite);
        Assert.True(MyUtils.GetBool(MyConstants.SOUND));
        Assert.False(hub._buttontapSound.isPlaying);
        menu.SoundBtnClick();
        Assert.Same(SoundOff, sound.sprite);
        Assert.False(MyUtils.GetBool(MyConstants.SOUND));
        Assert.True(hub._buttontapSound.isPlaying);

        menu.RateButtonClick();
        // Comparing with a one-element array checks that the rate URL was opened exactly once.
        Assert.Equal(new[] { MyConstants.RATE_URL }, Engine.OpenedUrls);
        // Loading a scene takes effect only after the next step. Mainmenu then runs on the menu
        // rebuilt by the SceneLoaded hook and loads Splash.
        menu.HomeButtonClick("MainMenu");
        Engine.Step();
        Assert.Equal("MainMenu", Engine.ActiveScene);
        menu.Mainmenu();
        Engine.Step();
        Assert.Equal("Splash", Engine.ActiveScene);
        Assert.Empty(Engine.Errors);
    }

    SettingButtonsScript BuildPopup()
    {
        // The panel starts hidden and the popup starts at scale zero, which is the state the test
        // expects to return to after closing.
        GameObject panel = Make("SettingPanel", active: false);
        GameObject popup = Make("SettingPopup", panel);
        popup.transform.localScale = Vector3.zero;
        return Add<SettingButtonsScript>(Make("SettingButtons"), s =>
        {
            (s.SettingPanel, s.SettingPopup) = (panel, popup);
            s.imgMusicBtn = Btn("Music", popup, MusicOn);
            s.imgSoundBtn = Btn("Sound", popup, SoundOn);
            (s.musicOnSprite, s.musicOffSprite, s.SoundOnSprite, s.SoundOffSprite) = (MusicOn, MusicOff, SoundOn, SoundOff);
        });
    }

    [Fact]
    public void SettingsPopupPausesWhileOpenSwitchesSettingsAndHidesAfterClosing()
    {
        // Sound is stored on and music is left unset. TutorialDone is required, because without it
        // the popup refuses to open (see the next test).
        MyUtils.SetBool(MyConstants.SOUND, true);
        PlayerPrefs.SetInt("TutorialDone", 1);
        SoundControlPanel hub = MakeServices();
        SettingButtonsScript s = BuildPopup();
        Engine.Step();
        Assert.Same(MusicOff, s.imgMusicBtn.sprite);
        Assert.Same(SoundOn, s.imgSoundBtn.sprite);

        // Opening shows the panel, pauses the game with timeScale 0 and plays the popup sound. The
        // popup still reaches full scale by 0.32 s, so its growth does not depend on timeScale.
        s.SettingPopupOpen();
        Assert.True(s.SettingPanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.True(hub._popupSound.isPlaying);
        Engine.Run(0.32f);
        Assert.Equal(Vector3.one, s.SettingPopup.transform.localScale);

        s.MusicBtnClick();
        Assert.Same(MusicOn, s.imgMusicBtn.sprite);
        Assert.True(MyUtils.GetBool(MyConstants.MUSIC));
        Assert.True(hub._BgMusic.isPlaying);
        s.MusicBtnClick();
        Assert.Same(MusicOff, s.imgMusicBtn.sprite);
        Assert.False(hub._BgMusic.isPlaying);
        s.SoundBtnClick();
        Assert.Same(SoundOff, s.imgSoundBtn.sprite);
        Assert.False(MyUtils.GetBool(MyConstants.SOUND));
        s.SoundBtnClick();
        Assert.Same(SoundOn, s.imgSoundBtn.sprite);
        Assert.True(MyUtils.GetBool(MyConstants.SOUND));

        // Closing restores timeScale at once. The panel stays visible at 0.3 s and is hidden by
        // 0.34 s, with the popup shrunk back to zero.
        s.SettingPopupClose();
        Assert.Equal(1, Time.timeScale);
        Engine.Run(0.3f);
        Assert.True(s.SettingPanel.activeSelf);
        Engine.Run(0.04f);
        Assert.False(s.SettingPanel.activeSelf);
        Assert.Equal(Vector3.zero, s.SettingPopup.transform.localScale);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SettingsPopupStaysShutUntilTheTutorialIsDone()
    {
        MakeServices();
        SettingButtonsScript s = BuildPopup();
        Engine.Step();
        // Without TutorialDone, opening neither shows the panel nor pauses the game, even after
        // 0.4 s. Once the key is set, the same call works at once, without another step.
        s.SettingPopupOpen();
        Engine.Run(0.4f);
        Assert.False(s.SettingPanel.activeSelf);
        Assert.Equal(1, Time.timeScale);
        PlayerPrefs.SetInt("TutorialDone", 1);
        s.SettingPopupOpen();
        Assert.True(s.SettingPanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    static MethodInfo[] Calls(string prefix)
    {
        // Only public methods declared on SoundControlPanel itself are kept. The prefix match is
        // case-sensitive, so "play" also matches playBGM, and callers exclude it where needed.
        return typeof(SoundControlPanel).GetMethods().Where(m => m.Name.StartsWith(prefix) && m.DeclaringType == typeof(SoundControlPanel)).ToArray();
    }

    static int Playing(SoundControlPanel hub)
    {
        // Every public field of SoundControlPanel is read and cast to AudioSource, so every such
        // field must hold one. The result is how many of them are playing at that moment.
        return typeof(SoundControlPanel).GetFields().Count(f => ((AudioSource)f.GetValue(hub)).isPlaying);
    }

    [Fact]
    public void SoundHubPlaysEachEffectOnceAndStopsItAndCAndVToggleTheCursor()
    {
        MyUtils.SetBool(MyConstants.SOUND, true);
        SoundControlPanel hub = MakeServices();
        Engine.Step();
        // Sources accumulate: each effect method must raise the playing count by exactly one, so
        // no two effects share a source and none was already playing.
        foreach (MethodInfo play in Calls("play").Where(m => m.Name != "playBGM"))
        {
            int before = Playing(hub);
            play.Invoke(hub, null);
            Assert.True(Playing(hub) == before + 1, play.Name + " plays no source of its own");
        }
        // Music is unset in this test, so playBGM must leave the background music silent.
        hub.playBGM();
        Assert.False(hub._BgMusic.isPlaying);
        // This loop depends on the previous one having left every effect playing; each stop must
        // lower the count by exactly one.
        foreach (MethodInfo stop in Calls("stop").Where(m => m.Name != "stopBGM"))
        {
            int before = Playing(hub);
            stop.Invoke(hub, null);
            Assert.True(Playing(hub) == before - 1, stop.Name + " stops no playing source");
        }

        // Pressing C hides the cursor, and it stays hidden after C is released. Pressing V shows
        // it again.
        Engine.PressKey(KeyCode.C);
        Engine.Step();
        Assert.False(Cursor.visible);
        Engine.ReleaseKey(KeyCode.C);
        Engine.Step();
        Assert.False(Cursor.visible);
        Engine.PressKey(KeyCode.V);
        Engine.Step();
        Assert.True(Cursor.visible);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SoundOffSilencesEveryEffectButNotTheMusicAndStopsStillStop()
    {
        MyUtils.SetBool(MyConstants.SOUND, true);
        MyUtils.SetBool(MyConstants.MUSIC, true);
        SoundControlPanel hub = MakeServices();
        // The drill starts while sound is still on. Switching sound off afterwards must not keep
        // stopDrillSound from stopping it.
        hub.playDrillSound();
        MyUtils.SetBool(MyConstants.SOUND, false);
        hub.stopDrillSound();
        // With sound off, every play method, playBGM included, is called. Only the background
        // music may end up playing, and stopBGM then brings the count to zero.
        foreach (MethodInfo play in Calls("play")) play.Invoke(hub, null);
        Assert.Equal(1, Playing(hub));
        Assert.True(hub._BgMusic.isPlaying);
        hub.stopBGM();
        Assert.Equal(0, Playing(hub));
    }
}
