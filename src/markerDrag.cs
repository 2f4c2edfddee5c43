/*
 * Drag handler for the marker tool. beginDrag works only when canMove is set and the brain panel's
 * tweenScaleComplete is true. It swaps the tray image for dragImage, disables raycasts on both,
 * enables the trigger collider and rotates the marker to markerRotation. Drag makes the marker
 * follow the mouse. endDrag moves it back to stationaryPosition and resets its rotation, and the
 * reset coroutine restores the tray image and raycasting after those tweens. markerCollision sets
 * canMove false while it holds the marker.
 */
using UnityEngine;
using System.Collections;

public class markerDrag : MonoBehaviour {
    public Vector3 stationaryPosition;
    public Vector3 markerRotation;
    public UnityEngine.UI.Image dragImage;

    /// <summary>
    /// Cached in Start; reset and beginDrag use it.
    /// </summary>
    UnityEngine.UI.Image thisImage;

    public bool canMove;
    bool hasBegun;


    // Use this for initialization
    void Start () {
        thisImage = GetComponent<UnityEngine.UI.Image>();
        canMove = true;
    }

    // Update is called once per frame
    void Update () {
	
	}

    public void beginDrag()
    {
        // Pickup waits until the brain panel's scale tween has finished.
        if(canMove && Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete) {
            Singleton<SoundControlPanel>.Instance.playToolPickupSound();
            thisImage.enabled = false;
            dragImage.enabled = true;

            thisImage.raycastTarget = false;
            dragImage.raycastTarget = false;
            hasBegun = true;

            GetComponent<BoxCollider2D>().enabled = true;

            iTween.RotateTo(this.gameObject, iTween.Hash("rotation", markerRotation, "islocal", true, "time", 0.3f));


            GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
        }
    }

    public void Drag(){
        if (canMove && hasBegun) {
            transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10));
        }
    }

    public void endDrag(){
        if (canMove && hasBegun) {
            GetComponent<BoxCollider2D>().enabled = false;
            hasBegun = false;
			// The move takes 0.295 s and the rotation 0.3 s, and both run at the same time.
			iTween.MoveTo(this.gameObject, iTween.Hash("position", stationaryPosition, "islocal", true, "time", 0.295f));
            iTween.RotateTo(this.gameObject, iTween.Hash("rotation", Vector3.zero, "islocal", true, "time", 0.3f));


            GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
            StartCoroutine(reset());
        }
    }

    IEnumerator reset(){
        // At 0.3 s the tray image shows again, and raycasts come back 0.1 s after that.
        yield return new WaitForSeconds(0.3f);

		thisImage.enabled = true;
		dragImage.enabled = false;
		yield return new WaitForSeconds(0.1f);
        thisImage.raycastTarget = true;
        dragImage.raycastTarget = true;
    }
}
