/*
 * Picks up skin with the tweezer. It sets the static tweezerDrag.skinGrabbed that skinCollision
 * requires, switches the tweezer to its skin-holding sprite and tweens the skin plate forward.
 */
using UnityEngine;
using System.Collections;

public class tweezerCollision : MonoBehaviour {

	public UnityEngine.UI.Image tweezerHoldingSkin;
	public GameObject skinPlate;
	public GameObject skinTweezerHint;

	private GameObject tweezer;

	void Start () {
	}
	
	void Update () {
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "tweezer") {
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
			tweezer = other.gameObject;
			skinTweezerHint.GetComponent<UnityEngine.UI.Image> ().enabled = false;
			skinTweezerHint.GetComponent<hintItem> ().isDone = true;
			tweezerDrag.skinGrabbed = true;
			// The collider is turned off at once, and the whole object is deactivated 0.05 s
			// later, so a second pickup cannot happen.
			GetComponent<BoxCollider2D> ().enabled = false;
			tweezer.GetComponent<tweezerDrag> ().dragImage.sprite = tweezerHoldingSkin.sprite;
			skinPlate.GetComponent<TweenPosition>().enabled = true;
			skinPlate.GetComponent<TweenPosition> ().PlayForward ();
			StartCoroutine (deactivate());
		}
	}
	IEnumerator deactivate(){
		yield return new WaitForSeconds (0.05f);
		// Deactivating stops this object's coroutines, which is why it is the last step.
		gameObject.SetActive(false);
	}
}
