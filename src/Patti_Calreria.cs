/*
 * Applies patti and ends the scene. patti starts fully transparent. On PattiCollider the tray
 * sprite is hidden, patti fades in over 0.7s and endGame tweens the background. After 0.5s,
 * endGame fades in KneeSurgerySPRITEGameobject and deactivates this object.
 */
using UnityEngine;
using System.Collections;

public class Patti_Calreria : MonoBehaviour 
{

	public GameObject patti,pattiTray,parentBG,KneeSurgerySPRITEGameobject;


	// Use this for initialization
	void Start () 
	{
		iTween.FadeTo(patti,iTween.Hash("alpha",0,"time",0f,"islocal",true,"easetype",iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D other)
	{	
		if (other.gameObject.name == "PattiCollider")
		{
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound();

			other.enabled = false;
			tag = "Untagged";
			pattiTray.GetComponent<SpriteRenderer> ().enabled = false;
			GetComponent<SpriteRenderer>().enabled =true;
			other.transform.GetChild(0).gameObject.SetActive(false);

			// The renderer is enabled first so that patti, set to alpha 0 in Start, becomes
			// visible as the fade raises it to 1.
			patti.GetComponent<SpriteRenderer>().enabled = true;

			iTween.FadeTo(patti,iTween.Hash("alpha",1,"time",0.7f,"islocal",true,"easetype",iTween.EaseType.linear));
			StartCoroutine (endGame ());
			
		}
	}

	IEnumerator endGame()
	{
		StartCoroutine(parentBG.GetComponent<tweenBGAtStart>().tweenBG());
		yield return new WaitForSeconds (0.5f);
		

		Singleton<Fade>.Instance.fadePrep ();
		Singleton<Fade>.Instance.fadeIn (KneeSurgerySPRITEGameobject, true);
		// Deactivation comes last because it also stops this object's coroutines.
		gameObject.SetActive (false);
		
	}
}
