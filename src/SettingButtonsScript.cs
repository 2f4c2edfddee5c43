/*
 * Drives a pause-style settings popup and the music and sound toggles, storing both switches as
 * MyUtils bool preferences. Start only swaps icons to their off sprites, so the scene's starting
 * sprites stand for the on state. Opening freezes the game by setting Time.timeScale to zero and
 * scales the popup in. Closing restores time, scales the popup out and deactivates the panel once
 * the shrink is done.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class SettingButtonsScript : MonoBehaviour
{
	public GameObject settingBtn;
	public GameObject homeBtn;
	public GameObject musicBtn;
	public GameObject soundBtn;

	public Image imgMusicBtn;
	public Image imgSoundBtn;

	public Sprite musicOnSprite;
	public Sprite musicOffSprite;
	public Sprite SoundOnSprite;
	public Sprite SoundOffSprite;

	public GameObject SettingPanel;
	public GameObject SettingPopup;
	// Use this for initialization
	void Start ()
	{
		if (!MyUtils.GetBool (MyConstants.MUSIC))
			imgMusicBtn.sprite = musicOffSprite;

		if (!MyUtils.GetBool (MyConstants.SOUND))
			imgSoundBtn.sprite = SoundOffSprite;
	}

	public void SettingPopupOpen ()
	{
	
			// Opening is refused until the TutorialDone preference holds 1, so the panel stays
			// shut during the tutorial.
			if(PlayerPrefs.GetInt("TutorialDone")==1)
			{
				SettingPanel.SetActive(true);
				PopupAnimForwardPanel(SettingPopup);
			}
							
								
			
	}

	public void SettingPopupClose ()
	{
		PopupAnimReversePanel (SettingPopup);
	}

	void PopupAnimForwardPanel (GameObject obj)
	{
		Time.timeScale = 0;
		Singleton<SoundControlPanel>.Instance.playPopUpSound();
		// The tween has to ignore the time scale because it starts right after time has been
		// frozen at zero.
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.3f, "scale", Vector3.one, "ignoretimescale", true, "easeType", iTween.EaseType.easeOutBack));
	}

	void PopupAnimReversePanel (GameObject obj)
	{
		Time.timeScale = 1;
		Singleton<SoundControlPanel>.Instance.playbuttontapSound ();
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.3f, "scale", Vector3.zero, "ignoretimescale", true, "easeType", iTween.EaseType.easeInBack));
		StartCoroutine (delayPanelOff (SettingPanel));
	}

	IEnumerator delayPanelOff (GameObject panel)
	{
		// 0.32 s just outlasts the 0.3 s shrink tween, so the panel hides only after the popup has
		// shrunk; time is already back at 1, so this scaled wait runs.
		yield return new WaitForSeconds (0.32f);
		panel.SetActive (false);
	}

	public void MusicBtnClick ()
	{
		if (MyUtils.GetBool (MyConstants.MUSIC)) {
			imgMusicBtn.sprite = musicOffSprite;

			MyUtils.SetBool (MyConstants.MUSIC, false);

			Singleton<SoundControlPanel>.Instance.stopBGM ();
		} else if(!MyUtils.GetBool (MyConstants.MUSIC)) {
			imgMusicBtn.sprite = musicOnSprite;

			MyUtils.SetBool (MyConstants.MUSIC, true);
			Singleton<SoundControlPanel>.Instance.playBGM ();
		}
	}

	public void SoundBtnClick ()
	{
		
		if (MyUtils.GetBool (MyConstants.SOUND)) {
			imgSoundBtn.sprite = SoundOffSprite;

			MyUtils.SetBool (MyConstants.SOUND, false);
		} else if (!MyUtils.GetBool (MyConstants.SOUND)) {
			imgSoundBtn.sprite = SoundOnSprite;
			Singleton<SoundControlPanel>.Instance.playbuttontapSound();
			MyUtils.SetBool (MyConstants.SOUND, true);
		}
	}
}
