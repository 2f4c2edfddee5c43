/*
 * Drag handler for the cotton tool, with beginDrag, Drag and endDrag called in that order by drag
 * events. beginDrag needs canMove and the panel's tweenScaleComplete flag. It sets hasBegun, which
 * both Drag and endDrag require, and turns on the collider that the blood triggers detect. It also
 * stops both images from catching pointer raycasts while the drag lasts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class cottonDragSkinSurgery : MonoBehaviour {
	
	private Image thisImage;
	public Vector3 stationaryPosition;
	public Image secondImage;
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
			thisImage.raycastTarget = false;
			secondImage.raycastTarget = false;
			hasBegun = true;
			GetComponent<BoxCollider2D>().enabled = true;
			GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
		}
	}
	
	public void Drag() {
		if(canMove == true && hasBegun == true) {
			// A z of 10 places the converted point 10 units in front of the main camera.
			transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));
		}
	}
	
	public void endDrag() {
		if(canMove == true && hasBegun == true) {
			GetComponent<BoxCollider2D>().enabled = false;
			hasBegun = false;
			iTween.MoveTo(gameObject, iTween.Hash("position", stationaryPosition, "islocal", true, "time", 0.295f));
			GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
			// reset restores raycasts after 0.4 s, once the 0.295 s move home has ended.
			StartCoroutine(reset());
		}
	}

    System.Collections.IEnumerator reset () {
		yield return new WaitForSeconds(0.3f);
		yield return new WaitForSeconds(0.1f);
		thisImage.raycastTarget = true;
		secondImage.raycastTarget = true;
    }
}
