/*
 * Handles dragging the stethoscope, swapping its resting image for dragImage while held. beginDrag
 * turns off both images' raycasts and enables the trigger collider and hint. Drag follows the
 * pointer, and endDrag disables the collider and hint and tweens back to stationaryPosition. reset
 * swaps the images back after 0.3 seconds and restores raycasts 0.1 seconds later.
 */
using UnityEngine;
using System.Collections;

public class stethoscopeDragChin : MonoBehaviour {

public Vector3 stationaryPosition;
public UnityEngine.UI.Image dragImage;
UnityEngine.UI.Image thisImage;
public bool canMove;
bool hasBegun;

	// Use this for initialization
	void Start () {
		thisImage = this.GetComponent <UnityEngine.UI.Image>();
		canMove = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void beginDrag()
	{
		// Only canMove gates this, with no tool-panel check. The collision script clears canMove
		// while the stethoscope is in use.
		if (canMove) {
			Singleton <SoundControlPanel> .Instance.playToolPickupSound();
			thisImage.enabled = false;
			dragImage.enabled = true;
			this.thisImage.raycastTarget = false;
			this.dragImage.raycastTarget = false;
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
		thisImage.enabled = true;
		dragImage.enabled = false;
		yield return new WaitForSeconds (0.1f);
		this.thisImage.raycastTarget = true;
		this.dragImage.raycastTarget = true;
	}
}
