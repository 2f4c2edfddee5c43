/*
 * Lets the laser tool be dragged. beginDrag hides the resting image, shows the drag and beam
 * images, and enables the trigger collider and hints. Drag moves the tool to the pointer, and
 * endDrag tweens it back to stationaryPosition and restores the images through reset. Drag and
 * endDrag act only after a beginDrag, and canMove can lock out all three.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class laserDrag : MonoBehaviour {

	public Image dragImage;
	public Image laserBeamImage;
	public Vector3 stationaryPosition;

	Image thisImage;

	public bool canMove;
	bool hasBegun;
	// Use this for initialization
	void Start () 
	{
		canMove = true;

		thisImage = GetComponent<Image> ();
	}
	
	void Update () 
	{
		
	}

	public void beginDrag()
	{
		// Unlike the other tool drags, pickup here is gated only by canMove.
		if ( canMove == true)
		{
			SoundControlPanel.Instance.playToolPickupSound ();

			thisImage.enabled = false;
			// Raycasting is turned off on every image the tool shows, so none of them takes
			// pointer hits during the drag.
			thisImage.raycastTarget = false;

			dragImage.gameObject.SetActive (true);
			laserBeamImage.enabled = true;
			laserBeamImage.raycastTarget = false;
			dragImage.enabled = true;
			dragImage.raycastTarget = false;
			hasBegun = true;

			GetComponent<BoxCollider2D> ().enabled = true;

			GetComponent<HintController> ().EnableHint (GetComponent<HintController> ().hints);
		}
	}

	public void Drag()
	{
		if(canMove == true && hasBegun == true)
		{
			// A z of 10 places the tool 10 world units in front of the main camera, at the
			// pointer's screen spot.
			this.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10.0f));
		}
	}

	public void endDrag(){
		if(canMove == true && hasBegun == true)
		{
			GetComponent<BoxCollider2D> ().enabled = false;
			GetComponent<HintController> ().DisableHint (GetComponent<HintController> ().hints);
			hasBegun = false;
			// The 0.295 s tween finishes just before reset's first 0.3 s wait ends.
			iTween.MoveTo (gameObject, iTween.Hash ("position", stationaryPosition, "islocal", true, "time", 0.295f));
			StartCoroutine (reset ());

		}
	}

	/// <summary>
	/// Images swap only once the tool is back. Raycasting and the drag image's object return 0.1 s
	/// later, 0.4 s after the release.
	/// </summary>
	IEnumerator reset()
	{
		yield return new WaitForSeconds (0.3f);
		thisImage.enabled = true;
		dragImage.enabled = false;
		laserBeamImage.enabled = false;
		yield return new WaitForSeconds (0.1f);
		laserBeamImage.raycastTarget = true;
		dragImage.raycastTarget = true;
		dragImage.gameObject.SetActive (false);
		thisImage.raycastTarget = true;
	}
}
