/*
 * Drag handler for the syringe, used both when it is empty and when it is filled. beginDrag checks
 * only canMove. It then disables raycasts, enables the trigger collider, rotates the syringe to
 * injectionDragRotation and enables hints or hints2 depending on whether the tag is
 * "injectionTool" or "injectionFilled". Drag makes the syringe follow the mouse. endDrag rotates
 * it back to injectionTrayRotation, moves it to stationaryPosition and disables the matching hint.
 * The collision scripts set canMove false while they hold the syringe and set it true again before
 * calling endDrag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class injectionDrag : MonoBehaviour
{
    public Vector3 stationaryPosition;
    public Vector3 injectionTrayRotation;
    public Vector3 injectionDragRotation;

    UnityEngine.UI.Image thisImage;

    public bool canMove;
    bool hasBegun;
	public GameObject injectionAmpule;

    void Start()
    {
        thisImage = GetComponent<UnityEngine.UI.Image>();
        canMove = true;
    }

    void Update()
    {

    }

    public void beginDrag()
    {
        if (canMove)
        {
            Singleton<SoundControlPanel>.Instance.playToolPickupSound();
            thisImage.raycastTarget = false;
            hasBegun = true;

            GetComponent<BoxCollider2D>().enabled = true;
            iTween.RotateTo(this.gameObject, iTween.Hash("rotation", injectionDragRotation, "islocal", true, "time", 0.3f));

            // The collision scripts change the tag, so the same drag shows different hints
            // depending on the fill state; with any other tag, such as "Untagged", no hint is
            // shown.
            if (this.tag == "injectionTool")
              GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
            else if (this.tag == "injectionFilled")
                GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints2);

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

            iTween.RotateTo(this.gameObject, iTween.Hash("rotation", injectionTrayRotation, "islocal", true, "time", 0.3f));
            iTween.MoveTo(this.gameObject, iTween.Hash("position", stationaryPosition, "islocal", true, "time", 0.295f));
			// The tag is read again here, so it reflects any retagging that happened while the
			// syringe was being held.
			if (this.tag == "injectionTool")
				GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
			else if (this.tag == "injectionFilled")
				GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints2);
			
                StartCoroutine(reset());
        }
    }


    IEnumerator reset()
    {
        // Together the waits take 0.401 s, which covers both the 0.3 s rotation and the 0.295 s
        // move.
        yield return new WaitForSeconds(0.301f);
        yield return new WaitForSeconds(0.1f);
        thisImage.raycastTarget = true;
    }
}
