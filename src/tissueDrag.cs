/*
 * Drag handling for the tissue. beginDrag hides the resting image, shows the drag image together
 * with bloodyTissueImage, and enables the trigger collider and hints. Drag follows the pointer,
 * and endDrag tweens the tissue to stationaryPosition and restores images through reset. Drag and
 * endDrag act only after a beginDrag and while canMove holds; tissueCollision reads
 * stationaryPosition and clears canMove when wiping is done.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class tissueDrag : MonoBehaviour {

	public Vector3 stationaryPosition;
	public Image dragImage;
	public Image bloodyTissueImage;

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
		if(canMove == true && ToolRegulator.Instance.tweenScaleComplete == true)
		{
			SoundControlPanel.Instance.playToolPickupSound ();
			thisImage.enabled = false;
			thisImage.raycastTarget = false;

			// The drag image's object is activated here and deactivated again at the end of reset.
			dragImage.gameObject.SetActive (true);
			bloodyTissueImage.enabled = true;
			bloodyTissueImage.raycastTarget = false;
			dragImage.enabled = true;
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
			// A z of 10 keeps the tissue 10 units in front of the main camera.
			this.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10.0f));
		}
	}

	public void endDrag(){
		if(canMove == true && hasBegun == true)
		{
			GetComponent <BoxCollider2D>().enabled = false;
			hasBegun = false;
			iTween.MoveTo(gameObject, iTween.Hash("position", stationaryPosition, "islocal",  true, "time", 0.295f));
			StartCoroutine (reset ());
			GetComponent<HintController> ().DisableHint (GetComponent<HintController> ().hints);
		}
	}

	/// <summary>
	/// Waits past the 0.295 s tween before swapping images. Raycasting and the drag object's
	/// deactivation come 0.1 s later.
	/// </summary>
	IEnumerator reset()
	{
		yield return new WaitForSeconds (0.3f);
		thisImage.enabled = true;
		dragImage.enabled = false;
		bloodyTissueImage.enabled = false;
		yield return new WaitForSeconds (0.1f);
		dragImage.raycastTarget = true;
		bloodyTissueImage.raycastTarget = true;
		dragImage.gameObject.SetActive (false);
		thisImage.raycastTarget = true;
	}
}
