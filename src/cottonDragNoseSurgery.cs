using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Drag handlers: a drag starts only when canMove is true and ToolRegulator.tweenScaleComplete is
/// set, and Drag and endDrag act only on a drag that has begun.
/// </summary>
public class cottonDragNoseSurgery : MonoBehaviour {
	
	public Vector3 stationaryPosition;
	public Image secondImage;

	Image thisImage;

	public bool canMove;
	
	private bool hasBegun = false;

	// Use this for initialization
	void Start ()
	{
		thisImage = GetComponent<Image>();
		// canMove also gates endDrag, so a caller that turns it off must turn it back on to send
		// the tool home.
		canMove = true;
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
		if(canMove && Singleton<ToolRegulator>.Instance.tweenScaleComplete)
		{
			Singleton<SoundControlPanel>.Instance.playToolPickupSound();
			
			//disable raycast target to pass through image for which we are waiting a panel to switch
			thisImage.raycastTarget = false;
			secondImage.raycastTarget = false;
			
			//set hasbegun to true
			hasBegun = true;

			//enable boxcollider
			GetComponent<BoxCollider2D>().enabled = true;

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
			
			//go back to original position
			iTween.MoveTo(gameObject, iTween.Hash("position",stationaryPosition, "islocal", true, "time", 0.295f));
			
			//disable totally tool hint
			GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);

			//renable raycast target after tween is finished
			StartCoroutine(reset());
		}
	}

	/// <summary>
	/// Raycasts return 0.4s after endDrag.
	/// </summary>
	IEnumerator reset ()
	{
		yield return new WaitForSeconds (0.3f);
		
		yield return new WaitForSeconds (0.1f);
		//set raycast enabled again
		thisImage.raycastTarget = true;
		secondImage.raycastTarget = true;
	}
	
}
