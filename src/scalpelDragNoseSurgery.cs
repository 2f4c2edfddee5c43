/*
 * Drag handler for the scalpel: beginDrag, gated on toolRegulatorBrainPanel's scale tween, plays
 * the pickup sound, swaps to dragImage and turns on the collider and hints. Drag follows the
 * pointer, and endDrag tweens back to stationaryPosition. reset restores the resting image and
 * raycasts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Scalpel drag.
/// </summary>
public class scalpelDragNoseSurgery : MonoBehaviour {
	public Vector3 stationaryPosition;

	public Image dragImage;
	Image thisImage;

	public bool canMove;
	/// <summary>
	/// Set only by a beginDrag that passes both checks and cleared by endDrag; Drag and endDrag
	/// need it, so a rejected pickup leaves them doing nothing.
	/// </summary>
	bool hasBegun = false;

	void Start () {
		thisImage = GetComponent<Image> ();
		canMove = true;
	}

	void Update () {

	}

	public void beginDrag () {
		if (canMove) {
			if (Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete == true ) {
				Singleton<SoundControlPanel>.Instance.playToolPickupSound ();
				thisImage.enabled = false;
				dragImage.enabled = true;
				thisImage.raycastTarget = false;
				dragImage.raycastTarget = false;
				hasBegun = true;
				GetComponent<BoxCollider2D> ().enabled = true;
				GetComponent<HintController> ().EnableHint (GetComponent<HintController> ().hints);
			}
		}
	}

	public void Drag () {
		if (canMove && hasBegun) {
			// The z of 10 is the camera distance used to turn the pointer position into a world
			// point.
			transform.position=Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));
		}
	}

	public void endDrag () {
		if (canMove && hasBegun) {
			GetComponent<BoxCollider2D> ().enabled = false;
			hasBegun = false;
			iTween.MoveTo (gameObject, iTween.Hash ("position", stationaryPosition, "islocal", true, "time", .295f));
			GetComponent<HintController> ().DisableHint (GetComponent<HintController> ().hints);
			StartCoroutine (reset ());
		}
	}

	/// <summary>
	/// Waits past the 0.295s tween before swapping images, then 0.1s more before the tool can be
	/// hit again.
	/// </summary>
	IEnumerator reset () {
		yield return new WaitForSeconds (.3f);
		thisImage.enabled = true;
		dragImage.enabled = false;
		yield return new WaitForSeconds (.1f);
		thisImage.raycastTarget = true;
		dragImage.raycastTarget = true;
	}
}
