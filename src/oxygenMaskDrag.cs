/*
 * Drag handler for the oxygen mask. beginDrag, which checks only canMove, swaps the tray image for
 * dragImage, disables raycasts on both, enables the trigger collider and shows the hints. Drag
 * makes the mask follow the mouse. endDrag tweens it back to stationaryPosition, and reset then
 * restores the tray image and, a little later, raycasting. oxygenMaskCollide sets canMove false
 * while it holds the mask.
 */
using UnityEngine;
using System.Collections;

public class oxygenMaskDrag : MonoBehaviour
{
	public Vector3 stationaryPosition;
	public UnityEngine.UI.Image dragImage;

	UnityEngine.UI.Image thisImage;

	public bool canMove;
	bool hasBegun;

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
		// Pickup checks only canMove here; it does not check any tween state.
		if (canMove)
		{
			Singleton<SoundControlPanel>.Instance.playToolPickupSound();
			thisImage.enabled = false;
			dragImage.enabled = true;

			thisImage.raycastTarget = false;
			dragImage.raycastTarget = false;
			hasBegun = true;

			GetComponent<BoxCollider2D>().enabled = true;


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
			// beginDrag never rotates the mask, so ending the drag only moves it home.
			iTween.MoveTo(this.gameObject, iTween.Hash("position", stationaryPosition, "islocal", true, "time", 0.295f));


			GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
			StartCoroutine(reset());
		}
	}

	IEnumerator reset()
	{
		// The tray image returns at 0.3 s, after the 0.295 s move, and raycasts come back at 0.4
		// s.
		yield return new WaitForSeconds(0.3f);

		thisImage.enabled = true;
		dragImage.enabled = false;
		yield return new WaitForSeconds(0.1f);
		thisImage.raycastTarget = true;
		dragImage.raycastTarget = true;
	}
}
