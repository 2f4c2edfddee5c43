/*
 * Fills the empty syringe, which carries the tag "injectionTool", when it touches this object. On
 * contact the syringe is retagged "injectionFilled", parked at collisionPosition under this object
 * and turned to 180 degrees on z. Half a second later enableraycast arms siphon. siphon starts the
 * fill only once: the syringe sprite steps through injectionFillImages, then the syringe goes back
 * through injectionDrag.endDrag. Finally the ToolRegulator takes this object back and scales the
 * syringe.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class injectionCollision : MonoBehaviour
{
	public GameObject originalParent;
	public Image[] injectionFillImages;
	public Vector3 collisionPosition;
	public Image Hint;

	GameObject injection;
	/// <summary>
	/// Set by enableraycast and cleared by siphon, so each contact allows only one fill.
	/// </summary>
	bool isCollided;

	void Start ()
	{
	}

	void Update ()
	{

	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "injectionTool") {
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound ();
			injection = other.gameObject;
			GetComponent<BoxCollider2D> ().enabled = false;

			// The new tag lets injectionPrickCollision accept the syringe, and it makes
			// injectionDrag use hints2.
			injection.tag = "injectionFilled";
			Hint.enabled = false;
			Hint.gameObject.GetComponent<hintItem> ().isDone = true;

			injection.GetComponent<injectionDrag> ().canMove = false;
			injection.transform.SetParent (this.transform);
			injection.transform.localPosition = collisionPosition;

			iTween.RotateTo (injection.gameObject, iTween.Hash ("z", 180, "islocal", true));

			Invoke ("enableraycast", 0.5f);
		}
	}

	public void siphon ()
	{
		if (isCollided) {
			isCollided = false;
			StartCoroutine (fillInjection ());
		}
	}

	IEnumerator fillInjection ()
	{
		yield return new WaitForSeconds (0.5f);

		Singleton<SoundControlPanel>.Instance.playInjectionSuckSound ();
		// Each sprite stays up for 0.2 s; with four images, for example, the fill takes 0.8 s.
		for (int i = 0; i < injectionFillImages.Length; i++) {
			injection.GetComponent<Image> ().sprite = injectionFillImages [i].sprite;
			yield return new WaitForSeconds (0.2f);
			if (i == injectionFillImages.Length - 1)
				break;
		}
		yield return new WaitForSeconds (1f);

		injection.transform.SetParent (originalParent.transform);
		yield return new WaitForSeconds (0.2f);

		// canMove has to be true first, because endDrag does nothing while it is false.
		injection.GetComponent<injectionDrag> ().canMove = true;
		injection.GetComponent<injectionDrag> ().endDrag ();

		// 0.301 s lets endDrag's 0.295 s move back to the tray finish.
		yield return new WaitForSeconds (0.301f);
		Singleton<ToolRegulator>.Instance.takeback (this.gameObject);

		yield return new WaitForSeconds (0.2f);
		StartCoroutine (Singleton<ToolRegulator>.Instance.ScaleTools (injection));


	}

	void enableraycast () {
		injection.GetComponent<Image> ().raycastTarget = true;
		isCollided = true;
	}
}
