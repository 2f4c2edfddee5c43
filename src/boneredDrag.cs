/*
 * Drag handlers for a red bone piece, with the same flow as the white piece. On pickup it also
 * rotates to scalpelRotation over 0.3 s, and endDrag does not rotate it back. beginDrag plays the
 * pickup sound, disables raycasts on its Image, enables its collider and shows hints. endDrag
 * tweens it home and restores raycasts after 0.3 s. boneRedCollision clears canMove once the piece
 * is placed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class boneredDrag : MonoBehaviour
{
    public Vector3 stationaryPosition;
    public Vector3 scalpelRotation;
    public bool canMove;
    bool hasBegun;
    private Image thisImage;

    // Use this for initialization
    void Start ()
    {
        stationaryPosition = transform.localPosition;
        canMove = true;

    }
	
	// Update is called once per frame
	void Update ()
    {
        // Fetched every frame; beginDrag and reset use it, so at least one Update must run before
        // a drag begins.
        thisImage = GetComponent<Image>();
    }

    public void beginDrag()
    {
        if (canMove)
        {
            Singleton<SoundControlPanel>.Instance.playToolPickupSound();
            thisImage.raycastTarget = false;
            GetComponent<BoxCollider2D>().enabled = true;
            hasBegun = true;
            iTween.RotateTo(gameObject, iTween.Hash("rotation", scalpelRotation, "islocal", true, "time", 0.3f));
            GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
        }
    }
    public void Drag()
    {
        if (canMove)
        {
            if (hasBegun)
            {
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
                // The collider is on only while the piece is held, so a piece returning to the
                // tray cannot trigger boneRedCollision.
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
        // again mid-flight.
        yield return new WaitForSeconds(0.3f);
        thisImage.raycastTarget = true;
    }

}
