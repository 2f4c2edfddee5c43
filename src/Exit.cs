/*
 * Shows an exit confirmation popup, quits on confirmation, and works with Pause through static
 * flags. stopAtLoading starts true, and EnableExitClick clears it exitDelay seconds after Start;
 * until then Escape does nothing. Escape opens the popup only while Pause.pauseClicked is true.
 * NoClick closes the popup in real time and leaves time frozen when the pause popup has set
 * stopExitPopUp; otherwise it first restores Time.timeScale to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class Exit : MonoBehaviour
{
    /// <summary>
    /// The field is static, so its value carries over scene loads; Pause.Home and the play button
    /// set it back to true.
    /// </summary>
    public static bool stopAtLoading = true;
    public GameObject exitPopupParent;
    public GameObject popup;
    public GameObject exitButtonGO;
    public GameObject transBG;
    public bool isMainMenu;
    public static bool stopExitPopUp;

    bool isFirstClick = false;
    public static Exit exit;
    public float exitDelay = 3f;
    public void Awake()
    {
        exit = this;
    }
    void Start()
    {
        if (isMainMenu)
        {
            exitButtonGO.SetActive(true);
        }
        else
        {
            exitButtonGO.SetActive(false);
        }
        StartCoroutine("EnableExitClick");

        
    }
     void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && stopAtLoading == false)
        {
            if (Pause.pauseClicked)
            {
                ExitClicked();
            }
            
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            StopCoroutine("AnimStopE");
            StopCoroutine("EnableExitClick");
        }

    }
    public void ExitClicked()
    {
        transform.SetAsLastSibling();
        exitPopupParent.SetActive(true);
        iTween.ScaleTo(popup.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear, "ignoreTimeScale", true));

        if (stopAtLoading == false)
        {
            
            // Time is frozen only after the popup is opened; the scale tween ignores time scale,
            // so it still plays.
            StartCoroutine(AnimStopE(0));
        }
     }
    public IEnumerator AnimStopE(float timeScale)
    {
        yield return new WaitForSeconds(0);
        Time.timeScale = timeScale;
        Debug.Log("Stop Coroutine");
    }
    public void YesClick()
    {
        Application.Quit();
    }
    public void NoClick()
    {
        if (Pause.pauseClicked == false)
        {
            return;
        }
        iTween.ScaleTo(popup.gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear, "ignoreTimeScale", true));

        if (stopExitPopUp)
        {
            // With timeScale at 0 an Invoke would not fire, so the parent is hidden after 0.5 s of
            // real time instead.
            StartCoroutine(ExitPopupCloseRealtimeDelay());
        }
        else
        {
            Time.timeScale = 1;

            // 0.21 s is just past the 0.2 s shrink tween, so the parent is hidden once the popup
            // has finished closing.
            Invoke("ExitPopupCloseDelay", 0.21f);
        }
     }
    void ExitPopupCloseDelay()
    {
        exitPopupParent.SetActive(false);
    }
    IEnumerator ExitPopupCloseRealtimeDelay()
    {
        float start = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < start + 0.5f)
        {
            yield return null;
        }
        exitPopupParent.SetActive(false);
    }

    public IEnumerator EnableExitClick()
    {
        Debug.Log(stopAtLoading);
        yield return new WaitForSeconds(exitDelay);
        stopAtLoading = false;
        Debug.Log("After " + stopAtLoading);
    }
    public void StopIEnum()
    {
        StopCoroutine("AnimStopE");
        StopCoroutine("EnableExitClick");
        // Resets the flag so Escape stays blocked until EnableExitClick runs again.
        stopAtLoading = true;
    }
}
