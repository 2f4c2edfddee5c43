/*
 * Drags the stethoscope by showing dragImage in place of its resting image and restores both after
 * release. Unlike the screw and steel plate, stationaryPosition is not captured at Start, so it
 * must be set in the inspector.
 */
using UnityEngine;
using System.Collections;

public class stethoscopeDrag : MonoBehaviour {

	public Vector3 stationaryPosition;
	public UnityEngine.UI.Image dragImage;
	
	private UnityEngine.UI.Image thisImage;
	public bool canMove;
	private bool hasBegun;
	
	void Start () {
		thisImage = GetComponent<UnityEngine.UI.Image> ();
		canMove = true;
	}
	
	void Update () {
	}
	
	public void beginDrag(){
		if (canMove) {
			Singleton<SoundControlPanel>.Instance.playToolPickupSound();
			// The resting image is hidden and dragImage shown. Both stop taking raycasts until 0.4
			// s after release.
			thisImage.enabled =false;
			dragImage.enabled = true;
			thisImage.raycastTarget = false;
			dragImage.raycastTarget = false;
			hasBegun = true;
			GetComponent<BoxCollider2D> ().enabled = true;
			GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
		}
	}
	
	public void Drag(){
		if (canMove && hasBegun) {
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
		thisImage.enabled = true;
		dragImage.enabled = false;
			// The extra 0.1 s keeps the tool from being picked up just as the images swap back.
			yield return new WaitForSeconds (0.1f);
		thisImage.raycastTarget = true;
		dragImage.raycastTarget = true;
	}
}
