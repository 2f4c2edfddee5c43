/*
 * Marks the skin as picked up when the tweezer touches this spot. It sets the shared skinGrabbed
 * flag, gives the tweezer's drag image the skin-holding sprite, and slides skinPlate forward. It
 * then switches this object off 0.05 seconds later so it can't trigger again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class tweezerCollisionSkinSurgery : MonoBehaviour
{
	public Image tweezerHoldingSkin;
	public GameObject skinPlate;
	public GameObject skinTweezerHint;
	GameObject tweezer;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "tweezer")
		{
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound ();
			tweezer = other.gameObject;
			skinTweezerHint.GetComponent<Image> ().enabled = false;
			skinTweezerHint.GetComponent<hintItem> ().isDone = true;
			// skinGrabbed is static, so skinCollisionSkinSurgery and tweezerDragSkinSurgery see
			// this change.
			tweezerDragSkinSurgery.skinGrabbed = true;
			GetComponent<BoxCollider2D> ().enabled = false;
			tweezer.GetComponent<tweezerDragSkinSurgery>().dragImage.sprite = tweezerHoldingSkin.sprite;
			skinPlate.GetComponent<TweenPosition> ().enabled = true;
			skinPlate.GetComponent<TweenPosition> ().PlayForward ();
			StartCoroutine (deactivate ());
		}
}
	IEnumerator deactivate()
	{
		yield return new WaitForSeconds (0.05f);
		this.gameObject.SetActive (false);
	}
}
