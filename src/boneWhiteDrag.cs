/*
 * Drag handlers for a UI bone piece. beginDrag stops its Image from catching raycasts, enables its
 * box collider and shows its hints. Drag moves it to the pointer. endDrag disables the collider,
 * tweens it back to the local position recorded in Start, hides the hints and restores raycasts
 * 0.3 s later. All three do nothing once canMove is false, which bonePieceCollision sets when the
 * piece attaches.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class boneWhiteDrag : MonoBehaviour
{
    public Vector3 stationaryPosition;
    public Vector3 boneAttachPosition;
    private Image thisImage;
    public bool canMove;
    bool hasBegun;
	// Use this for initialization
	void Start ()
    {
        stationaryPosition = transform.localPosition;
        canMove = true;

    }
	
	// Update is called once per frame
	void Update ()
    {
        // Fetched every frame; beginDrag and reset read it, so at least one Update must run first.
        thisImage = GetComponent<Image>();
	}

    public void beginDrag()
    {
        if (canMove)
        {
            Singleton<SoundControlPanel>.Instance.playToolPickupSound();
            thisImage.raycastTarget = false;
            hasBegun = true;
            GetComponent<BoxCollider2D>().enabled = true;
            GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
        }
    }
    public void Drag()
    {
        if (canMove)
        {
            if (hasBegun)
            {
                // The z of 10 sets the distance from the camera at which the screen point is
                // turned into a world position.
                transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
            }
        } 
    }
    public void endDrag()
    {
        if (canMove)
        {
            if (hasBegun)
            {
                GetComponent<BoxCollider2D>().enabled = false;
                hasBegun = false;
                iTween.MoveTo(gameObject, iTween.Hash("position", stationaryPosition, "islocal", true, "time", 0.295f));
                GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
                StartCoroutine(reset());
            }
        }
    }
    IEnumerator reset()
    {
        // The 0.3 s wait just outlasts the 0.295 s return tween, so the piece cannot be grabbed
        // mid-flight.
        yield return new WaitForSeconds(0.3f);
        thisImage.raycastTarget = true;
    }
}
