/*
 * Drags one of two clip copies from a single tray icon, with the static leftClipAttached picking
 * which. When it is false, dragClips[0] and hints are used; when true, dragClips[1] and hints2.
 * The icon hides during a drag while the copy follows the pointer. On release the copy tweens back
 * and reset swaps the images again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class clipDragChinSurgery : MonoBehaviour {
	public Vector3 stationaryPosition;
	public GameObject[] dragClips;
	public Image dragImage;
	Image thisImage;
	public bool canMove;
	bool hasBegun;
	/// <summary>
	/// Static, so every instance shares it; Start clears it to false.
	/// </summary>
	public static bool leftClipAttached;
	
	void Start () {
		thisImage = GetComponent<Image>();
		leftClipAttached = false;
		canMove = true;
	}
	
	void Update () {
		
	}
	
	public void beginDrag(){
		if(canMove && Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete){
			Singleton<SoundControlPanel>.Instance.playToolPickupSound();
			// The icon hides while the matching clip copy stands in for it under the pointer.
			thisImage.enabled = false;
			
			if(leftClipAttached){
				dragClips[1].GetComponent<Image>().enabled = true;
				dragClips[1].GetComponent<Image>().raycastTarget=false;
				// The copy's collider is on only while it is held.
				dragClips[1].GetComponent<BoxCollider2D>().enabled = true;
			}else{
				dragClips[0].GetComponent<Image>().enabled = true;
				dragClips[0].GetComponent<Image>().raycastTarget=false;
				dragClips[0].GetComponent<BoxCollider2D>().enabled = true;
			}
			thisImage.raycastTarget=false;
			hasBegun = true;
			
			
			if(leftClipAttached){
				GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints2);
			}else{
				GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
			}
			
		}
		
	}
	
	public void Drag(){
		if(canMove && hasBegun){
			if(leftClipAttached){
				dragClips[1].transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10.0f));
			}else{
				dragClips[0].transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10.0f));
			}
			
		}
	}
	
	public void endDrag(){
		if(canMove && hasBegun){
			hasBegun = false;

			
			
			if(leftClipAttached){
				// Both copies return to the same local stationaryPosition.
				iTween.MoveTo(dragClips[1].gameObject, iTween.Hash("position", stationaryPosition, "islocal", true, "time", 0.295f));
			}else{
				iTween.MoveTo(dragClips[0].gameObject, iTween.Hash("position", stationaryPosition, "islocal", true, "time", 0.295f));
			}
			if(leftClipAttached){
				GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints2);
				dragClips[1].GetComponent<BoxCollider2D>().enabled = false;
			}else{
				GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
				dragClips[0].GetComponent<BoxCollider2D>().enabled = false;
			}
			
			
			StartCoroutine(reset());
			
		}
	}
	
	IEnumerator reset(){
		// 0.28s is just before the 0.295s return tween ends, so the icon reappears as the copy
		// arrives.
		yield return new WaitForSeconds(0.28f);
		thisImage.enabled = true;
		
		if(leftClipAttached){
			dragClips[1].GetComponent<Image>().enabled = false;
		}else{
			dragClips[0].GetComponent<Image>().enabled = false;
		}
		
		// Raycasts come back 0.1s later, so a fresh pickup can't start until the image swap is
		// done.
		yield return new WaitForSeconds(0.1f);
		
		thisImage.raycastTarget=true;
		
		if(leftClipAttached){
			dragClips[1].GetComponent<Image>().raycastTarget = true;
		}else{
			dragClips[0].GetComponent<Image>().raycastTarget = true;
		}
		
		
	}
	
}
