/*
 * Handles the marking stroke. A tool tagged "marker" entering the trigger is pinned at
 * collisionPosition, and 0.75s later markerDrag is enabled. Each markerDrag call moves the marker
 * down and grows this object's fill. Once the marker passes y = -205, nextTool sends it back and
 * the tool tray moves on.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class markerCollisionNoseSurgery : MonoBehaviour
{
	public GameObject markerHint;
	public GameObject originalParent;
	public Vector3 collisionPosition;
	public Image markerImage;
	public Image markerchildImage;

	public bool canDrag;
	Image markerLining;
	GameObject marker;

	void Start ()
	{
		// This object's own Image serves as the line that fills in as the marker moves.
		markerLining = GetComponent<Image> ();
	}

	void Update ()
	{

	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "marker") {
			marker = other.gameObject;
			markerHint.GetComponent<Image> ().enabled = false;
			markerHint.GetComponent<hintItem> ().isDone = true;
			GetComponent<BoxCollider2D> ().enabled = false;
			marker.GetComponent<BoxCollider2D> ().enabled = false;
			marker.GetComponent<markerDragNoseSurgery> ().canMove = false;
			marker.transform.SetParent (this.transform);
			marker.transform.localPosition = collisionPosition;
			StartCoroutine (activateMarkerDraw ());
		}
	}

	IEnumerator activateMarkerDraw ()
	{
		yield return new WaitForSeconds (.75f);
		canDrag = true;
		markerImage.raycastTarget = true;
		markerchildImage.raycastTarget = true;
	}

	public void markerDrag ()
	{
		print ("marker being dragged and can drag is" + canDrag);
		if (canDrag) {
			// Each call moves the marker 11 local units down and adds 0.02 to the fill, which
			// Unity clamps to 1; starting from y = 0, the 19th call reaches -209 and ends the
			// stroke after adding 0.38.
			marker.transform.localPosition = new Vector3 (marker.transform.localPosition.x, marker.transform.localPosition.y - 11, marker.transform.localPosition.z);
			markerLining.fillAmount += .02f;
			if (marker.transform.localPosition.y < -205) {
				markerImage.raycastTarget = false;
				markerchildImage.raycastTarget = false;
				canDrag = false;
				StartCoroutine (nextTool ());
			}
		}
	}

	/// <summary>
	/// Release while canMove was false skipped markerDragNoseSurgery.endDrag, which leaves its
	/// hasBegun set; turning canMove on lets this endDrag call pass its guard, and the 0.301s wait
	/// lets the 0.295s tween finish before the tool is locked again.
	/// </summary>
	IEnumerator nextTool ()
	{
		yield return new WaitForSeconds (.5f);
		marker.transform.SetParent (originalParent.transform);
		marker.GetComponent<markerDragNoseSurgery> ().canMove = true;
		marker.GetComponent<markerDragNoseSurgery> ().endDrag ();
		yield return new WaitForSeconds (.301f);
		marker.GetComponent<markerDragNoseSurgery> ().canMove = false;
		Singleton<toolRegulatorBrainPanel>.Instance.takeback (Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
		yield return new WaitForSeconds (1f);
		Singleton<toolRegulatorBrainPanel>.Instance.browseTool ();
	}
}
