/*
 * Handles dragging the marker tool through beginDrag, Drag and endDrag, called in that order.
 * beginDrag swaps the resting image for dragImage, turns on the trigger collider and tilts the
 * marker. Drag follows the pointer. endDrag tweens the marker back to stationaryPosition, and
 * reset then restores the images. Other scripts can freeze the tool through canMove, and hasBegun
 * stops Drag and endDrag from acting unless a drag began.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class markerDragChinSurgery : MonoBehaviour {

    public Vector3 stationaryPosition;
    public Vector3 markerRotation;
    public Image dragImage;
    public bool canMove;

    private Image thisImage;
    private bool hasBegun;

    // Use this for initialization
    void Start()
    {
        thisImage = GetComponent<Image>();
        canMove = true;
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void beginDrag()
    {

        // Pick-up waits until the tool panel reports that its scale tween has finished.
        if (canMove && Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete == true)
        {
            Singleton<SoundControlPanel>.Instance.playToolPickupSound();
            thisImage.enabled = false;
            dragImage.enabled = true;
            thisImage.raycastTarget = false;
            dragImage.raycastTarget = false;
            hasBegun = true;
            // The collider is on only during a drag, so triggers fire only while the marker is
            // carried.
            GetComponent<BoxCollider2D>().enabled = true;
            iTween.RotateTo(this.gameObject,iTween.Hash("rotation",markerRotation, "islocal", true, "time", 0.3f));

            //Show Hint
            GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);

        }

    }


    public void Drag()
    {

        if (canMove && hasBegun)
        {
            // A screen point with z 10 maps to a world point 10 units in front of the main camera.
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
        }

    }

    public void endDrag()
    {

        if (canMove && hasBegun)
        {
            GetComponent<BoxCollider2D>().enabled = false;
            hasBegun = false;
            iTween.MoveTo(gameObject, iTween.Hash("position", stationaryPosition, "islocal", true, "time", 0.295f));
            iTween.RotateTo(gameObject, iTween.Hash("rotation", Vector3.zero, "islocal", true, "time", 0.3f));

            //Remove Hint
            GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);

            StartCoroutine(reset());
        }

    }

    IEnumerator reset()
    {
        // The 0.3 s wait covers the 0.295 s return tween. Raycast targets are restored 0.1 s after
        // the images.
        yield return new WaitForSeconds(0.3f);
        thisImage.enabled = true;
        dragImage.enabled = false;
        yield return new WaitForSeconds(0.1f);
        thisImage.raycastTarget = true;
        dragImage.raycastTarget = true;
    }

}
