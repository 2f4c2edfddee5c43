/*
 * Drag handler for the scalpel. beginDrag swaps the resting image for dragImage, enables the
 * collider that the wound trigger looks for and shows the hints. Drag keeps the object under the
 * pointer. endDrag returns it to stationaryPosition over 0.295 s and hides the hints. The wound
 * handler clears canMove during the cut, which blocks Drag and endDrag until canMove is set back.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class scalpelDragSkinSurgery : MonoBehaviour {
	
	private Image thisImage;
	public Vector3 stationaryPosition;
	public Image dragImage;
	public bool canMove;
	private bool hasBegun;
	
	void Start () {
		thisImage = GetComponent<Image>();
		canMove = true;
	}
	
	void Update () {
		
	}
	
	public void beginDrag() {
		if(canMove == true && Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete == true) {
			Singleton<SoundControlPanel>.Instance.playToolPickupSound();
			thisImage.enabled = false;
			dragImage.enabled = true;
			thisImage.raycastTarget = false;
			dragImage.raycastTarget = false;
			hasBegun = true;
			GetComponent<BoxCollider2D>().enabled = true;
			GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
		}
	}
	
	public void Drag() {
		if(canMove == true && hasBegun == true) {
			transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));
		}
	}
	
	public void endDrag() {
		if(canMove == true && hasBegun == true) {
			GetComponent<BoxCollider2D>().enabled = false;
			hasBegun = false;
			iTween.MoveTo(gameObject, iTween.Hash("position", stationaryPosition, "islocal", true, "time", 0.295f));
			GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
			StartCoroutine(reset());
		}
	}

    /// <summary>
    /// The images swap back at 0.3 s, just after the 0.295 s move ends, and raycasts return 0.1 s
    /// later, so the tool takes no pointer raycasts until it has landed.
    /// </summary>
    System.Collections.IEnumerator reset () {
		yield return new WaitForSeconds(0.3f);
		thisImage.enabled = true;
		dragImage.enabled = false;
		yield return new WaitForSeconds(0.1f);
		thisImage.raycastTarget = true;
		dragImage.raycastTarget = true;
    }

}
