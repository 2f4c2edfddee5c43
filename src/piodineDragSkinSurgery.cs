/*
 * Drag handler for the piodine tool, where the moving piece is the separate dragImage object and
 * not this one. beginDrag hides this image, activates dragImage with its collider and slides
 * capImage to capPosition. Drag moves dragImage to the pointer. endDrag sends dragImage to
 * stationaryPosition and runs reset, which returns and hides the cap and hides dragImage before
 * showing this image again. Every step needs canMove and hasBegun, and beginDrag also needs the
 * panel's tweenScaleComplete.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class piodineDragSkinSurgery : MonoBehaviour {
	
	private Image thisImage;
	public Vector3 stationaryPosition;
	public Vector3 capPosition;
	public Vector3 capstationaryPosition;
	public GameObject dragImage;
	public GameObject capImage;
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
			thisImage.enabled = false;
			thisImage.raycastTarget = false;
			// dragImage is activated before its Image and collider are set, because reset
			// deactivates it at the end of every drag.
			dragImage.SetActive(true);
			dragImage.GetComponent<Image>().enabled = true;
			dragImage.GetComponent<Image>().raycastTarget = false;
			hasBegun = true;
			dragImage.GetComponent<BoxCollider2D>().enabled = true;
			capImage.GetComponent<Image>().enabled = true;
			iTween.MoveTo(capImage, iTween.Hash("position", capPosition, "islocal", true, "time", 0.2f));

			// No pick-up sound is played here, unlike the other drag handlers.
			GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
		}
	}
	
	public void Drag() {
		if(canMove == true && hasBegun == true) {
			dragImage.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));
		}
	}
	
	public void endDrag() {
		if(canMove == true && hasBegun == true) {
			dragImage.GetComponent<BoxCollider2D>().enabled = false;
			hasBegun = false;
			iTween.MoveTo(dragImage.gameObject, iTween.Hash("position", stationaryPosition, "islocal", true, "time", 0.295f));
			GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
			StartCoroutine(reset());
		}
	}

    System.Collections.IEnumerator reset () {
		// The cap starts back at 0.1 s over 0.2 s. The cap and dragImage are hidden at 0.301 s,
		// once both have landed.
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(capImage, iTween.Hash("position", capstationaryPosition, "islocal", true, "time", 0.2f));
		yield return new WaitForSeconds(0.201f);
		capImage.GetComponent<Image>().enabled = false;
		thisImage.enabled = true;
		dragImage.GetComponent<Image>().enabled = false;
		yield return new WaitForSeconds(0.01f);
		thisImage.raycastTarget = true;
		dragImage.GetComponent<Image>().raycastTarget = true;
		// dragImage is deactivated only after its raycastTarget is restored, so the next beginDrag
		// finds it ready once activated.
		dragImage.SetActive(false);
    }
}
