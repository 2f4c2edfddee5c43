/*
 * Lets the user drag the bandage with the pointer and snaps it back to stationaryPosition on
 * release. bandageCollisionChinSurgery clears canMove while it uses the bandage.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class bandageDragChinSurgery : MonoBehaviour {
	public Vector3 stationaryPosition;
	Image thisImage;
	public bool canMove;
	bool hasBegun;
	
	void Start () {
		thisImage = GetComponent<Image>();
		canMove = true;
	}
	
	void Update () {
		
	}
	
	public void beginDrag(){
		if(canMove && Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete){
			Singleton<SoundControlPanel>.Instance.playToolPickupSound();
			// With raycastTarget off, the held image stops catching pointer events; reset turns it
			// back on.
			thisImage.raycastTarget=false;
			hasBegun = true;
			// The collider is live only while held, so only a carried bandage can reach the
			// collision trigger.
			GetComponent<BoxCollider2D>().enabled = true;
			GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
		}

	}
	
	public void Drag(){
		if(canMove && hasBegun){
			// A z of 10 is the distance from the camera at which the pointer is placed in world
			// space.
			transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10.0f));
		}
	}
	
	public void endDrag(){
		if(canMove && hasBegun){
			GetComponent<BoxCollider2D>().enabled = false;
			hasBegun = false;
			
			iTween.MoveTo(gameObject, iTween.Hash("position", stationaryPosition, "islocal", true, "time", 0.295f));
			
			GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
			
			StartCoroutine(reset());
			
		}
	}
	
	IEnumerator reset(){
		// The two waits total 0.4s, so the 0.295s return tween finishes before the bandage can be
		// picked again.
		yield return new WaitForSeconds(0.3f);
		
		yield return new WaitForSeconds(0.1f);
		thisImage.raycastTarget=true;
	}

	
}
