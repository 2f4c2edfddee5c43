/*
 * Lets the player drag a UI image and snaps it home afterwards: beginDrag lifts it under
 * outerParent and turns on its collider and hints, Drag follows the pointer, and endDrag returns
 * it under maskParent and tweens it back. Drag and endDrag act only after beginDrag has run while
 * canMove was true.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Bloody bone drag.
/// </summary>
public class bloodyBoneDragNoseSurgery : MonoBehaviour
{
	public GameObject maskParent;
	public GameObject outerParent;
	public Vector3 stationaryPosition;

	public Image thisImage;

	public bool canMove;
	bool hasBegun = false;

	void Start ()
	{
		// Taken in Start, so it is the local position under the starting parent; the return tween
		// treats it as local under maskParent.
		stationaryPosition = this.transform.localPosition;
		canMove = true;
		thisImage = GetComponent<Image> ();
	}

	void Update () {

	}

	public void beginDrag ()
	{
		if (canMove) {
			Singleton<SoundControlPanel>.Instance.playToolPickupSound ();
			gameObject.transform.SetParent (outerParent.transform);
			thisImage.raycastTarget = false;
			hasBegun = true;
			GetComponent<BoxCollider2D> ().enabled = true;
			GetComponent<HintController> ().EnableHint (GetComponent<HintController> ().hints);
		}
	}

	public void Drag ()
	{
		if (canMove && hasBegun) {
			// The z of 10 is the distance from the camera at which the screen point is turned into
			// a world point.
			transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10));
		}
	}

	public void endDrag ()
	{
		if (canMove && hasBegun) {
			GetComponent<BoxCollider2D> ().enabled = false;
			hasBegun = false;
			gameObject.transform.SetParent (maskParent.transform);
			iTween.MoveTo (gameObject, iTween.Hash ("position", stationaryPosition, "islocal", true, "time", .295f));
			GetComponent<HintController> ().DisableHint (GetComponent<HintController> ().hints);
			StartCoroutine (reset ());
		}
	}

	IEnumerator reset ()
	{
		// 0.3s outlasts the 0.295s return tween, so the image takes pointer hits again only after
		// it has settled.
		yield return new WaitForSeconds (.3f);
		thisImage.raycastTarget = true;
	}
}
