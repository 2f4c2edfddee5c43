/*
 * Handles dragging the scalpel through beginDrag, Drag and endDrag. beginDrag swaps to dragImage
 * and enables the trigger collider once the tool panel's scale tween is complete. Drag follows the
 * pointer. endDrag tweens the scalpel to stationaryPosition, and reset then restores the images.
 * The wound collision script freezes the scalpel through canMove and later turns dragImage
 * raycasts back on for the cut.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class scalpelDragChinSurgery : MonoBehaviour
{

    public Vector3 stationaryPosition;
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

        if (canMove && Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete == true)
        {
            Singleton<SoundControlPanel>.Instance.playToolPickupSound();
            thisImage.enabled = false;
            dragImage.enabled = true;
            thisImage.raycastTarget = false;
            dragImage.raycastTarget = false;
            hasBegun = true;
            GetComponent<BoxCollider2D>().enabled = true;
            //Enable Hint
            GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
        }

    }


    public void Drag()
    {

        if (canMove && hasBegun)
        {
            // With z 10, the pointer maps to a world point 10 units in front of the main camera.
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
            //Disable hint
            GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
            StartCoroutine(reset());
        }

    }

    /// <summary>
    /// The images revert after 0.3 s, past the 0.295 s return, and raycasts come back after another
    /// 0.1 s.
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
