/*
 * Lets the player drag the steel plate and return it to its starting spot on release. Pickup turns
 * off raycasting and turns on the collider, and endDrag reverses this after the 0.295 s return
 * tween.
 */
using UnityEngine;
using System.Collections;

public class steelplateDrag : MonoBehaviour {

	public Vector3 stationaryPosition;

	private UnityEngine.UI.Image thisImage;
	public bool canMove;
	private bool hasBegun;

	void Start () {
		// Any inspector value of stationaryPosition is replaced by the local position at Start.
		// endDrag moves back there in local space.
		stationaryPosition = transform.localPosition;
		canMove = true;
		thisImage = GetComponent<UnityEngine.UI.Image> ();
	}

	void Update () {
	}

	public void beginDrag(){
		if (canMove) {
			Singleton<SoundControlPanel>.Instance.playToolPickupSound();
			thisImage.raycastTarget = false;
			hasBegun = true;
			GetComponent<BoxCollider2D> ().enabled = true;
			GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
		}
	}

	public void Drag(){
		if (canMove && hasBegun) {
			// Converts the mouse position to a world point 10 units in front of the main camera.
			transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10f));
		}
	}

	public void endDrag(){
		if (canMove && hasBegun) {
			GetComponent<BoxCollider2D> ().enabled = false;
			hasBegun = false;
			iTween.MoveTo (gameObject, iTween.Hash ("position", stationaryPosition, "islocal", true, "time", 0.295f));
			GetComponent<HintController> ().DisableHint (GetComponent<HintController> ().hints);
			StartCoroutine (reset ());
		}
	}
	IEnumerator reset(){
		yield return new WaitForSeconds (0.3f);
		thisImage.raycastTarget = true;
	}
} 
