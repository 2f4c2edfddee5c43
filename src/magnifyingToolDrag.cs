/*
 * Drag handling for the magnifying tool. beginDrag shows the drag image and enables the trigger
 * collider and hints, Drag follows the pointer, and endDrag tweens the tool home and restores
 * images through reset. Drag and endDrag act only after a beginDrag and while canMove holds;
 * magnifyingCollision clears canMove while it takes over.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class magnifyingToolDrag : MonoBehaviour {

	public Vector3 stationaryPosition;
	public Image dragImage;

	Image thisImage;

	public bool canMove;
	bool hasBegun;
	// Use this for initialization
	void Start () 
	{
		thisImage = GetComponent<Image> ();
		canMove = true;
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	public void beginDrag()
	{
		// Pickup also waits for ToolRegulator's tweenScaleComplete flag.
		if (canMove == true && ToolRegulator.Instance.tweenScaleComplete ==true)
		{
			SoundControlPanel.Instance.playToolPickupSound();
			thisImage.enabled = false;
			dragImage.enabled = true;
			thisImage.raycastTarget = false;
			dragImage.raycastTarget = false;
			hasBegun = true;
			GetComponent <BoxCollider2D>().enabled = true;
			GetComponent<HintController> ().EnableHint (GetComponent<HintController> ().hints);

		}
	}

	public void Drag()
	{
		if(canMove == true && hasBegun == true)
		{
			// A z of 10 keeps the tool 10 units in front of the main camera.
			this.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10.0f));
		}
	}

	public void endDrag(){
		if(canMove == true && hasBegun == true)
		{
			GetComponent <BoxCollider2D>().enabled = false;
			hasBegun = false;
			iTween.MoveTo(gameObject, iTween.Hash("position", stationaryPosition, "islocal",  true, "time", 0.295f));
			GetComponent<HintController> ().DisableHint (GetComponent<HintController> ().hints);
			StartCoroutine(reset ());
		}
	}

	/// <summary>
	/// Waits past the 0.295 s return tween before swapping images, then 0.1 s more before pointer
	/// hits return.
	/// </summary>
	IEnumerator reset()
	{
		yield return new WaitForSeconds (0.3f);
		thisImage.enabled = true;
		dragImage.enabled = false;
		yield return new WaitForSeconds (0.1f);
		thisImage.raycastTarget = true;
		dragImage.raycastTarget = true;
	}
}
