/*
 * Lets the player drag a UI image tool with the pointer and then snaps it back to its resting
 * place. beginDrag acts only when canMove is set and the brain panel singleton reports that its
 * scale tween is complete. It turns off raycasts on both images and enables the trigger collider.
 * Drag makes the tool follow the mouse, and endDrag tweens it back to stationaryPosition. The
 * reset coroutine then turns raycasting back on once that tween has finished.
 */
using UnityEngine;
using System.Collections;

public class cottonDrag : MonoBehaviour {
    public Vector3 stationaryPosition;
    public UnityEngine.UI.Image secondImage;

    /// <summary>
    /// Cached in Start, so beginDrag and reset assume Start has already run.
    /// </summary>
    UnityEngine.UI.Image thisImage;

    public bool canMove;
    /// <summary>
    /// Set only by beginDrag and cleared by endDrag, so Drag and endDrag do nothing unless a pickup
    /// passed its checks.
    /// </summary>
    bool hasBegun;
   
    void Start () {
        thisImage = GetComponent<UnityEngine.UI.Image>();
        canMove = true;
    }

    void Update () {
    
    }

    public void beginDrag (){
        if (canMove && Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete) {
            Singleton<SoundControlPanel>.Instance.playToolPickupSound();
            thisImage.raycastTarget = false;
            secondImage.raycastTarget = false;
            hasBegun = true;

            GetComponent<BoxCollider2D>().enabled = true;


            GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
        }
    }

    public void Drag(){
        if (canMove && hasBegun) {
            // The z of 10 is the distance in front of the camera at which the screen point is
            // placed in the world.
            transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10));
        }
    }

    public void endDrag(){
        if (canMove && hasBegun) {
            GetComponent<BoxCollider2D>().enabled = false;
            hasBegun = false;
            iTween.MoveTo(this.gameObject, iTween.Hash("position", stationaryPosition, "islocal", true, "time", 0.295f));


            GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
            StartCoroutine(reset());
        }
    }


    IEnumerator reset(){
        // The two waits add up to 0.4 s, which outlasts the 0.295 s move tween, so both images
        // take raycasts again only after the tool is home.
        yield return new WaitForSeconds(0.3f);

        yield return new WaitForSeconds(0.1f);
        thisImage.raycastTarget = true;
        secondImage.raycastTarget = true;

    }


}
