/*
 * Drag handler for the marker tool. beginDrag works only when canMove is set and
 * toolRegulatorBrainPanel reports its scale tween done. While dragging it swaps the resting image
 * for dragImage and tilts to markerRotation. endDrag tweens position and rotation back and
 * restores both images in reset.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Marker drag.
/// </summary>
public class markerDragNoseSurgery : MonoBehaviour
{
	/// <summary>
	/// Not set in Start, so the return target is whatever value is serialized on the component or
	/// assigned elsewhere.
	/// </summary>
	public Vector3 stationaryPosition;
	public Vector3 markerRotation;
	public Image dragImage;


	Image thisImage;

	public bool canMove;
	bool hasBegun = false;

	void Start ()
	{
		thisImage = GetComponent<Image> ();
		canMove = true;
	}

	void Update ()
	{

	}

	public void beginDrag ()
	{
		if (canMove) {
			if (Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete == true) {
				Singleton<SoundControlPanel>.Instance.playToolPickupSound ();
				thisImage.enabled = false;
				dragImage.enabled = true;
				// Both images stop taking raycasts while the tool is held; reset turns them back
				// on 0.4s after release.
				thisImage.raycastTarget = false;
				dragImage.raycastTarget = false;
				hasBegun = true;
				GetComponent<BoxCollider2D> ().enabled = true;
				iTween.RotateTo (gameObject, iTween.Hash ("rotation", markerRotation, "islocal", true, "time", .3f));
				GetComponent<HintController> ().EnableHint (GetComponent<HintController> ().hints);
			}
		}
	}

	public void Drag ()
	{
		if (canMove && hasBegun) {
			transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10));
		}
	}

	public void endDrag ()
	{
		if (canMove && hasBegun) {
			GetComponent<BoxCollider2D> ().enabled = false;
			hasBegun = false;
			iTween.MoveTo (gameObject, iTween.Hash ("position", stationaryPosition, "islocal", true, "time", .295f));			
			// Rotation returns to zero over 0.3s, alongside the 0.295s move back to
			// stationaryPosition.
			iTween.RotateTo (gameObject, iTween.Hash ("rotation", Vector3.zero, "islocal", true, "time", .3f));
			GetComponent<HintController> ().DisableHint (GetComponent<HintController> ().hints);
			StartCoroutine (reset ());
		}
	}

	IEnumerator reset ()
	{
		yield return new WaitForSeconds (.3f);
		thisImage.enabled = true;
		dragImage.enabled = false;
		// The extra 0.1s after the image swap keeps the tool from being grabbed again right as it
		// lands.
		yield return new WaitForSeconds (.1f);
		thisImage.raycastTarget = true;
		dragImage.raycastTarget = true;
	}
}
