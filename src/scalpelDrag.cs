/*
 * Drags the scalpel itself. beginDrag hides the resting image, shows dragImage, enables the
 * trigger collider and rotates the scalpel to scalpelRotation. Drag follows the pointer, and
 * endDrag moves and rotates the scalpel back before starting reset. hasBegun links the three
 * calls, and canMove blocks them while scalpelCollision holds the scalpel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class scalpelDrag : MonoBehaviour 
{
	Image thisImage;

	public Vector3 stationaryPosition;
	public Vector3 scalpelRotation;

	bool hasBegun;

	public bool canMove;

	public Image dragImage;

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

	public void beginDrag()
	{
		if (canMove) 
		{
			if (Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete == true) 
			{
				Singleton<SoundControlPanel>.Instance.playToolPickupSound ();

				thisImage.enabled = false;
				dragImage.enabled = true;

				thisImage.raycastTarget = false;
				dragImage.raycastTarget = false;

				hasBegun = true;

				GetComponent<BoxCollider2D> ().enabled = true;

				// The collider is enabled only while the scalpel is held, so scalpelCollision can
				// react only to a scalpel the player is holding.
				iTween.RotateTo (this.gameObject, iTween.Hash ("rotation", scalpelRotation, "islocal", true, "time", 0.3f));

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
				// The pointer's screen position is converted through the main camera at depth 10,
				// so the scalpel sits under the pointer in world space.
				transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
			}
		}
	}

	public void endDrag()
	{
		if (canMove) 
		{
			if (hasBegun) 
			{
				GetComponent<BoxCollider2D> ().enabled = false;
				hasBegun = false;

				iTween.MoveTo (this.gameObject, iTween.Hash ("position", stationaryPosition, "islocal", true, "time", 0.295f));
				iTween.RotateTo (this.gameObject, iTween.Hash ("rotation", Vector3.zero, "islocal", true, "time", 0.3f));

				GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);

				StartCoroutine (reset ());
			}
		}
	}

	/// <summary>
	/// The images swap back at 0.3 s, just after the 0.295 s return tween ends. Raycasts come back
	/// 0.1 s later, so a new pickup cannot start while the scalpel is still moving.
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
