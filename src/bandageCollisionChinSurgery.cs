/*
 * Attaches a dragged bandage that enters this trigger, plays the wrap, then returns the tool and
 * fades to the next panel. OnTriggerEnter2D locks the bandage and both colliders and starts
 * patchup. patchup tweens the bandage and fills cleanBandage in steps through bandageFill and
 * bandageImageFill, then hands the bandage back to bandageDragChinSurgery.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class bandageCollisionChinSurgery : MonoBehaviour {
	public GameObject originalParent, bandageHint, chinSurgeryPanel;
	public Vector3 collisionPosition, BandagedestinationPosition;
	public Image cleanBandage;
	GameObject bandage;
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "bandage"){
			bandage = other.gameObject;
			bandageHint.GetComponent<Image>().enabled = false;
			bandageHint.GetComponent<hintItem>().isDone = true;
			bandage.GetComponent<bandageDragChinSurgery>().canMove = false;
			// Both colliders go off so a second overlap can't start patchup again.
			bandage.GetComponent<BoxCollider2D>().enabled = false;
			GetComponent<BoxCollider2D>().enabled = false;
			
			bandage.transform.SetParent(transform);
			bandage.transform.localPosition = collisionPosition;
			
			StartCoroutine(patchup());
		}
	}
	
	IEnumerator patchup(){
		yield return new WaitForSeconds(0.1f);
		Singleton<SoundControlPanel>.Instance.playBandageSound();
		iTween.MoveTo(bandage.gameObject, iTween.Hash("position", BandagedestinationPosition, "islocal", true, "time", 0.85, "easetype", iTween.EaseType.linear));
		// Calls land at 0, 0.235, 0.47, 0.705 and 0.94s before the cancel at 1.16s. Five steps of
		// 0.2 add 1.0, filling the image from empty.
		InvokeRepeating("bandageFill", 0.0f, 0.235f);
		yield return new WaitForSeconds(1.16f);
		CancelInvoke("bandageFill");
		Singleton<SoundControlPanel>.Instance.stopBandageSound();
		
		bandage.transform.SetParent(originalParent.transform);
		// canMove must be true again or endDrag returns at once. hasBegun is still true because
		// the user's release was refused while canMove was false.
		bandage.GetComponent<bandageDragChinSurgery>().canMove = true;
		
		bandage.GetComponent<bandageDragChinSurgery>().endDrag();
		// Waits out the 0.295s return tween.
		yield return new WaitForSeconds(0.301f);
		
		Singleton<toolRegulatorBrainPanel>.Instance.takeback(Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
		
		Singleton<Fade>.Instance.fadePrep();
		Singleton<Fade>.Instance.fadeIn(chinSurgeryPanel, true);
	}
	
	void bandageFill(){
		StartCoroutine(bandageImageFill());
	}
	
	IEnumerator bandageImageFill(){
		yield return null;
		cleanBandage.fillAmount += 0.2f;
	}
	
	
}
