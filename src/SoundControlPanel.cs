/*
 * Holds the sound effects and background music as AudioSources set in the inspector, with a play
 * method for each and a stop method for some. Every effect's play method starts its source only
 * when the SOUND flag read through MyUtils is true, and playBGM checks the MUSIC flag instead. The
 * stop methods skip the check, so a sound started before the flag was turned off can still be
 * stopped. Awake keeps the object across scene loads, and Update lets the C and V keys hide and
 * show the cursor.
 */
using UnityEngine;

public class SoundControlPanel : Singleton<SoundControlPanel> {

	public AudioSource _toolPickupSound;
	public AudioSource _toolCollisionSound;
	public AudioSource _scissorSound;
	public AudioSource _laserSound;
	public AudioSource _tissueSound;
	public AudioSource _sparkCurrentSound;
	public AudioSource _cellPickUpSound;
	public AudioSource _cellAttachSound;
	public AudioSource _GoodJob;
	public AudioSource _ecgSound;
	public AudioSource _injectionInsertSound;
	public AudioSource _injectionSuckSound;
	public AudioSource _drillSound;
	public AudioSource _pourSound;
	public AudioSource _stitchSound;
	public AudioSource _bandageSound;
	public AudioSource _buttontapSound;
	public AudioSource _oxygenmaskSound;
	public AudioSource _popupSound;
	public AudioSource _BgMusic;

	void Awake()
	{
		// DontDestroyOnLoad keeps this object and its AudioSources alive when a new scene loads,
		// so later scenes that request sounds through the singleton still have sources to play.
		DontDestroyOnLoad (this);
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// GetKey is true on every frame the key is held, so holding C keeps the cursor hidden; V
		// is checked second, so if both keys are held the cursor ends up visible.
		if (Input.GetKey (KeyCode.C))
		{
			Cursor.visible = false;
		}
		if (Input.GetKey (KeyCode.V))
		{
			Cursor.visible = true;
		}
	}

	public void playToolPickupSound()
	{
		// Each play method reads the SOUND flag at call time, so turning sound off only affects
		// later calls, not sources that are already playing.
		if(MyUtils.GetBool(MyConstants.SOUND))
		_toolPickupSound.Play ();
	}
	public void playToolCollisionSound()
	{
		if(MyUtils.GetBool(MyConstants.SOUND))
		_toolCollisionSound.Play ();
	}
	public void playscissorSound()
	{
		if(MyUtils.GetBool(MyConstants.SOUND))
		_scissorSound.Play ();
	}
	public void stopscissorSound()
	{
		_scissorSound.Stop ();
	}
	public void playlaserSound()
	{
		if(MyUtils.GetBool(MyConstants.SOUND))
		_laserSound.Play ();
	}
	public void stoplaserSound()
	{
		_laserSound.Stop ();
	}

	public void playTissueSound()
	{
		if(MyUtils.GetBool(MyConstants.SOUND))
		_tissueSound.Play ();
	}
	public void playSparkCurrentSound()
	{
		if(MyUtils.GetBool(MyConstants.SOUND))
		_sparkCurrentSound.Play ();
	}
	public void stopSparkCurrentSound()
	{
		_sparkCurrentSound.Stop ();
	}

	public void playCellPickupSound()
	{
		if(MyUtils.GetBool(MyConstants.SOUND))
		_cellPickUpSound.Play ();
	}
	public void playCellAttachSound()
	{
		if(MyUtils.GetBool(MyConstants.SOUND))
		_cellAttachSound.Play ();
	}

	public void playGoodJobSound()
	{
		if(MyUtils.GetBool(MyConstants.SOUND))
		_GoodJob.Play ();
	}

	public void playECGSound()
	{
		if(MyUtils.GetBool(MyConstants.SOUND))
		_ecgSound.Play ();
	}
	public void stopECGSound()
	{
		_ecgSound.Stop ();
	}


	public void playInjectionInsertSound()
	{
		if(MyUtils.GetBool(MyConstants.SOUND))
		_injectionInsertSound.Play ();
	}
	public void stopInjectionInsertSound()
	{
		_injectionInsertSound.Stop ();
	}
	public void playInjectionSuckSound()
	{
		if(MyUtils.GetBool(MyConstants.SOUND))
		_injectionSuckSound.Play ();
	}
	public void stopInjectionSuckSound()
	{
		_injectionSuckSound.Stop ();
	}

	public void playDrillSound()
	{
		if(MyUtils.GetBool(MyConstants.SOUND))
		_drillSound.Play ();
	}
	public void stopDrillSound()
	{
		_drillSound.Stop ();
	}

	public void playPourSound()
	{
		if(MyUtils.GetBool(MyConstants.SOUND))
		_pourSound.Play ();
	}
	public void stopPourSound()
	{
		_pourSound.Stop ();
	}
	public void playstitchSound()
	{
		if(MyUtils.GetBool(MyConstants.SOUND))
		_stitchSound.Play ();
	}

	public void playBandageSound()
	{
		if(MyUtils.GetBool(MyConstants.SOUND))
		_bandageSound.Play ();
	}
	public void stopBandageSound()
	{
		_bandageSound.Stop ();
	}

	public void playbuttontapSound()
	{
		if(MyUtils.GetBool(MyConstants.SOUND))
		_buttontapSound.Play ();
	}
	public void playOxygenMaskSound()
	{
		if(MyUtils.GetBool(MyConstants.SOUND))
		_oxygenmaskSound.Play ();
	}
	public void stopOxygenMaskSound()
	{
		_oxygenmaskSound.Stop ();
	}

	public void playPopUpSound()
	{
		if(MyUtils.GetBool(MyConstants.SOUND))
		_popupSound.Play ();
	}

	public void playBGM()
	{
		if (MyUtils.GetBool (MyConstants.MUSIC))
			_BgMusic.Play ();
    }
	/// <summary>
	/// Pauses the music source instead of stopping it, and ignores the MUSIC flag, so music can
	/// still be halted after the flag is cleared.
	/// </summary>
	public void stopBGM()
	{
		_BgMusic.Pause ();
    }
}
