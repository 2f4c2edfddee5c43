/*
 * Handles picking up, moving and dropping the "piodine" jar. The resting image hides and a
 * separate dragImage follows the pointer, while capImage slides to capPosition. hasBegun links
 * beginDrag, Drag and endDrag, so the later two act only after a pickup succeeds. canMove, which
 * piodineCollision also sets, blocks all three.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class piodineDrag : MonoBehaviour 
{
	Image thisImage;

	public Vector3 stationaryPosition;
	public Vector3 capPosition;
	public Vector3 capstationaryPosition;

	public GameObject dragImage;
	public GameObject capImage;

	bool hasBegun;

	public bool canMove;

	// Use this for initialization
	void Start () 
	{
		thisImage = GetComponent<Image>();
		canMove = true;
	}

	// Update is called once per frame
	void Update () 
	{
		
	}

	/// <summary>
	/// A pickup is ignored until toolRegulatorBrainPanel reports tweenScaleComplete. Raycast
	/// targets on both images are turned off, so the dragged copy does not catch pointer events.
	/// </summary>
	public void beginDrag()
	{
		if (canMove) 
		{
			if (Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete == true) 
			{
				Singleton<SoundControlPanel>.Instance.playToolPickupSound ();

				thisImage.enabled = false;
				thisImage.raycastTarget = false;

				dragImage.SetActive (true);
				dragImage.GetComponent<Image>().enabled = true;
				dragImage.GetComponent<Image>().raycastTarget = false;

				hasBegun = true;

				// This collider on the dragged copy is the one that piodineCollision detects.
				dragImage.GetComponent<BoxCollider2D>().enabled = true;
				capImage.GetComponent<Image>().enabled = true;

				iTween.MoveTo(capImage, iTween.Hash("position", capPosition, "islocal", true, "time",  0.2f));
				GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
			}
		}
	}

	public void Drag()
	{
		if (canMove) 
		{
			if (hasBegun == true) 
			{	
				dragImage.transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
			}
		}
	}

	public void endDrag()
	{
		if (canMove) 
		{
			if (hasBegun) 
			{
				dragImage.GetComponent<BoxCollider2D>().enabled = false;
				hasBegun = false;

				iTween.MoveTo (dragImage.gameObject, iTween.Hash ("position", stationaryPosition, "islocal", true, "time", 0.295f));
				GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);

				StartCoroutine (reset ());
			}
		}
	}

	/// <summary>
	/// Restores the images in stages after a drop. The cap returns at 0.2 s and the images swap
	/// back at 0.5 s. Raycasts and dragImage come back at 1.2 s, so no new pickup can start before
	/// the 0.295 s and 0.2 s return tweens finish.
	/// </summary>
	IEnumerator reset()
	{		
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo(capImage, iTween.Hash("position", capstationaryPosition, "islocal", true, "time",  0.2f));

		yield return new WaitForSeconds (0.3f);
		capImage.GetComponent<Image>().enabled = false;
		thisImage.enabled = true;
		dragImage.GetComponent<Image>().enabled = false;

		yield return new WaitForSeconds (0.7f);
		thisImage.raycastTarget = true;
		dragImage.GetComponent<Image>().raycastTarget = true;

		dragImage.SetActive (false);
	}
}
