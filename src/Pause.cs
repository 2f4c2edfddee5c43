/*
 * Opens and closes a pause popup and freezes game time while it is shown. PauseClicked sets
 * pauseClicked and Exit.stopExitPopUp, so Exit's Escape and close handling know the pause popup is
 * up. ResumeClick and Home clear stopExitPopUp and restore Time.timeScale to 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

 
public class Pause : MonoBehaviour
{
    public GameObject pausePopupParent;
    public GameObject popup;
    public GameObject transBG;
    public static bool pauseClicked = true;
    public int selectionSceneIndex;
    public void PauseClicked()
    {
        Singleton<SoundControlPanel>.Instance.playbuttontapSound();
        transform.SetAsLastSibling();
        pauseClicked = true;
        Exit.stopExitPopUp = true;
        pausePopupParent.SetActive(true);
        
        StartCoroutine("PausePopupEnableDelay");
    }

    IEnumerator PausePopupEnableDelay()
    {
        iTween.ScaleTo(popup.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear, "ignoreTimeScale", true));
        // This wait runs in scaled time while timeScale is still 1, so the freeze comes right
        // after the 0.2 s grow tween.
        yield return new WaitForSeconds(0.2f);
        Time.timeScale = 0;
    }
    public void ResumeClick()
    {
        Exit.stopExitPopUp = false;
        // A resume within the 0.2s open animation must not be followed by the freeze.
        StopCoroutine("PausePopupEnableDelay");
        Time.timeScale = 1;

        iTween.ScaleTo(popup.gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear, "ignoreTimeScale", true));
        StartCoroutine(PausePopUpCloseDelay());
    }
    IEnumerator PausePopUpCloseDelay()
    {
        yield return new WaitForSeconds(0.5f);
        pausePopupParent.SetActive(false);
    }
    public void Home()
    {
        Exit.stopExitPopUp = false;
        // Home also resets stopAtLoading and timeScale, so the loaded scene starts unfrozen and
        // Escape exit stays blocked.
        Exit.stopAtLoading = true;
        Time.timeScale = 1;
        SceneManager.LoadScene(selectionSceneIndex);
    }
}
