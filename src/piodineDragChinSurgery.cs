/*
 * Handles dragging the piodine jar, where the part that moves is the separate dragImage object
 * rather than this one. beginDrag hides this image, activates dragImage with its trigger collider,
 * and slides capImage to capPosition. Drag moves dragImage to the pointer. endDrag tweens
 * dragImage back, and reset slides the cap back, restores the resting image and deactivates
 * dragImage. canMove and hasBegun gate the calls.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class piodineDragChinSurgery : MonoBehaviour {

    public Vector3 stationaryPosition;
    public Vector3 capPosition;
    public Vector3 capstationaryPosition;
    public GameObject dragImage;
    public GameObject capImage;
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
        
        // Pick-up waits until the tool panel's scale tween reports complete.
        if (canMove && Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete == true)
        {
            Singleton<SoundControlPanel>.Instance.playToolPickupSound();
            thisImage.enabled = false;
            thisImage.raycastTarget = false;
            dragImage.SetActive(true);
            dragImage.GetComponent<Image>().enabled = true;
            dragImage.GetComponent<Image>().raycastTarget = false;
            hasBegun = true;
            // Only dragImage's collider is turned on, so dragImage is the object the pouring
            // trigger detects.
            dragImage.GetComponent<BoxCollider2D>().enabled = true;
            capImage.GetComponent<Image>().enabled = true;
            iTween.MoveTo(capImage,iTween.Hash("position",capPosition,"islocal",true,"time",0.2f));
            GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
        }

    }

    
    public void Drag()
    {

        if (canMove && hasBegun)
        {
            dragImage.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
        }

    }

    public void endDrag()
    {

        if (canMove && hasBegun)
        {
            dragImage.GetComponent<BoxCollider2D>().enabled = false;
            hasBegun = false;
            iTween.MoveTo(dragImage, iTween.Hash("position", stationaryPosition, "islocal", true, "time", 0.295f));
            GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
            StartCoroutine(reset());
        }

    }

    /// <summary>
    /// The cap starts back 0.2 s after release and is hidden 0.3 s later. dragImage is deactivated
    /// only after 1.2 s, once raycasts are restored.
    /// </summary>
    IEnumerator reset()
    {
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(capImage, iTween.Hash("position", capstationaryPosition, "islocal", true, "time", 0.2f));
        yield return new WaitForSeconds(0.3f);
        capImage.GetComponent<Image>().enabled = false;
        thisImage.enabled = true;
        dragImage.GetComponent<Image>().enabled = false;
        yield return new WaitForSeconds(0.7f);
        thisImage.raycastTarget = true;
        dragImage.GetComponent<Image>().raycastTarget = true;
        dragImage.SetActive(false);
    }

}
