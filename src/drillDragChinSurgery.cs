/*
 * Drags the drill with the pointer, tilting it to drillRotation while held. The static hasDrilled,
 * set by drillCollisionChinSurgery, decides whether a release sends the drill home or leaves it in
 * place.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class drillDragChinSurgery : MonoBehaviour {
	public Vector3 stationaryPosition,  drillRotation;
	public Image dragImage;
	/// <summary>
	/// Public so drillCollisionChinSurgery can switch off its raycasts after the last screw.
	/// </summary>
	public Image thisImage;
	public bool canMove;
	bool hasBegun;
	public static bool hasDrilled;
	
	void Start () {
		thisImage = GetComponent<Image>();
		// Begins with the tray image ignoring raycasts.
		thisImage.raycastTarget = false;
		canMove = true;
		hasDrilled = false;
	}
	
	void Update () {
		
	}
	
	public void beginDrag(){
		if(canMove && Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete){
			Singleton<SoundControlPanel>.Instance.playToolPickupSound();
			thisImage.enabled = false;
			dragImage.enabled = true;
			thisImage.raycastTarget=false;
			dragImage.raycastTarget=false;
			hasBegun = true;
			GetComponent<BoxCollider2D>().enabled = true;
			iTween.RotateTo(gameObject, iTween.Hash("rotation", drillRotation, "islocal", true, "time", 0.3f));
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
			// After a drill only the tilt is undone, and the drill stays where the screw left it.
			if(hasDrilled){
				iTween.RotateTo(gameObject, iTween.Hash("rotation", Vector3.zero, "islocal", true, "time", 0.3f));
			}else{
				iTween.MoveTo(gameObject, iTween.Hash("position", stationaryPosition, "islocal", true, "time", 0.295f));
				iTween.RotateTo(gameObject, iTween.Hash("rotation", Vector3.zero, "islocal", true, "time", 0.3f));
			}
			
			GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
			
			StartCoroutine(reset());
			
		}
	}
	
	IEnumerator reset(){
		yield return new WaitForSeconds(0.3f);
		// With no drill, the tray image comes back. Otherwise the drag image stays shown and
		// hasDrilled clears 0.3s later, so the next release returns the drill home.
		if(!hasDrilled){
			thisImage.enabled = true;
			dragImage.enabled = false;
		}else{
			yield return new WaitForSeconds(0.3f);
			hasDrilled = false;
		}
		yield return new WaitForSeconds(0.1f);
		thisImage.raycastTarget=true;
		dragImage.raycastTarget=true;
	}
}
