/*
 * Drag handler for the marker. beginDrag swaps the resting image for dragImage, tilts the tool to
 * markerRotation, enables its collider and shows the hints. Drag follows the pointer. endDrag
 * moves the tool back to stationaryPosition, rotates it to zero and hides the hints. Drag and
 * endDrag need both hasBegun and canMove, so a collision handler that clears canMove freezes the
 * tool where it is. reset swaps the images back after 0.3 s and restores raycasts 0.1 s later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class markerDragSkinSurgery : MonoBehaviour {
	
	private Image thisImage;
	public Vector3 stationaryPosition;
	public Vector3 markerRotation;
	public Image dragImage;
	public bool canMove;
	private bool hasBegun;
	
	void Start () {
		thisImage = GetComponent<Image>();
		canMove = true;
	}
	
	void Update () {
	}
	
	public void beginDrag() {
		// tweenScaleComplete on the panel singleton must be true, so a pick-up before that flag is
		// set is ignored.
		if(canMove == true && Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete == true) {
			Singleton<SoundControlPanel>.Instance.playToolPickupSound();
			thisImage.enabled = false;
			dragImage.enabled = true;
			thisImage.raycastTarget = false;
			dragImage.raycastTarget = false;
			hasBegun = true;
			GetComponent<BoxCollider2D>().enabled = true;
			iTween.RotateTo(gameObject, iTween.Hash("rotation", markerRotation, "islocal", true, "time", 0.3f));
			GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
		}
	}
	
	public void Drag() {
		if(canMove == true && hasBegun == true) {
			transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));
		}
	}
	
	public void endDrag() {
		if(canMove == true && hasBegun == true) {
			GetComponent<BoxCollider2D>().enabled = false;
			hasBegun = false;
			iTween.MoveTo(gameObject, iTween.Hash("position", stationaryPosition, "islocal", true, "time", 0.295f));
			iTween.RotateTo(gameObject, iTween.Hash("rotation", Vector3.zero, "islocal", true, "time", 0.3f));
			GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
			StartCoroutine(reset());
		}
	}

    System.Collections.IEnumerator reset () {
		yield return new WaitForSeconds(0.3f);
		thisImage.enabled = true;
		dragImage.enabled = false;
		yield return new WaitForSeconds(0.1f);
		thisImage.raycastTarget = true;
		dragImage.raycastTarget = true;
    }
}
