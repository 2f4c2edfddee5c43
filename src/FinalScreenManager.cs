using UnityEngine;

/// <summary>
/// Final popup's ad: PopupManager.showPopupFinal asks it for the success interstitial.
/// </summary>
public class FinalScreenManager : Singleton<FinalScreenManager>
{
	public void showAds()
	{
		AdsController._adsController.ON_SUCCESS();
	}
}
