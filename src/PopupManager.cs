/*
 * Runs the end-of-level popup and a scene change, reached through the shared singleton instance.
 * showPopupFinal shows ads, activates the dim background and popup, scales the popup in and plays
 * a good-job sound; loadSelectionScreen opens the selection scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PopupManager : Singleton<PopupManager> {

	public Image PopUp;
	public Image transparentBG;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void removeObject()
	{
		Singleton<ToolRegulator>.Instance.takeback(Singleton<ToolRegulator>.Instance.Tray);
	}

	public void showPopupFinal()
	{
		Singleton<FinalScreenManager>.Instance.showAds();

		if(transparentBG.gameObject.activeInHierarchy==false)
		{
			transparentBG.gameObject.SetActive(true);
		}
		// The Image is switched on separately because an active object can still have its Image
		// component disabled.
		transparentBG.enabled = true;
		if(PopUp.gameObject.activeInHierarchy==false)
		{
			PopUp.gameObject.SetActive(true);
		}
		iTween.ScaleTo(PopUp.gameObject, iTween.Hash("scale", Vector3.one, "islocal", true));
		Singleton<SoundControlPanel>.Instance.playGoodJobSound();
	}
	
	public void loadSelectionScreen()
	{
		SceneManager.LoadScene("SelectionScreen");
	}


}
