/*
 * At start, plays background music when the music setting is on, then runs the ads main-menu step
 * and hides the banner.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour
{
	void Start()
    {
        if (MyUtils.GetBool(MyConstants.MUSIC))
        {
            Singleton<SoundControlPanel>.Instance.playBGM();
        }
        AdsController._adsController.MAIN_MENU();
        AdsController._adsController.HIDE_BANNER();
    }

    void Update()
    {

    }


}
