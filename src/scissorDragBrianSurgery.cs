/*
 * Drags the scissor through two phases set by the static flags bandageCut and isHoldingBandage.
 * Start resets these flags, and the collision scripts set them. Before the cut, beginDrag and
 * endDrag show and hide the hints hint. After the cut, they use hints2 while no piece is held.
 * Once a piece is held, no hint is toggled, and reset keeps dragImage showing instead of the
 * resting image.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class scissorDragBrianSurgery : MonoBehaviour 
{
	Image thisImage;

	public Vector3 stationaryPosition;

	bool hasBegun;

	public bool canMove;

	public Image dragImage;

	/// <summary>
	/// This field is static, so both bandage pieces share one value and it limits the scissor to a
	/// single piece.
	/// </summary>
	public static bool isHoldingBandage;
	public bool holdingLeft;
	public bool holdingRight;

	public static bool bandageCut;

	// Use this for initialization
	void Start () {
		thisImage = GetComponent<Image>();
		canMove = true;
		// Start clears the static flags, because static values keep their state when a scene is
		// loaded again.
		isHoldingBandage = false;
		bandageCut = false;
	}

	// Update is called once per frame
	void Update () {
		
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

				GetComponent<BoxCollider2D> ().enabled = true;

				hasBegun = true;

				// If bandageCut is true and a piece is already held, neither hint list is shown.
				if (bandageCut == true) 
				{
					if (isHoldingBandage == false) 
					{
						GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints2);
					}
				}

				else 
				{
					GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
				}
			}
		}
	}

	public void Drag()
	{
		if (canMove) 
		{
			if (hasBegun == true) 
			{	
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

				if (bandageCut == true) 
				{
					if (isHoldingBandage == false) 
					{
						GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints2);
					}
				}

				else 
				{
					GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
				}

				hasBegun = false;

				iTween.MoveTo (this.gameObject, iTween.Hash ("position", stationaryPosition, "islocal", true, "time", 0.295f));

				StartCoroutine (reset ());
			}
		}
	}

	IEnumerator reset()
	{
		yield return new WaitForSeconds (0.3f);
		// While a piece is held, the resting image stays hidden and dragImage stays shown; only
		// the raycasts are restored.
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
