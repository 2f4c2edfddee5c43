/*
 * Runs the splash scene with the real build order. On a first launch, by 5.6 s it has stored music
 * and sound on and unlocked level 0, and by 5.8 s it has loaded scene index 1, keeping the sound
 * and ads services while the splash manager is gone. A later launch keeps the stored settings and
 * ends in MainMenu.
 */
using UnityEngine;
using Xunit;

public class SplashTests : HostTest
{
    static void StartSplash()
    {
        Engine.SceneNames = Scenes.BuildOrder;
        Scenes.BuildSplash();
    }

    [Fact]
    public void FirstLaunchSwitchesSoundOnUnlocksTheFirstLevelAndLoadsSceneOne()
    {
        StartSplash();
        Engine.Run(5.6f);
        Assert.Equal("", Engine.ActiveScene);
        Assert.Equal(1, PlayerPrefs.GetInt(MyConstants.MUSIC));
        Assert.Equal(1, PlayerPrefs.GetInt(MyConstants.SOUND));
        Assert.Equal(1, PlayerPrefs.GetInt("gameplay-0"));
        Engine.Run(0.2f);
        Assert.Equal(1, Engine.ActiveSceneIndex);
        Assert.NotNull(Object.FindObjectOfType<SoundControlPanel>());
        Assert.NotNull(Object.FindObjectOfType<AdsController>());
        Assert.Null(Object.FindObjectOfType<SplashManager>());
    }

    [Fact]
    public void LaterLaunchKeepsTheStoredSettings()
    {
        // With the launch flag already set, the stored music-off value is kept and the unset sound
        // reads 0.
        MyUtils.SetBool(MyConstants.KEY_IS_APP_LAUNCHED_FIRST_TIME, true);
        MyUtils.SetBool(MyConstants.MUSIC, false);
        StartSplash();
        Engine.Run(6f);
        Assert.Equal(0, PlayerPrefs.GetInt(MyConstants.MUSIC));
        Assert.Equal(0, PlayerPrefs.GetInt(MyConstants.SOUND));
        Assert.Equal("MainMenu", Engine.ActiveScene);
    }
}
