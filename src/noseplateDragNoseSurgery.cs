/*
 * Moves the noseplate with the pointer. beginDrag swaps the resting image for dragImage and
 * enables the trigger collider, Drag follows the mouse, and endDrag tweens back to
 * stationaryPosition and restores the images through reset; once the collision script sets canMove
 * false, all three do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class noseplateDragNoseSurgery : MonoBehaviour 
{
	public Vector3 stationaryPosition;
	public Image dragImage;

	private Image thisImage;
	public bool canMove;
	private bool hasBegun;

	// Use this for initialization
	void Start () 
	{
		thisImage = this.GetComponent<Image>();
		canMove = true;
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	public void beginDrag ()
	{
		// A drag starts only after the tool regulator reports its scale tween complete.
		if (canMove && toolRegulatorBrainPanel.Instance.tweenScaleComplete)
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
			// The z of 10 gives ScreenToWorldPoint a depth in front of the main camera; with 0 a
			// perspective camera would return its own position.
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

	/// <summary>
	/// The images swap 0.3 s after release, just after the 0.295 s return tween, and raycasts come
	/// back 0.1 s later.
	/// </summary>
	IEnumerator reset()
	{
		yield return new WaitForSeconds(0.3f);
		thisImage.enabled = true;
		dragImage.enabled = false;
		yield return new WaitForSeconds(0.1f);
		thisImage.raycastTarget = true;
		dragImage.raycastTarget = true;
	}
}
