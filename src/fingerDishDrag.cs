/*
 * Lets the player drag a copy of a dish image with the pointer, then tweens the copy back to
 * stationaryPosition and shows the filled dish. beginDrag must run first, since it sets hasBegun,
 * which Drag and endDrag require; canMove gates all three.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class fingerDishDrag : MonoBehaviour {
    public Vector3 stationaryPosition;
    public Image dragImage, dishImage, dishFilledImage;
    Image thisImage;

    public bool canMove;

    bool hasBegun;


    void Start () {
        thisImage = GetComponent<Image>();
        canMove = true;

    }
	
    void Update () {
	}

    public void beginDrag()
    {
        // Ignores the press until ToolRegulator reports its scale tween finished.
        if (canMove && Singleton<ToolRegulator>.Instance.tweenScaleComplete)
        {
            Singleton<SoundControlPanel>.Instance.playToolPickupSound();
            dragImage.enabled = true;
            dragImage.raycastTarget = false;
            // Raycasts stay off on both images until reset turns them back on.
            thisImage.raycastTarget = false;

            thisImage.sprite = dishImage.sprite;
            hasBegun = true;
            dragImage.gameObject.GetComponent<BoxCollider2D>().enabled = true;

            GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
        }
    }

    public void Drag()
    {
        if (canMove && hasBegun)
        {
            // A z of 10 places the image ten units from the camera.
            dragImage.gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
        }
    }

    public void endDrag()
    {
        if (canMove && hasBegun)
        {
            GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
            dragImage.gameObject.GetComponent<BoxCollider2D>().enabled = false;

            hasBegun = false;
            iTween.MoveTo(dragImage.gameObject, iTween.Hash("position", stationaryPosition, "islocal", true, "time", 0.295f));
            StartCoroutine(reset());
        }
    }

    IEnumerator reset()
    {
        // The 0.3 s wait outlasts the 0.295 s tween, so the image is hidden only after it has
        // moved back.
        yield return new WaitForSeconds(.3f);
        dragImage.enabled = false;
        thisImage.sprite = dishFilledImage.sprite;
        yield return new WaitForSeconds(.1f);
        dragImage.raycastTarget = true;
        thisImage.raycastTarget = true;
    }
}
