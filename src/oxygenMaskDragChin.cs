/*
 * Handles dragging the oxygen mask through beginDrag, Drag and endDrag, called in turn. Pick-up
 * does not wait for the panel's scale tween here. The trigger collider is on only between
 * beginDrag and endDrag. The collision script can freeze the mask through canMove, and hasBegun
 * limits Drag and endDrag to an active drag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class oxygenMaskDragChin : MonoBehaviour {

    public Vector3 stationaryPosition;
    public Image dragImage;
    public bool canMove;

    private Image thisImage;
    private bool hasBegun;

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

        if (canMove)
        {
            Singleton<SoundControlPanel>.Instance.playToolPickupSound();
            thisImage.enabled = false;
            dragImage.enabled = true;
            thisImage.raycastTarget = false;
            dragImage.raycastTarget = false;
            hasBegun = true;
            GetComponent<BoxCollider2D>().enabled = true;

            //Show Hint
            GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);

        }

    }


    public void Drag()
    {

        if (canMove && hasBegun)
        {
            // A z of 10 puts the point 10 units in front of the main camera.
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

            //Remove Hint
            GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);

            StartCoroutine(reset());
        }

    }

    /// <summary>
    /// The images swap back after 0.3 s, just after the 0.295 s move, and raycast targets return
    /// 0.1 s later.
    /// </summary>
    IEnumerator reset()
    {
        yield return new WaitForSeconds(0.3f);
        thisImage.enabled = true;
        dragImage.enabled = false;
        yield return new WaitForSeconds(0.1f);
        thisImage.raycastTarget = true;
        dragImage.raycastTarget = true;
    }


}
