/*
 * Drag handlers for the skin patch. beginDrag disables raycasts on its Image, enables its box
 * collider and shows hints. Drag puts it at the pointer, converted at depth 10. endDrag disables
 * the collider, tweens it back to its start position, hides the hints and restores raycasts 0.3 s
 * later. cleanskinCollision sets canMove to false on contact, which makes all three do nothing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class cleanskinDrag : MonoBehaviour
{
    public Vector3 stationaryPosition;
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
        thisImage = GetComponent<Image>();
	}

    public void beginDrag()
    {
        if (canMove)
        {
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
                // The collider is on only while the patch is held, so cleanskinCollision can fire
                // only during a drag.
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
        yield return new WaitForSeconds(0.3f);
        thisImage.raycastTarget = true;
    }

}
