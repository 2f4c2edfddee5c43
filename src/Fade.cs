/*
 * Covers a panel swap with a fading UI image. fadeIn fades the image to opaque and starts
 * panelSwitch. panelSwitch flips the panel's active state while the screen is hidden, then calls
 * fadeOut, which clears the image and deactivates it. fadePrep is meant to run first. With
 * sendBack set, panelSwitch also drives the popup manager and sets the next gameplay flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Fade : Singleton <Fade> 
{		
	
	private Color resetColor;
	public GameObject screenGO;
	public GameObject fadeImage;
	
	// Use this for initialization
	void Start () {	
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void fadePrep()
	{
		fadeImage.SetActive(true);
		// A zero duration makes the image transparent at once, so the following fadeIn starts from
		// clear.
		fadeImage.GetComponent<Image>().CrossFadeAlpha (0f, 0f, false);
	}
	public void fadeIn(GameObject panel, bool sendBack=false)
	{		
		this.screenGO = panel;
		fadeImage.GetComponent<Image>().CrossFadeAlpha (1f, 1.6f, false);	
		StartCoroutine (panelSwitch (screenGO, sendBack));
	}
	public void fadeOut()
	{
		fadeImage.GetComponent<Image>().CrossFadeAlpha (0f, 4f, false);		
		StartCoroutine (deactivateObject());
	}
	IEnumerator panelSwitch(GameObject screenGO, bool sendBack=false)
	{		
		// 1.61s is just past fadeIn's 1.6s fade, so the toggle happens behind a fully opaque
		// image.
		yield return new WaitForSeconds (1.61f);
		if (screenGO.activeInHierarchy) {
			screenGO.SetActive (false);
		} else 
		{
			screenGO.SetActive (true);
		}

		yield return new WaitForSeconds(0.5f);
		fadeOut ();
		yield return new WaitForSeconds(2.75f);
		if (sendBack) {
			Singleton<PopupManager> .Instance.removeObject();
			yield return new WaitForSeconds(2f);
			Singleton<PopupManager> .Instance.showPopupFinal();
			print ("gameplayNumber : "+selectionManager.gameplayNumber);
			if (selectionManager.gameplayNumber < 6) {
				print ("gameplay-" + selectionManager.gameplayNumber + " ----> " + MyUtils.GetBool("gameplay-" + selectionManager.gameplayNumber));				
				// The pre-increment advances gameplayNumber whether or not the flag is already
				// set. For example, 3 checks and sets "gameplay-4" and leaves the number at 4.
				if (!MyUtils.GetBool ("gameplay-" + (++selectionManager.gameplayNumber))) {
					MyUtils.SetBool ("gameplay-" + selectionManager.gameplayNumber, true);
					print ("gameplay-" + selectionManager.gameplayNumber + " ----> " + MyUtils.GetBool("gameplay-" + selectionManager.gameplayNumber));					
				}
			}
		}
	}
	
	IEnumerator deactivateObject()
	{
		// Waits past fadeOut's 4s fade before switching the image off.
		yield return new WaitForSeconds(4.1f);
		fadeImage.SetActive(false);
	}
}
