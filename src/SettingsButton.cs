/*
 * Runs a settings button that fans out the home, music and sound buttons and folds them back,
 * along with handlers for the music and sound toggles, scene loads and a rate link. settingClick
 * records whether the buttons are out, and each click flips it and tweens all three buttons,
 * either to their set local positions or back to the local origin. The settings button is
 * non-interactable while they move and is re-enabled by a delayed Invoke. Toggle states live in
 * MyUtils bool preferences, which Start reads to pick the icons.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class SettingsButton : MonoBehaviour
{
	public GameObject setting;
	public GameObject home;
	public GameObject music;
	public GameObject rate;
	public GameObject sound;
	public Sprite musicOnSprite;
	public Sprite musicOffSprite;
	public Sprite soundOnSprite;
	public Sprite soundOffSprite;  

	private Image musicBtnImage;
	private Image soundBtnImage;
	private Vector3 setting_size;
	public float home_offset;
	public float music_offset;
	public float rate_offset;
	public float sound_offset;
	public Vector3 homePosition;
	public Vector3 musicPosition;
	public Vector3 soundPosition;

	private bool settingClick;


	// Use this for initialization
	void Start ()
	{
		musicBtnImage = music.GetComponent<Image>();
		soundBtnImage = sound.GetComponent<Image>();

		if (!MyUtils.GetBool (MyConstants.MUSIC))
			musicBtnImage.sprite = musicOffSprite;

		if (!MyUtils.GetBool (MyConstants.SOUND))
			soundBtnImage.sprite = soundOffSprite;


        setting_size = new Vector3 (setting.transform.localScale.x, setting.transform.localScale.y, 1);       
	}

	public void SettingButtonClick()  //Listner For Setting Button
	{
        
		Singleton<SoundControlPanel>.Instance.playbuttontapSound();
       
		// This is the expanding branch: false means the buttons are folded at the origin.
		if (!settingClick) {
			

            setting.GetComponent<Button>().interactable=false;

            settingClick = true;
            
            Vector3 buttonSize = new Vector3(setting.transform.localScale.x, setting.transform.localScale.y, 1);
			// Each move waits 0.1 s and lasts 0.2 s, so the fan-out ends at 0.3 s, inside the 0.5
			// s lockout set below.
			iTween.MoveTo (home, iTween.Hash ("position", homePosition, "delay", 0.1f, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
			iTween.MoveTo (music, iTween.Hash ("position", musicPosition, "delay", 0.1f, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
			iTween.MoveTo (sound, iTween.Hash ("position", soundPosition, "delay", 0.1f, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));




			// Invoke looks the method up by this name string, so renaming EnableSettingsButton
			// would leave the settings button disabled.
			Invoke ("EnableSettingsButton", 0.5f);



		} else {

            setting.GetComponent<Button>().interactable=false;

			settingClick = false;

			// Folding sends every button to local (0,0,0), the origin of its parent, not to a
			// stored start point.
			iTween.MoveTo (home, iTween.Hash ("position", new Vector3 (0, 0, 0), "delay", 0.1f, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeInBack));
			iTween.MoveTo (music, iTween.Hash ("position", new Vector3 (0, 0, 0), "delay", 0.1f, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeInBack));
			iTween.MoveTo (sound, iTween.Hash ("position", new Vector3 (0, 0, 0), "delay", 0.1f, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeInBack));

			Invoke ("EnableSettingsButton", 0.5f);
		}
	}

	public void EnableSettingsButton ()
	{
		setting.GetComponent<Button> ().interactable = true;
	}
	
	public void MusicBtnClick()
	{
		
		Singleton<SoundControlPanel> .Instance.playbuttontapSound ();
		// The sprite, the stored flag and the music playback change together, so the icon matches
		// the saved setting.
		if (MyUtils.GetBool (MyConstants.MUSIC)) {
			musicBtnImage.sprite = musicOffSprite;

			Singleton<SoundControlPanel> .Instance.stopBGM ();

			MyUtils.SetBool (MyConstants.MUSIC, false);
		} else if (!MyUtils.GetBool (MyConstants.MUSIC)) {
			musicBtnImage.sprite = musicOnSprite;

			MyUtils.SetBool (MyConstants.MUSIC, true);
			Singleton<SoundControlPanel> .Instance.playBGM ();



		}
	}

	public void SoundBtnClick ()
	{
		Singleton<SoundControlPanel> .Instance.playbuttontapSound ();
        if (MyUtils.GetBool (MyConstants.SOUND)) {
			soundBtnImage.sprite = soundOffSprite;

			MyUtils.SetBool (MyConstants.SOUND, false);
		} else if (!MyUtils.GetBool (MyConstants.SOUND)) {
			soundBtnImage.sprite = soundOnSprite;

			MyUtils.SetBool (MyConstants.SOUND, true);
		}
	}

	/// <summary>
	/// The scene name comes from the button's event argument, so each button can open a different
	/// scene.
	/// </summary>
	public void HomeButtonClick (string scene)
	{
		Singleton<SoundControlPanel> .Instance.playbuttontapSound ();
		SceneManager.LoadScene (scene);
	}

    public void Mainmenu()
    {
        SceneManager.LoadScene("Splash");
    }


	public void RateButtonClick ()
	{
		Singleton<SoundControlPanel> .Instance.playbuttontapSound ();
		Application.OpenURL (MyConstants.RATE_URL);
	}
}
