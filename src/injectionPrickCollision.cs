/*
 * Injects the filled syringe when a collider tagged "injectionFilled" touches this object. On
 * contact the syringe is untagged, the pain face is shown and both colliders are disabled. The
 * syringe is parked at collisionPosition with collisionRotation, and 0.5 s later inject is armed.
 * inject runs once: after 0.7 s it plays the emptying sprites, restores the normal face and closes
 * the eyes. It then sends the syringe back through injectionDrag.endDrag and fades into
 * BrainSurgeryPanel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class injectionPrickCollision : MonoBehaviour {
	public GameObject originalParent;
	public GameObject BrainSurgeryPanel;
	public Image[] injectionEmptyingImages;
	public Vector3 collisionPosition;
	public Vector3 collisionRotation;
	public Image Hint;

	GameObject injection;
	bool isCollided;

	void Start () {
	
	}
	

	void Update () {

	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "injectionFilled") {
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound ();
			injection = other.gameObject;

			// Once untagged, the syringe matches neither collision script, and injectionDrag shows
			// no hint on later drags.
			injection.tag = "Untagged";

			Singleton<ExpressionController>.Instance.PainFace ();

			// Both colliders are turned off so that one contact starts the sequence only once.
			GetComponent<BoxCollider2D> ().enabled = false;
			injection.GetComponent<BoxCollider2D> ().enabled = false;
			Hint.enabled = false;
			Hint.gameObject.GetComponent<hintItem> ().isDone = true;

			injection.GetComponent<injectionDrag> ().canMove = false;
			injection.transform.SetParent (this.transform);
			injection.transform.localPosition = collisionPosition;

			iTween.RotateTo (injection.gameObject, iTween.Hash ("rotation", collisionRotation, "islocal", true));

			Invoke ("enableraycast", 0.5f);
		}
	}

	public void inject()
	{
		if (isCollided) {
			isCollided = false;
			StartCoroutine (injectionPrick ());
		}
	}

	IEnumerator injectionPrick () {
		yield return new WaitForSeconds (0.2f);
		yield return new WaitForSeconds (0.5f);

		Singleton<SoundControlPanel>.Instance.playInjectionInsertSound ();
		// Each emptying sprite stays up for 0.2 s.
		for (int i = 0; i < injectionEmptyingImages.Length; i++) {
			injection.GetComponent<Image> ().sprite = injectionEmptyingImages [i].sprite;
			yield return new WaitForSeconds (0.2f);
			if (i == injectionEmptyingImages.Length - 1)
					break;
			}
		yield return new WaitForSeconds (1f);
		Singleton<ExpressionController>.Instance.NormalFace ();
		Singleton<EyeBlink>.Instance.closeEyes ();

		injection.transform.SetParent (originalParent.transform);

		yield return new WaitForSeconds (0.5f);
		// The syringe was reparented 0.5 s earlier; canMove is set true so that endDrag goes
		// ahead.
		injection.GetComponent<injectionDrag> ().canMove = true;
		injection.GetComponent<injectionDrag> ().endDrag ();

		yield return new WaitForSeconds (0.301f);
		// Starts 0.301 s after endDrag, so the syringe's 0.295 s move back ends before the fade.
		Singleton<Fade>.Instance.fadePrep ();
		Singleton<Fade>.Instance.fadeIn (BrainSurgeryPanel, false);


	}
	/// <summary>
	/// Gives the syringe raycasts back and arms inject, 0.5 s after contact.
	/// </summary>
	void enableraycast () {
		injection.GetComponent<Image> ().raycastTarget = true;
		isCollided = true;
	}
}
