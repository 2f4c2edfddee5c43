/*
 * String keys, store and privacy link strings shared by the game, plus two writable statics that
 * track the current scene name and index.
 */
using UnityEngine;

public class MyConstants 
{
    public static readonly string SOUND = "soundtoggle";
    public static readonly string KEY_IS_APP_LAUNCHED_FIRST_TIME = "isapplaunchedfirsttime";
    public static readonly string NO_ADS = "NoAds";
    public static readonly string MUSIC = "musictoggle";
    public static readonly string SCENE2UNLOCK = "unlockscene2";
    public static readonly string SCENE3UNLOCK = "unlockscene3";
    public static readonly string SCENE4UNLOCK = "unlockscene4";
    public static readonly string SCENE5UNLOCK = "unlockscene5";
    public static readonly string SCENE6UNLOCK = "unlockscene6";


    public static readonly string RATE_CLICKED = "RateClicked";
    public static readonly string RATE_URL = "https://play.google.com/store/apps/details?id=com.example.app";
    public static readonly string MORE_URL = "https://play.google.com/store/apps/dev?id=0000000000000000000";
    public static readonly string PRIVACY = "http://www.studio.example/privacy.html";

    /// <summary>
    /// Unlike the readonly fields above, these two can be changed by any script, and as statics
    /// they keep their values across scene loads.
    /// </summary>
    public static string sceneName = "Recipe_1";
    public static int currentSceneIndex = 1;
}
