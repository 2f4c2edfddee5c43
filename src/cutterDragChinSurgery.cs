/*
 * Drags the cutter with the pointer and returns it to stationaryPosition on release. While it is
 * held, the laser sound plays and the fan images flicker.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class cutterDragChinSurgery : MonoBehaviour {
	public Vector3 stationaryPosition;
	public Image dragImage, fan2, fan3;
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
			Singleton<SoundControlPanel>.Instance.playlaserSound();
			// cutterAnim runs every 0.1s and each call starts a 0.3s cutterFan run. Up to three
			// runs overlap and their steps interleave.
			InvokeRepeating("cutterAnim", 0.0f, 0.1f);
			dragImage.enabled = true;
			dragImage.raycastTarget=false;
			fan2.raycastTarget=false;
			fan3.raycastTarget=false;
			// All four images stop catching raycasts while held; reset turns them back on.
			thisImage.raycastTarget=false;
			hasBegun = true;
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
			Singleton<SoundControlPanel>.Instance.stoplaserSound();
			// Stops new flicker runs; runs already started still finish their 0.3s.
			CancelInvoke("cutterAnim");
			GetComponent<BoxCollider2D>().enabled = false;
			hasBegun = false;
			
			iTween.MoveTo(gameObject, iTween.Hash("position", stationaryPosition, "islocal", true, "time", 0.295f));
			
			GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
			
			StartCoroutine(reset());
			
		}
	}
	
	IEnumerator reset(){
		yield return new WaitForSeconds(0.3f);
		
		yield return new WaitForSeconds(0.1f);
		thisImage.raycastTarget=true;
		dragImage.raycastTarget=true;
		fan2.raycastTarget=true;
		fan3.raycastTarget=true;
	}
	
	void cutterAnim(){
		StartCoroutine(cutterFan());
	}
	
	IEnumerator cutterFan(){
		// Within one run, fan2 shows at 0s and fan3 at 0.1s; fan3 hides at 0.2s and fan2 at 0.3s.
		fan2.enabled = true;
		yield return new WaitForSeconds(0.1f);
		fan3.enabled = true;
		yield return new WaitForSeconds(0.1f);
		fan3.enabled = false;
		yield return new WaitForSeconds(0.1f);
		fan2.enabled = false;
	}
	
}
