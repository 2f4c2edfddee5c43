/*
 * Drags the tweezer with the pointer and returns it to stationaryPosition on release. The static
 * skinGrabbed chooses between two modes. When it is false, the tray image swaps to dragImage and
 * hints show. When it is true, the images stay as they are and hints2 shows.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;



public class tweezerDrag : MonoBehaviour {
	/// <summary>
	/// Static and shared by every instance; Start clears it.
	/// </summary>
	public static bool skinGrabbed;
	public Vector3 stationaryPosition;
	public Vector3 scalpelRotation;
	public Image dragImage;
	Image thisImage;
	public bool canMove;
	bool hasBegun;
	/// <summary>
	/// Holds skinGrabbed as it was when beginDrag ran.
	/// </summary>
	bool beganGrabbed;
	
	void Start () {
		skinGrabbed = false;
		thisImage = GetComponent<Image>();
		canMove = true;
	}
	
	void Update () {
		
	}
	
	public void beginDrag(){
		if(canMove && Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete){
			Singleton<SoundControlPanel>.Instance.playToolPickupSound();
			if(!skinGrabbed){
				thisImage.enabled = false;
				dragImage.enabled = true;
			}
			thisImage.raycastTarget=false;
			dragImage.raycastTarget=false;
			hasBegun = true;
			GetComponent<BoxCollider2D>().enabled = true;

			beganGrabbed = skinGrabbed;
			if(skinGrabbed){
				GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints2);
			}else{
				GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
			}
		}

	}
	
	public void Drag(){
		if(canMove && hasBegun){
			transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10.0f));
		}
	}
	
	public void endDrag(){
		if(canMove && hasBegun){
			GetComponent<BoxCollider2D>().enabled = false;
			hasBegun = false;
			
			iTween.MoveTo(gameObject, iTween.Hash("position", stationaryPosition, "islocal", true, "time", 0.295f));
			
			// Hides the set that beginDrag showed, even if the skin was grabbed since.
			if(beganGrabbed){
				GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints2);
			}else{
				GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
			}
			StartCoroutine(reset());
			
		}
	}
	
	IEnumerator reset(){
		yield return new WaitForSeconds(0.3f);
		// If the skin is grabbed by the time this runs, dragImage stays shown after the return
		// instead of swapping back.
		if(!skinGrabbed){
			thisImage.enabled = true;
			dragImage.enabled = false;
		}
		// Raycasts resume 0.4s after release, once the 0.295s return tween is done.
		yield return new WaitForSeconds(0.1f);
		thisImage.raycastTarget=true;
		dragImage.raycastTarget=true;
	}

	
}
