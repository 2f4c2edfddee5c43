/*
 * Handles dragging a screw. beginDrag enables the trigger collider and hint, and Drag follows the
 * pointer. endDrag tweens the screw back to the local position recorded in Start, and reset
 * restores raycasts 0.3 seconds later. Unlike the plate handlers, beginDrag does not wait on the
 * tool panel.
 */
using UnityEngine;
using System.Collections;

public class screwDragChinSurgery : MonoBehaviour {

public Vector3 stationaryPosition;
UnityEngine.UI.Image thisImage;
public bool canMove;
bool hasBegun;

	// Use this for initialization
	void Start () {
		stationaryPosition = transform.localPosition;
		canMove = true;
	}
	
	// Update is called once per frame
	void Update () {
		// thisImage is assigned here each frame, so beginDrag depends on at least one Update
		// having run.
		thisImage = this.GetComponent <UnityEngine.UI.Image>();
	}

	public void beginDrag()
	{
		if (canMove) {
			Singleton <SoundControlPanel> .Instance.playToolPickupSound();
			this.thisImage.raycastTarget = false;
			hasBegun = true;
			this.GetComponent<BoxCollider2D>().enabled = true;
			this.GetComponent<HintController>().EnableHint (this.GetComponent<HintController>().hints);
		}
	}

	public void Drag()
	{
		if (canMove && hasBegun) {
		transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
		}
	}

	public void endDrag()
	{
		if (canMove && hasBegun) {
			this.GetComponent<BoxCollider2D>().enabled = false;
			hasBegun = false;
			iTween.MoveTo (this.gameObject, iTween.Hash ("position", stationaryPosition, "islocal", true, "time", 0.295f));
			this.GetComponent<HintController>().DisableHint (this.GetComponent<HintController>().hints);
			StartCoroutine (reset ());
		}
	}

	IEnumerator reset()
	{
		yield return new WaitForSeconds (0.3f);
		this.thisImage.raycastTarget = true;
	}
}
