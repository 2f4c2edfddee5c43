/*
 * Makes the tweezer draggable in two states, tracked by the static skinGrabbed. While the flag is
 * false, a drag swaps the resting image for dragImage and reset swaps back. Once skin is grabbed,
 * dragImage shows the skin and stays visible even at rest, until skinCollisionSkinSurgery clears
 * the flag and calls endDrag. Drags start only while canMove is true and toolRegulatorBrainPanel's
 * pulse has finished.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class tweezerDragSkinSurgery : MonoBehaviour
{
	public Vector3 stationaryPosition;
	public Image dragImage;
	Image thisImage;
	public static bool skinGrabbed;
	public bool canMove;
	bool hasBegun;
	bool beganGrabbed;
	// Use this for initialization
	void Start ()
	{
		// Start clears the shared flag, so a newly loaded scene begins with no skin held.
		skinGrabbed = false;
		thisImage = GetComponent<Image> ();
		canMove = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	public void beginDrag()
	{
		if (canMove && Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete)
		{
			Singleton<SoundControlPanel>.Instance.playToolPickupSound ();
			if (!skinGrabbed)
			{
				thisImage.enabled = false;
				dragImage.enabled = true;
			}
			thisImage.raycastTarget = false;
			dragImage.raycastTarget = false;
			hasBegun = true;
			GetComponent<BoxCollider2D> ().enabled = true;
			beganGrabbed = skinGrabbed;
			if (skinGrabbed)
			{
				// hints2 is used while holding skin, hints otherwise. endDrag hides the set shown
				// here, even if the skin was grabbed during the drag.
				GetComponent<HintController> ().EnableHint (GetComponent<HintController>().hints2);
			}
			else
			{
				GetComponent<HintController> ().EnableHint (GetComponent<HintController>().hints);
			}
		}
	}
	public void Drag()
	{
		if (canMove && hasBegun)
		{
			transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));
		}
	}
	public void endDrag()
	{
		if (canMove && hasBegun)
		{
			GetComponent<BoxCollider2D> ().enabled = false;
			hasBegun = false;
			iTween.MoveTo (gameObject,
				iTween.Hash
				("position", stationaryPosition,
					"islocal", true,
					"time", 0.295f)
			);
			if (beganGrabbed)
			{
				GetComponent<HintController> ().DisableHint (GetComponent<HintController>().hints2);
			}
			else
			{
				GetComponent<HintController> ().DisableHint (GetComponent<HintController>().hints);
			}
			StartCoroutine (reset());
		}
	}
	IEnumerator reset()
	{
		yield return new WaitForSeconds (0.3f);
		// While skin is held the images are left as they are, so the tweezer rests showing the
		// skin sprite; either way the raycasts come back 0.1 seconds later.
		if (!skinGrabbed)
		{
			thisImage.enabled = true;
			dragImage.enabled = false;
		}
		yield return new WaitForSeconds (0.1f);
		thisImage.raycastTarget = true;
		dragImage.raycastTarget = true;
	}
}
