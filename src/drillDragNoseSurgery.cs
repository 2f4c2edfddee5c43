using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class drillDragNoseSurgery : MonoBehaviour {
	
	public Vector3 stationaryPosition;
	public Vector3 drillRotation;
	public Image dragImage;
	public Image thisImage;

	public bool canMove;
	
	private bool hasBegun = false;
	/// <summary>
	/// Static and shared by every drill. drillCollisionNoseSurgery sets it on a screw hit; it is
	/// cleared in Start or 0.6s after endDrag.
	/// </summary>
	public static bool hasDrilled = false;

	// Use this for initialization
	void Start ()
	{
		thisImage = GetComponent<Image>();
		canMove = true;
		hasDrilled = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	//----actual dragging ----------

	//begin dragging
	public void beginDrag()
	{

		//if can move is true and tool regulator is complete
		if(canMove && Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete)
		{
			Singleton<SoundControlPanel>.Instance.playToolPickupSound();

			//disable original hint
			thisImage.enabled = false;
			// While the drill is dragged, dragImage shows instead of thisImage; reset swaps them
			// back only when no screw was drilled.
			dragImage.enabled = true;
			
			//disable raycast target to pass through image for which we are waiting a panel to switch
			thisImage.raycastTarget = false;
			dragImage.raycastTarget = false;

			//set hasbegun to true
			hasBegun = true;

			//enable boxcollider
			GetComponent<BoxCollider2D>().enabled = true;

			//straighten the drill by z axis
			iTween.RotateTo(gameObject, iTween.Hash("rotation", drillRotation, "islocal", true, "time", 0.3f));

			//enable totally tool hint
			GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);

		}
	}

	//drag
	public void Drag()
	{
		if(canMove && hasBegun == true)
		{
			//follow mouse
			transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
		}
		
	}
	
	//end drag
	public void endDrag()
	{
		if(canMove && hasBegun == true)
		{
			//disable boxcollider
			GetComponent<BoxCollider2D>().enabled = false;

			//hasBegun to false
			hasBegun = false;
			
			//go back to original position if didnt drill the object
			if(!hasDrilled)
			{
				iTween.MoveTo(gameObject, iTween.Hash("position",stationaryPosition, "islocal", true, "time", 0.295f));
			}

			//anyway rotate to z
			iTween.RotateTo(gameObject, iTween.Hash("rotation",Vector3.zero, "islocal", true, "time", 0.3f));
			
			//disable totally tool hint
			GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);

			//renable raycast target after tween is finished
			StartCoroutine(reset());
		}
	}
	
	/// <summary>
	/// Without drilling, the images swap back at 0.3s; after drilling, hasDrilled clears at 0.6s.
	/// Raycasts come back 0.05s later, at 0.35s or 0.65s.
	/// </summary>
	IEnumerator reset ()
	{
		yield return new WaitForSeconds (0.3f);
		//disable original hint
		if(!hasDrilled)
		{
			thisImage.enabled = true;
			dragImage.enabled = false;
		}

		//if has drilled become back the z axis after some time as to fix screw drilling bugs
		else
		{ 
			yield return new WaitForSeconds (0.3f);
			hasDrilled = false;
		}

		yield return new WaitForSeconds (0.05f);
		//set raycast enabled again
		thisImage.raycastTarget = true;
		dragImage.raycastTarget = true;
	}
	
	
}
