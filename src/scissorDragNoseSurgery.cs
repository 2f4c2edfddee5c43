/*
 * Drag handler for the scissor, which also holds the bandage state shared with the collision
 * scripts. The static isHoldingBandage and bandageCut flags pick which hint set beginDrag and
 * endDrag use. The flags also decide whether reset shows the resting image again. Both flags are
 * cleared in Start, and as statics they are shared by every instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Scissor drag.
/// </summary>
public class scissorDragNoseSurgery : MonoBehaviour {
	public Vector3 stationaryPosition;

	 public Image dragImage;
	Image thisImage;

	public bool canMove;
	public bool holdingLeft;
	public bool holdingRight;
	bool hasBegun = false;
	/// <summary>
	/// Set by scissorCollisionNoseSurgery when a bandage piece is picked up; it blocks picking up a
	/// second piece.
	/// </summary>
	public static bool isHoldingBandage;
	/// <summary>
	/// Set by scissorCutCollisionNoseSurgery once the cut animation ends.
	/// </summary>
	public static bool bandageCut;

	void Start () {
		thisImage = GetComponent<Image> ();
		canMove = true;
		isHoldingBandage = false;
		bandageCut = false;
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
				GetComponent<BoxCollider2D> ().enabled = true;
				hasBegun = true;
				// Before the cut the hints set is used; after it, hints2 shows only when nothing
				// is held, and no hint shows while a piece is carried.
				if (bandageCut == true) {
					if (isHoldingBandage == false) {
						GetComponent<HintController> ().EnableHint (GetComponent<HintController> ().hints2);
					}
				} else {
					GetComponent<HintController> ().EnableHint (GetComponent<HintController> ().hints);
				}

			}
		}
	}

	public void Drag () {
		if (canMove && hasBegun) {
			transform.position=Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));
		}
	}

	public void endDrag () {
		if (canMove && hasBegun) {
			GetComponent<BoxCollider2D> ().enabled = false;
			// Mirrors beginDrag's choice, so the set that was enabled is the one disabled unless a
			// piece was picked up mid-drag; the collision script already disables hints2 in that
			// case.
			if (bandageCut == true) {
				if (isHoldingBandage == false) {
					GetComponent<HintController> ().DisableHint (GetComponent<HintController> ().hints2);
				}
			} else {
				GetComponent<HintController> ().DisableHint (GetComponent<HintController> ().hints);
			}

			hasBegun = false;
			iTween.MoveTo (gameObject, iTween.Hash ("position", stationaryPosition, "islocal", true, "time", .295f));
			StartCoroutine (reset ());
		}
	}

	IEnumerator reset () {
		yield return new WaitForSeconds (.3f);
		// While a bandage piece is held, dragImage stays visible and the resting image stays
		// hidden after the return.
		if (isHoldingBandage == false) {
			thisImage.enabled = true;
			dragImage.enabled = false;
		}
		yield return new WaitForSeconds (.05f);
		thisImage.raycastTarget = true;
		dragImage.raycastTarget = true;
	}
}
