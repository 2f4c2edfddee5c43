/*
 * Makes the stitch tool draggable. beginDrag accepts a drag only while canMove is true and
 * toolRegulatorBrainPanel's pulse has finished; it then swaps to dragImage and turns on the
 * collider that lets stitch points detect the tool. Drag follows the pointer, and endDrag tweens
 * the tool back to stationaryPosition while reset restores the resting image.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class stitchtoolDragSkinSurgery : MonoBehaviour
{
	public Vector3 stationaryPosition;
	public Image dragImage;
	Image thisImage;
	public bool canMove;
	bool hasBegun;
	// Use this for initialization
	void Start ()
	{
		thisImage = GetComponent<Image> ();
		canMove = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	public void beginDrag()
	{
		if (canMove && Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete)
		{
			Singleton<SoundControlPanel>.Instance.playToolPickupSound ();
			thisImage.enabled = false;
			dragImage.enabled = true;
			thisImage.raycastTarget = false;
			dragImage.raycastTarget = false;
			hasBegun = true;
			GetComponent<BoxCollider2D> ().enabled = true;
			GetComponent<HintController> ().EnableHint (GetComponent<HintController>().hints);
		}
	}
	public void Drag()
	{
		if (canMove && hasBegun)
		{
			// The pointer's screen position is converted to world space at depth 10 from the main
			// camera.
			transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));
		}
	}
	public void endDrag()
	{
		if (canMove && hasBegun)
		{
			GetComponent<BoxCollider2D> ().enabled = false;
			hasBegun = false;
			iTween.MoveTo (gameObject,
				iTween.Hash
				("position", stationaryPosition,
					"islocal", true,
					"time", 0.295f)
			);

			GetComponent<HintController> ().DisableHint (GetComponent<HintController>().hints);
			StartCoroutine (reset());
		}
	}
	IEnumerator reset()
	{
		yield return new WaitForSeconds (0.3f);
		thisImage.enabled = true;
		dragImage.enabled = false;
		yield return new WaitForSeconds (0.01f);
		// Raycasts come back last, so the tool can't be picked up again before its images are
		// swapped back.
		thisImage.raycastTarget = true;
		dragImage.raycastTarget = true;
	}
}
