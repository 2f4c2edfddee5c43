/*
 * Handles dragging the small plate in the same way as the large one. beginDrag waits for the tool
 * panel's scale tween, then enables the trigger collider and hint. Drag tracks the pointer, and
 * endDrag turns both off and tweens the plate back to stationaryPosition over 0.295 seconds.
 */
using UnityEngine;
using System.Collections;

public class smallsilverplateDragChinSurgery : MonoBehaviour {

public Vector3 stationaryPosition;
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
		if (canMove && Singleton<toolRegulatorBrainPanel> .Instance.tweenScaleComplete) {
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
			// The z of 10 sets how far from the main camera the pointer is projected.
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
		// The two waits add up to 0.4 seconds, so raycasts return only after the plate is back
		// home.
		yield return new WaitForSeconds (0.3f);
		yield return new WaitForSeconds (0.1f);
		this.thisImage.raycastTarget = true;
	}
}
