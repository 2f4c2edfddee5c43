/*
 * Drag handling for a white bone piece. The rest position is taken from the local position at
 * Start, the piece follows the pointer while dragged, and it tweens back on release.
 * whiteboneCollisionNoseSurgery stops the piece for good by clearing canMove.
 */
using UnityEngine;
using System.Collections;

public class whiteboneDragNoseSurgery : MonoBehaviour
{
	
	public 	Vector3 stationaryPosition;
	/// <summary>
	/// Local offset under the collision target at which whiteboneCollisionNoseSurgery places this
	/// piece.
	/// </summary>
	public 	Vector3 bonePosition;
	public	UnityEngine.UI.Image thisImage;
	public	bool canMove;
	bool hasBegun;
	// Use this for initialization
	void Start () 
	{
		stationaryPosition = transform.localPosition;
		canMove = true;
		thisImage = GetComponent < UnityEngine.UI.Image >() ;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	
	
	public void beginDrag()
	{
		if(canMove)
		{
                        Singleton<SoundControlPanel>.Instance.playToolPickupSound();
			// There is no drag image here; only this image's raycasts are turned off during the
			// drag.
			thisImage.raycastTarget = false;
			hasBegun = true;
			GetComponent<BoxCollider2D>().enabled = true;
			GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
		}
	}
	
	public void Drag()
	{
		if(canMove && hasBegun)
		{
			transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
		}
		
		
	}
	
	public void endDrag()
	{
		if(canMove && hasBegun)
		{
			GetComponent<BoxCollider2D>().enabled = false;
			hasBegun = false;
			iTween.MoveTo(this.gameObject, iTween.Hash("position", stationaryPosition, "islocal", true ,"time", 0.295f));
			GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
			StartCoroutine(reset());
		}
		
	}
	IEnumerator reset()
	{
		// Raycasts come back 0.3 s after release, just after the 0.295 s return tween.
		yield return new WaitForSeconds(0.3f);
		thisImage.raycastTarget = true;
		
	}
}
