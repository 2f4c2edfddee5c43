/*
 * Drag handling for the scissors. beginDrag shows the drag image and enables the trigger collider
 * and one of two hint lists; Drag follows the pointer, and endDrag tweens the scissors home and
 * restores images through reset. scissorsCollision drives it from outside: it sets bandagesCut,
 * toggles canMove, calls endDrag and sets the static isHoldingBandage flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class scissorDrag : MonoBehaviour
{
	public Vector3 stationaryPosition;
	public Image dragImage;

	Image thisImage;

	public bool canMove;
	/// <summary>
	/// Once true, hints2 is used instead of hints; scissorsCollision sets it when the cut begins.
	/// </summary>
	public bool bandagesCut;
	bool hasBegun;

	/// <summary>
	/// Static, so one value is shared by every instance. Start clears it.
	/// </summary>
	public static bool isHoldingBandage;
	// Use this for initialization
	void Start () 
	{
		bandagesCut = false;
		thisImage = GetComponent<Image> ();
		canMove = true;
		isHoldingBandage = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void beginDrag()
	{
		// Pickup also waits for ToolRegulator's tweenScaleComplete flag.
		if (canMove == true && ToolRegulator.Instance.tweenScaleComplete == true)
		{
			SoundControlPanel.Instance.playToolPickupSound();
			thisImage.enabled = false;
			dragImage.enabled = true;
			thisImage.raycastTarget = false;
			dragImage.raycastTarget = false;
			GetComponent <BoxCollider2D>().enabled = true;
			hasBegun = true;
			if (bandagesCut == true)
			{
				GetComponent<HintController> ().EnableHint (GetComponent<HintController> ().hints2);
			}
			else 
			{
				GetComponent<HintController> ().EnableHint (GetComponent<HintController> ().hints);
			}
		}
	}

	public void Drag()
	{
		if(canMove == true && hasBegun == true)
		{
			this.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10.0f));
		}
	}

	public void endDrag(){
		if(canMove == true && hasBegun == true)
		{
			GetComponent <BoxCollider2D>().enabled = false;
			// The list is chosen from bandagesCut at release time, which can differ from its value
			// at pickup.
			if (bandagesCut == true) 
			{
				GetComponent<HintController> ().DisableHint (GetComponent<HintController> ().hints2);
			}
			else 
			{
				GetComponent<HintController> ().DisableHint (GetComponent<HintController> ().hints);
			}
			hasBegun = false;
			iTween.MoveTo(gameObject, iTween.Hash("position", stationaryPosition, "islocal",  true, "time", 0.295f));
			StartCoroutine(reset ());
		}
	}

	IEnumerator reset()
	{
		yield return new WaitForSeconds (0.3f);
		// While a bandage piece is held, the drag image stays shown and the resting image hidden
		// after the return.
		if (isHoldingBandage == false)
		{
			thisImage.enabled = true;
			dragImage.enabled = false;
		}
		yield return new WaitForSeconds (0.1f);
		thisImage.raycastTarget = true;
		dragImage.raycastTarget = true;
	}
}
