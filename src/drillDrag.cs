/*
 * Handles pointer drags of the drill tool. beginDrag only works when canMove is set and the brain
 * panel's tweenScaleComplete is true. It then swaps the tray image for dragImage, disables
 * raycasts on both, enables the trigger collider and rotates the drill to drillRotation. Drag
 * makes the drill track the mouse. endDrag either only rotates back, when drillCollision has set
 * the static hasDrilled flag, or also moves the drill home. The reset coroutine then restores the
 * images and raycasts and clears hasDrilled.
 */
using UnityEngine;
using System.Collections;

public class drillDrag : MonoBehaviour {
    public Vector3 stationaryPosition;
    public Vector3 drillRotation;
    public UnityEngine.UI.Image dragImage;

    public UnityEngine.UI.Image thisImage;

    public bool canMove;
    bool hasBegun;

    /// <summary>
    /// Static, so it is shared by every drillDrag instance; drillCollision sets it when a screw is
    /// hit.
    /// </summary>
    public static bool hasDrilled;

    // Use this for initialization
    void Start () {
        thisImage = GetComponent<UnityEngine.UI.Image>();
        // The tray image starts with raycasts off, and only the end of reset turns them back on.
        thisImage.raycastTarget = false;

        canMove = true;
        hasDrilled = false;
    }

    // Update is called once per frame
    void Update () {
    
    }

    public void beginDrag()
    {
        if (canMove && Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete)
        {
            Singleton<SoundControlPanel>.Instance.playToolPickupSound();

            // The tray image is hidden and dragImage is shown for as long as the drag lasts.
            thisImage.enabled = false;
            dragImage.enabled = true;

            thisImage.raycastTarget = false;
            dragImage.raycastTarget = false;

            hasBegun = true;

            GetComponent<BoxCollider2D>().enabled = true;

            iTween.RotateTo(this.gameObject, iTween.Hash("rotation", drillRotation, "islocal", true, "time", 0.3f));


            GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
        }
    }

    public void Drag()
    {
        if (canMove && hasBegun)
        {
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
        }
    }

    public void endDrag()
    {
        if (canMove && hasBegun)
        {
            GetComponent<BoxCollider2D>().enabled = false;
            hasBegun = false;

            // After a drill the tool stays over the screw it just worked, and only its rotation is
            // undone.
            if (hasDrilled)
            {
                iTween.RotateTo(this.gameObject, iTween.Hash("rotation", Vector3.zero, "islocal", true, "time", 0.3f));
            }
            else
            {
                iTween.MoveTo(this.gameObject, iTween.Hash("position", stationaryPosition, "islocal", true, "time", 0.295f));
                iTween.RotateTo(this.gameObject, iTween.Hash("rotation", Vector3.zero, "islocal", true, "time", 0.3f));
            }

            GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
            StartCoroutine(reset());
        }
    }

    IEnumerator reset()
    {
        yield return new WaitForSeconds(0.3f);
        // After a drill the images are left unchanged, with dragImage still showing, and
        // hasDrilled is cleared 0.05 s later so the next endDrag sends the drill home.
        if (!hasDrilled)
        {
            thisImage.enabled = true;
            dragImage.enabled = false;
        }
        else
        {
            yield return new WaitForSeconds(0.05f);
            hasDrilled = false;
        }
        // Raycasts return at 0.35 s without a drill or 0.4 s with one, which is after the 0.3 s
        // tweens.
        yield return new WaitForSeconds(0.05f);
        thisImage.raycastTarget = true;
        dragImage.raycastTarget = true;
    }
}
