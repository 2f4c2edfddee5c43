/*
 * Handles the cutting stroke, following the marker step's pattern. A tool tagged "scalpel" is
 * pinned at collisionPosition, and 0.75s later each scalpelDrag call moves it down 11 units and
 * adds 0.02 fill. Past y = -205 it fades out the marker line and returns the scalpel. It then
 * advances the tray, starts the nostril bleeding and shows the cut object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class scalpelCollisionNoseSurgery : MonoBehaviour
{
	public GameObject scalpelHint;
	public GameObject originalParent;
	public GameObject noseCutHiddenGameObject;
	public Vector3 collisionPosition;
	public Image scalpelImage;
	public Image scalpelchildImage;
	public Image markerImage;

	public bool canDrag;
	Image scalpelLining;
	GameObject scalpel;

	void Start ()
	{
		scalpelLining = GetComponent<Image> ();
	}

	void Update ()
	{

	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "scalpel") {
			scalpel = other.gameObject;
			scalpelHint.GetComponent<Image> ().enabled = false;
			scalpelHint.GetComponent<hintItem> ().isDone = true;
			GetComponent<BoxCollider2D> ().enabled = false;
			scalpel.GetComponent<BoxCollider2D> ().enabled = false;
			// Locking canMove makes the player's own release skip endDrag, so hasBegun on the
			// scalpel stays set until nextTool calls endDrag.
			scalpel.GetComponent<scalpelDragNoseSurgery> ().canMove = false;

			scalpel.transform.SetParent (this.transform);
			scalpel.transform.localPosition = collisionPosition;
			StartCoroutine (activatescalpelDraw ());
		}
	}

	IEnumerator activatescalpelDraw ()
	{
		yield return new WaitForSeconds (.75f);
		canDrag = true;
		scalpelImage.raycastTarget = true;
		scalpelchildImage.raycastTarget = true;
	}

	public void scalpelDrag ()
	{
		if (canDrag) {
			scalpel.transform.localPosition = new Vector3 (scalpel.transform.localPosition.x, scalpel.transform.localPosition.y - 11, scalpel.transform.localPosition.z);
			scalpelLining.fillAmount += .02f;
			if (scalpel.transform.localPosition.y < -205) {
				// The marker line fades to zero alpha over 0.5s, ignoring time scale, when the cut
				// completes.
				markerImage.CrossFadeAlpha (0f, .5f, false);
				scalpelImage.raycastTarget = false;
				scalpelchildImage.raycastTarget = false;
				canDrag = false;
				StartCoroutine (nextTool ());
			}
		}
	}

	IEnumerator nextTool ()
	{
		yield return new WaitForSeconds (.5f);
		scalpel.transform.SetParent (originalParent.transform);
		// canMove is set just long enough for endDrag to pass its guard; the 0.301s wait covers
		// the 0.295s return tween before the scalpel is locked.
		scalpel.GetComponent<scalpelDragNoseSurgery> ().canMove = true;
		scalpel.GetComponent<scalpelDragNoseSurgery> ().endDrag ();
		yield return new WaitForSeconds (.301f);
		scalpel.GetComponent<scalpelDragNoseSurgery> ().canMove = false;
		Singleton<toolRegulatorBrainPanel>.Instance.takeback (Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
		yield return new WaitForSeconds (1f);
		Singleton<toolRegulatorBrainPanel>.Instance.browseTool ();
		// These run only after the tray has been taken back and browseTool called, 1.8s after the
		// stroke ends.
		Singleton<NostrilbloodController>.Instance.nostrilDrip ();
		noseCutHiddenGameObject.SetActive (true);

	}
}
