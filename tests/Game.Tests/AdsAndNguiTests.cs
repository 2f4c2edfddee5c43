// The ad hooks that the scenes call, and the NGUI helpers (language list, button activate, viewport).
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives game scripts through the host engine and checks their visible effects: the ConsoliAds
/// requests made by the ad hooks, a popup list tied to Localization, a button that toggles a
/// target, and a camera fitted between two corner transforms. Each test builds objects with the
/// HostTest helpers and runs Engine.Step frames. It then acts by direct calls, by sending OnClick
/// or by moving transforms.
/// </summary>
public class AdsAndNguiTests : HostTest
{
    [Fact]
    public void EachAdHookAsksForItsOwnAd()
    {
        MakeServices();
        Engine.Step();
        AdsController ads = AdsController._adsController;
        // The index column is what ConsoliAds must record: -1 for hiding the banner, while the
        // SHOW_ hooks reuse scene indices, so SHOW_CHARTBOOST expects 1 like LOADING_1.
        var hooks = new (Action hook, string kind, int index)[]
        {
            (ads.MAIN_MENU, "interstitial", 0), (ads.LOADING_1, "interstitial", 1), (ads.LOADING_2, "interstitial", 2),
            (ads.ON_PAUSE, "interstitial", 3), (ads.ON_SUCCESS, "interstitial", 4), (ads.ON_FAIL, "interstitial", 5),
            (ads.REWARDED_VIDEO, "rewarded video", 6), (ads.ON_EXIT, "interstitial", 7), (ads.SHOW_BANNER, "banner", 8),
            (ads.HIDE_BANNER, "hide banner", -1), (ads.SHOW_CHARTBOOST, "interstitial", 1), (ads.SHOW_UNITY, "interstitial", 4),
            (ads.SHOW_ADMOB_INTERSTITIAL, "interstitial", 2), (ads.SHOW_REWARDED_UNITY, "rewarded video", 6),
            (ads.SHOW_APPLOVIN, "interstitial", 4),
        };
        foreach (var (hook, kind, index) in hooks)
        {
            ConsoliAds.Requests.Clear();
            hook();
            Assert.Equal(new[] { (kind, index) }, ConsoliAds.Requests);
        }
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LoadingAdPassesItsIndexOnExceptTenWhichShowsNone()
    {
        MakeServices();
        Engine.Step();
        AdsController._adsController.SHOW_AD_ON_LOADING(3);
        // Of the calls with 3, 10 and 0, only two record a request: 10 records nothing, and 0
        // still passes through as an index.
        AdsController._adsController.SHOW_AD_ON_LOADING(10);
        AdsController._adsController.SHOW_AD_ON_LOADING(0);
        Assert.Equal(new[] { ("interstitial", 3), ("interstitial", 0) }, ConsoliAds.Requests);
    }

    [Fact]
    public void LanguageListShowsTheKnownLanguagesAndThePickBecomesTheLanguage()
    {
        Localization.knownLanguages = new[] { "English", "Français", "Deutsch" };
        Localization.language = "Français";
        UIPopupList list = Add<LanguageSelection>(Make("Language")).GetComponent<UIPopupList>();
        // The placeholder must be gone after the frame, so the list is expected to be replaced
        // rather than appended to.
        list.items.Add("Placeholder");
        Engine.Step();
        Assert.Equal(Localization.knownLanguages, list.items);
        Assert.Equal("Français", list.value);

        // No Step follows, so setting the list's value must update Localization.language at once.
        list.value = "Deutsch";
        Assert.Equal("Deutsch", Localization.language);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ButtonActivateShowsOrHidesItsTargetOnClick()
    {
        GameObject target = Make("Panel", active: false);
        UIButtonActivate open = Add<UIButtonActivate>(Make("Open"), b => b.target = target);
        UIButtonActivate close = Add<UIButtonActivate>(Make("Close"), b => (b.target, b.state) = (target, false));
        Engine.Step();
        open.gameObject.SendMessage("OnClick");
        Assert.True(target.activeSelf);
        close.gameObject.SendMessage("OnClick");
        Assert.False(target.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ViewportFitsTheCameraToTheCornersEveryFrame()
    {
        GameObject main = Make("Main Camera");
        main.tag = "MainCamera";
        main.transform.position = new Vector3(0, 0, -10);
        Add<Camera>(main);
        Transform topLeft = Make("TopLeft").transform, bottomRight = Make("BottomRight").transform;
        topLeft.position = new Vector3(192, 864, 0);
        bottomRight.position = new Vector3(960, 324, 0);
        UIViewport viewport = Add<UIViewport>(Make("UICamera"), v => (v.topLeft, v.bottomRight, v.fullSize) = (topLeft, bottomRight, 2));
        Camera camera = viewport.GetComponent<Camera>();
        Engine.Step();
        // The expected numbers read the corners as pixels of the default 1920 by 1080 screen: x =
        // 192/1920 = 0.1, y = 324/1080 = 0.3, width = 768/1920 = 0.4, height = 540/1080 = 0.5, and
        // size = fullSize 2 × 0.5 = 1.
        Assert.True(new Rect(0.1f, 0.3f, 0.4f, 0.5f) == camera.rect);
        Assert.Equal(1f, camera.orthographicSize, 4);

        bottomRight.position = new Vector3(1920, 0, 0);
        Engine.Step();
        // The second frame must refit: width = 1728/1920 = 0.9, height = 864/1080 = 0.8, and size
        // = 2 × 0.8 = 1.6.
        Assert.True(new Rect(0.1f, 0, 0.9f, 0.8f) == camera.rect);
        Assert.Equal(1.6f, camera.orthographicSize, 4);
        Assert.Empty(Engine.Errors);
    }
}
