/*
 * Forwards game and UI calls to ConsoliAds.Instance. Each public method passes a fixed integer
 * index to ShowInterstitial, ShowRewardedVideo or ShowBanner, or calls HideBanner. The component
 * survives scene loads, and once Start runs it publishes itself through the static _adsController
 * field so scripts in any scene can reach it.
 */
using UnityEngine;

public class AdsController : MonoBehaviour
{

    /// <summary>
    /// Set in Start, not Awake, so it stays null until this object has been active for its first
    /// frame.
    /// </summary>
    public static AdsController _adsController;
		
	// Use this for initialization
	void Start ()
    {
        _adsController = this;
    }
    public static string videoResult = string.Empty;
	
	// Update is called once per frame
	void Update ()
    {
     
    }
    void Awake()
    {
        // Keeps this object across scene loads; a copy placed in a later scene would also persist
        // and replace _adsController when its own Start runs.
        DontDestroyOnLoad(gameObject);
    }
	
	public void SHOW_CHARTBOOST()
	{
       
		ConsoliAds.Instance.ShowInterstitial(1);
	}
	
	public void SHOW_UNITY()
	{
	
		ConsoliAds.Instance.ShowInterstitial(4);
	}
	
	public void SHOW_ADMOB_INTERSTITIAL()
	{
      
		ConsoliAds.Instance.ShowInterstitial(2);
	}
	
	public void SHOW_REWARDED_UNITY()
	{
       
        Debug.Log("RewardedUnity Called");
		ConsoliAds.Instance.ShowRewardedVideo(6);
	}

    public void SHOW_APPLOVIN()
    {
        ConsoliAds.Instance.ShowInterstitial(4);
    }

	public void SHOW_AD_ON_LOADING(int i)
	{
       
		// The value 10 means no ad is shown; any other value, for example 3, goes straight through
		// as ShowInterstitial(3).
		if(i != 10)
		{
			ConsoliAds.Instance.ShowInterstitial(i);
		}
	}

    public void Reward()
    {

    }

	public void MAIN_MENU()
	{
		ConsoliAds.Instance.ShowInterstitial(0);
	}
	
	public void LOADING_1()
	{
		ConsoliAds.Instance.ShowInterstitial(1);
	}
	
	public void LOADING_2()
	{
		ConsoliAds.Instance.ShowInterstitial(2);
	}
	
	public void ON_PAUSE()
	{
		ConsoliAds.Instance.ShowInterstitial(3);
	}
	
	public void ON_SUCCESS()
	{
		ConsoliAds.Instance.ShowInterstitial(4);
	}
	
	public void ON_FAIL()
	{
		ConsoliAds.Instance.ShowInterstitial(5);
	}
	
	public void REWARDED_VIDEO()
	{
		ConsoliAds.Instance.ShowRewardedVideo(6);
   }
	
	public void ON_EXIT()
	{
		ConsoliAds.Instance.ShowInterstitial(7);
	}
	
	public void SHOW_BANNER()
	{
		ConsoliAds.Instance.ShowBanner(8);
	}
	
	public void HIDE_BANNER()
	{
		ConsoliAds.Instance.HideBanner();
	}
}
