/*
 * Lets the user drag the cracked bone piece and returns it to stationaryPosition on release. It
 * starts locked. cutterCollisionChinSurgery unlocks it after the cut, and
 * brokenboneDishCollisionChinSurgery locks it again on the dish.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class crackedboneDragChinSurgery : MonoBehaviour {
	public Vector3 stationaryPosition;
	Image thisImage;
	public bool canMove;
	bool hasBegun;
	
	void Start () {
		thisImage = GetComponent<Image>();
		// Locked until the cut frees the piece, so beginDrag ignores it before then.
		canMove = false;
	}
	
	void Update () {
		
	}
	
	public void beginDrag(){
		if(canMove && Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete){
			Singleton<SoundControlPanel>.Instance.playToolPickupSound();
			thisImage.raycastTarget=false;
			hasBegun = true;
			// Only a held piece has a live collider that can reach the dish trigger.
			GetComponent<BoxCollider2D>().enabled = true;
			GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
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
			
			GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
			
			StartCoroutine(reset());
			
		}
	}
	
	IEnumerator reset(){
		// The two waits total 0.4s, past the 0.295s return tween, before raycasts resume.
		yield return new WaitForSeconds(0.3f);
		
		yield return new WaitForSeconds(0.1f);
		thisImage.raycastTarget=true;
	}

	
}
