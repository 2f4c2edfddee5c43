/*
 * Starts the game from the play button through a timed loading sequence, and opens the rate, more
 * and privacy links held in MyConstants.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayButtonScript : MonoBehaviour
{
    public GameObject loadingPanel;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    public void playBtn()
    {
        StartCoroutine(buttonClick());
    }
    IEnumerator buttonClick()
    {
        // Disabling the button stops a second tap from starting another sequence.
        GetComponent<Button>().interactable = false;
        Singleton<SoundControlPanel>.Instance.playbuttontapSound();
        // Blocks the Escape exit popup while loading.
        Exit.stopAtLoading = true;
        loadingPanel.SetActive(true);
        yield return new WaitForSeconds(2f);
        AdsController._adsController.LOADING_1();
        yield return new WaitForSeconds(2f);
        // Loads SelectionScreen by name about 4 s after the tap; LOADING_1 is called halfway
        // through.
        SceneManager.LoadScene("SelectionScreen");
    }
    public void RateClicked()
    {
        Application.OpenURL(MyConstants.RATE_URL);
    }
    public void MoreClicked()
    {
        Application.OpenURL(MyConstants.MORE_URL);
    }
    public void PrivacyClicked()
    {
        Application.OpenURL(MyConstants.PRIVACY);
    }
}
