/*
 * Drives the injection step. A tool tagged "injectionFilled" entering the trigger is locked in
 * place as a child of this object and retagged so it cannot trigger again. Half a second later
 * inject() is allowed to run once. It plays the emptying sprites, closes the eyes, sends the tool
 * back to originalParent and fades in NoseSurgeryPanel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class injectionPrickCollisionNoseSurgery : MonoBehaviour
{
	public GameObject originalParent;
	public GameObject NoseSurgeryPanel;

	public Image[] injectionEmptyingImages;
	public Vector3 collisionPosition;
	public Vector3 collisionRotation;
	public Image Hint;

	GameObject injection;
	bool isCollided;

	void Start ()
	{

	}

	void Update ()
	{

	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "injectionFilled") {
			injection = other.gameObject;
			injection.tag = "Untagged";
			GetComponent<BoxCollider2D> ().enabled = false;
			injection.GetComponent<BoxCollider2D> ().enabled = false;
			Hint.enabled = false;
			Hint.gameObject.GetComponent<hintItem> ().isDone = true;
			injection.GetComponent<injectionDrag> ().canMove = false;
			injection.transform.SetParent (this.transform);
			injection.transform.localPosition = collisionPosition;
			iTween.RotateTo (injection.gameObject, iTween.Hash ("rotation", collisionRotation, "islocal", true));
			// Called by name, so renaming enableraycast breaks this call without a compile error;
			// isCollided stays false until then, so inject() does nothing for 0.5s.
			Invoke ("enableraycast", .5f);
		}
	}

	public void inject ()
	{
		if (isCollided) {
			// Cleared before the coroutine starts, so repeated calls run the sequence only once.
			isCollided = false;
			StartCoroutine (injectionPrick ());
		}
	}

	IEnumerator injectionPrick ()
	{
		yield return new WaitForSeconds (.2f);
		yield return new WaitForSeconds (.5f);
		// With three images, sprites 0, 1 and 2 each show for 0.2s and the sound plays after the
		// last; an empty array skips the loop and plays no sound.
		for (int i = 0; i < injectionEmptyingImages.Length; i++) {
			injection.GetComponent<Image> ().sprite = injectionEmptyingImages [i].sprite;
			yield return new WaitForSeconds (.2f);
			if (i == injectionEmptyingImages.Length - 1) {
				Singleton<SoundControlPanel>.Instance.playInjectionInsertSound ();
				break;
			}
		}
		yield return new WaitForSeconds (.1f);
		Singleton<EyeBlink>.Instance.closeEyes ();

		injection.transform.SetParent (originalParent.transform);
		yield return new WaitForSeconds (.1f);
		// endDrag is called with canMove briefly true so the tool returns home, and canMove is
		// locked again once the wait has passed.
		injection.GetComponent<injectionDrag> ().canMove = true;
		injection.GetComponent<injectionDrag> ().endDrag ();
		yield return new WaitForSeconds (.301f);
		injection.GetComponent<injectionDrag> ().canMove = false;
		Singleton<Fade>.Instance.fadePrep ();
		Singleton<Fade>.Instance.fadeIn (NoseSurgeryPanel, false);
	}

	void enableraycast ()
	{
		injection.GetComponent<Image> ().raycastTarget = true;
		isCollided = true;
	}
}
