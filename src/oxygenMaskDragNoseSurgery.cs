/*
 * Drag handler for the oxygen mask, with the same begin, drag, end and reset cycle as the other
 * tools. beginDrag is gated on ToolRegulator's tweenScaleComplete rather than
 * toolRegulatorBrainPanel's, and it plays no pickup sound.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Oxygen mask drag.
/// </summary>
public class oxygenMaskDragNoseSurgery : MonoBehaviour {
	public Vector3 stationaryPosition;

	 public Image dragImage;
	Image thisImage;

	public bool canMove;
	bool hasBegun = false;

	void Start () {
		thisImage = GetComponent<Image> ();
		canMove = true;
	}

	void Update () {

	}

	public void beginDrag () {
		if (canMove) {
			// Unless the scale tween has finished, beginDrag leaves hasBegun false, so Drag and
			// endDrag ignore the gesture.
			if (Singleton<ToolRegulator>.Instance.tweenScaleComplete == true ) {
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
	/// Shows the resting image after 0.3s, once the 0.295s return tween is done, and restores
	/// raycasts 0.1s after that.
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
