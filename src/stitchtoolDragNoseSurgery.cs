/*
 * Drag handling for the stitch tool. A drag begins only when the tool may move and the brain-panel
 * regulator reports its scale tween complete. While dragging, the drag image replaces the resting
 * image and the tool follows the pointer. On release the tool tweens back to stationaryPosition
 * and the images are restored after the tween.
 */
using UnityEngine;
using System.Collections;

public class stitchtoolDragNoseSurgery : MonoBehaviour {

	public	Vector3 stationaryPosition;
	UnityEngine.UI.Image thisImage;
	public	UnityEngine.UI.Image dragImage;
	public	bool canMove;
	/// <summary>
	/// Set by beginDrag and cleared by endDrag; Drag and endDrag do nothing unless it is set, so a
	/// drag that never began is ignored.
	/// </summary>
	bool hasBegun;
	// Use this for initialization
	void Start () 
	{
		thisImage = GetComponent < UnityEngine.UI.Image >() ;
		canMove = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	
	
	public void beginDrag()
	{
		if(canMove && Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete)
		{
                Singleton<SoundControlPanel>.Instance.playToolPickupSound();
			thisImage.enabled = false;
			dragImage.enabled = true; 
			// UI raycasts pass through both images while the tool is carried.
			thisImage.raycastTarget = false;
			dragImage.raycastTarget = false;
			hasBegun = true;
			GetComponent<BoxCollider2D>().enabled = true;
		    GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
		}
	}
	
	public void Drag()
	{
		if(canMove && hasBegun)
		{
			// A z of 10 sets the depth from the camera at which the pointer's screen point is
			// converted to a world position.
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
			// The 0.3 s wait outlasts the 0.295 s return tween, so the resting image reappears
			// only once the tool is back.
			yield return new WaitForSeconds(0.3f);
				thisImage.enabled = true;
				dragImage.enabled = false;
			yield return new WaitForSeconds(0.01f);
				thisImage.raycastTarget = true;
				dragImage.raycastTarget = true;

	}
}
