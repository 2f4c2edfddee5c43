/*
 * Drags the stitch tool with the pointer. beginDrag swaps to the drag image, turns on the trigger
 * and shows hints. Drag follows the pointer, and endDrag tweens the tool back while reset restores
 * the images.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class stitchtoolDragChinSurgery : MonoBehaviour
{
	
	public Vector3 stationaryPosition;
	public Image dragImage;
	private Image thisImage;
	public bool canMove;
	private bool hasBegun = false;
	// Use this for initialization
	void Start () 
	{
		thisImage=GetComponent<Image> ();
		canMove = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	public void beginDrag()
	{
		// Pickup waits for toolRegulatorBrainPanel's tweenScaleComplete, so the tool cannot be
		// grabbed during its pulse.
		if (canMove && Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete)
		{
			Singleton<SoundControlPanel>.Instance.playToolPickupSound ();
			thisImage.enabled = false;
			dragImage.enabled = true;
			thisImage.raycastTarget = false;
			dragImage.raycastTarget = false ;
			hasBegun = true;
			GetComponent<BoxCollider2D>().enabled = true;
			GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
		}
		
	}
	public void Drag()
	{
		if (canMove && hasBegun) 
		{
			this.gameObject.transform.position= Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));
		}
	}
	public void endDrag()
	{
		// hasBegun ignores a release with no started drag, such as one blocked by the check in
		// beginDrag.
		if(canMove && hasBegun)
		{
			GetComponent<BoxCollider2D> ().enabled = false;
			hasBegun = false;
			iTween.MoveTo(this.gameObject,iTween.Hash("position",stationaryPosition,"islocal" ,true,"time",0.295f));
			GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
			StartCoroutine (reset());
		}
	}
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
