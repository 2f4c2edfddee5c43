/*
 * Sits on the drill beside drillDragChinSurgery and drives screw drilling. Each "screwFit" trigger
 * locks the drill onto that screw and starts drillMachine, which spins the screw for 0.96s. After
 * the first screw the drill is handed back in place. After the second, the drill is locked, the
 * wound narrows, the clip groups move and the tool panel advances.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class drillCollisionChinSurgery : MonoBehaviour {
	public GameObject originalParent, childScrew, rightClipOverallObject, leftClipOverallObject, steelplate2;
	public Vector3 screwPosition, rightClipDestination, leftClipDestination, rightClipexpulsionPosition, leftClipexpulsionPosition;
	public RectTransform wound, woundMask;
	GameObject screw;
	int drillCount; 
	
	void Start () {
		drillCount = 0;
	}
	
	void Update () {
		
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "screwFit"){
			// Counts screws hit; a count of 2 selects the finishing branch in drillMachine.
			drillCount++;
			// The shared hasDrilled flag makes endDrag undo the tilt without sending the drill
			// home.
			drillDragChinSurgery.hasDrilled = true;
			GetComponent<drillDragChinSurgery>().canMove = false;
			screw = other.gameObject;
			childScrew = screw.GetComponent<screwCollisionScriptChinSurgery>().childScrewImage.gameObject;
			GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
			screw.GetComponent<screwCollisionScriptChinSurgery>().drillingHint.GetComponent<Image>().enabled = false;
			screw.GetComponent<screwCollisionScriptChinSurgery>().drillingHint.GetComponent<hintItem>().isDone = true;
			// The screw's collider goes off so the same screw can't count twice.
			screw.GetComponent<BoxCollider2D>().enabled = false;
			transform.SetParent(screw.transform);
			transform.localPosition = screwPosition;
			
			StartCoroutine(drillMachine());
		}
	}
	
	IEnumerator drillMachine(){
		yield return new WaitForSeconds(0.7f);
		childScrew.GetComponent<TweenRotation>().enabled = true;
		Singleton<SoundControlPanel>.Instance.playDrillSound();
		GetComponent<TweenScale>().enabled = true;
		yield return new WaitForSeconds(0.96f);
		childScrew.GetComponent<TweenRotation>().enabled = false;
		Singleton<SoundControlPanel>.Instance.stopDrillSound();
		GetComponent<TweenScale>().enabled = false;
		transform.SetParent(originalParent.transform);
		// Resets scale, since TweenScale may have stopped partway.
		transform.localScale = Vector3.one;
		
		
		if(drillCount == 2){
			transform.SetParent(originalParent.transform);
			// hasDrilled is cleared first, so this endDrag also returns the drill to
			// stationaryPosition.
			drillDragChinSurgery.hasDrilled = false;
			GetComponent<drillDragChinSurgery>().canMove = true;
			GetComponent<drillDragChinSurgery>().endDrag();
			yield return new WaitForSeconds(0.301f);
			// canMove stays false from here, so beginDrag refuses further pickups.
			GetComponent<drillDragChinSurgery>().canMove = false;
			GetComponent<drillDragChinSurgery>().dragImage.raycastTarget = false;
			GetComponent<drillDragChinSurgery>().thisImage.raycastTarget = false;
			steelplate2.transform.SetParent(woundMask.transform);
			// Calls every 0.2s until the cancel 2s later, about ten in all. Each trims 33 from
			// both widths, some 330 in total.
			InvokeRepeating("closeWound", 0.0f, 0.2f);
			iTween.MoveTo(rightClipOverallObject, iTween.Hash("position", rightClipDestination, "islocal", true, "time", 7.5f));
			iTween.MoveTo(leftClipOverallObject, iTween.Hash("position", leftClipDestination, "islocal", true, "time", 7.5f));
			yield return new WaitForSeconds(2f);
			CancelInvoke("closeWound");
			yield return new WaitForSeconds(0.5f);
			wound.gameObject.SetActive(false);
			woundMask.gameObject.SetActive(false);
			// These moves start while the 7.5s moves above are only 2.5s in.
			iTween.MoveTo(rightClipOverallObject, iTween.Hash("position", rightClipexpulsionPosition, "islocal", true));
			iTween.MoveTo(leftClipOverallObject, iTween.Hash("position", leftClipexpulsionPosition, "islocal", true));
			
			Singleton<toolRegulatorBrainPanel>.Instance.takeback(Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
			yield return new WaitForSeconds(0.91f);
			Singleton<toolRegulatorBrainPanel>.Instance.browseTool();
		}else{
			// First screw: hasDrilled is still true, so endDrag only undoes the tilt and the drill
			// stays where it is for the second screw.
			GetComponent<drillDragChinSurgery>().canMove = true;
			GetComponent<drillDragChinSurgery>().endDrag();
		}
	}
	
	public void closeWound(){
		StartCoroutine(CLOSE());
	}
	
	IEnumerator CLOSE(){
		yield return new WaitForSeconds(0.1f);
		wound.sizeDelta = new Vector2(wound.sizeDelta.x - 33, wound.sizeDelta.y);
		woundMask.sizeDelta = new Vector2(woundMask.sizeDelta.x - 33, woundMask.sizeDelta.y);
	}
	
}
