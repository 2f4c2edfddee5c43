/*
 * Drags a screw with the pointer, swapping this image for dragImage while it is held. beginDrag
 * enables the trigger collider and Drag follows the mouse. endDrag tweens back over 0.295 s to the
 * local position captured at Start, and reset swaps the images back after 0.3 s.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class screwDragNoseSurgery : MonoBehaviour 
{
	private Vector3 stationaryPosition;
	public Image dragImage;

	private Image thisImage;
	public bool canMove;
	private bool hasBegun;

	// Use this for initialization
	void Start () 
	{
		// stationaryPosition is private and set only here, so each return goes to the screw's
		// starting spot.
		stationaryPosition = this.transform.localPosition;
		thisImage = this.GetComponent<Image>();

		canMove = true;
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	public void beginDrag ()
	{
		// Unlike the noseplate and piodine drags, no tool regulator flag is checked here.
		if (canMove)
		{
			SoundControlPanel.Instance.playToolPickupSound ();
			thisImage.enabled = false;
			dragImage.enabled = true;

			thisImage.raycastTarget = false;
			dragImage.raycastTarget = false;

			hasBegun = true;
			this.GetComponent<BoxCollider2D>().enabled = true;
			this.GetComponent<HintController>().EnableHint (this.GetComponent<HintController>().hints);
		}
	}

	public void Drag ()
	{
		if (canMove && hasBegun)
		{
			this.transform.position = Camera.main.ScreenToWorldPoint( new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10) );
		}
	}

	public void endDrag ()
	{
		if (canMove && hasBegun)
		{
			this.GetComponent<BoxCollider2D>().enabled = false;
			hasBegun = false;
			iTween.MoveTo (this.gameObject, iTween.Hash ("position", stationaryPosition, "islocal", true, "time", 0.295f));
			this.GetComponent<HintController>().DisableHint (this.GetComponent<HintController>().hints);
			StartCoroutine(reset());
		}
	}

	IEnumerator reset()
	{
		yield return new WaitForSeconds(0.3f);
		thisImage.enabled = true;
		dragImage.enabled = false;
		yield return new WaitForSeconds(0.01f);
		// Raycast targets come back 0.31 s after release, just after the 0.295 s return tween.
		thisImage.raycastTarget = true;
		dragImage.raycastTarget = true;
	}
}
