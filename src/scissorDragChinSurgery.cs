/*
 * Handles dragging the scissor: the pointer moves it, and releasing it tweens it home. The static
 * isHoldingBandage and bandageCut flags are shared with the collision scripts and reset in Start.
 * Together they decide which hint list beginDrag shows and endDrag hides. reset brings back the
 * resting image and pointer raycasts only after the 0.295-second return tween.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class scissorDragChinSurgery : MonoBehaviour {

public Vector3 stationaryPosition;
public UnityEngine.UI.Image dragImage;
UnityEngine.UI.Image thisImage;
public bool canMove;
public bool holdingLeft;
public bool holdingRight;
bool hasBegun;
public static bool isHoldingBandage;
public static bool bandageCut;

	// Use this for initialization
	void Start () {
		thisImage = this.GetComponent <UnityEngine.UI.Image>();
		canMove = true;
		isHoldingBandage = false;
		bandageCut = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void beginDrag()
	{
		// Dragging is refused until the tool panel reports its scale tween complete.
		if (canMove && Singleton<toolRegulatorBrainPanel> .Instance.tweenScaleComplete) {
			Singleton<SoundControlPanel> .Instance.playToolPickupSound();
			thisImage.enabled = false;
			dragImage.enabled = true;
			this.thisImage.raycastTarget = false;
			this.dragImage.raycastTarget = false;
			// The collider is on only while dragging, so triggers fire only for the held tool.
			this.GetComponent<BoxCollider2D>().enabled = true;
			hasBegun = true;
			// Before the cut, the first hint list is shown. After it, hints2 is shown, unless a
			// bandage piece is held, in which case no hint changes.
			if (bandageCut == true)
			{
				if (isHoldingBandage == false)
				{
					this.GetComponent<HintController>().EnableHint (this.GetComponent<HintController>().hints2);
				}
			}
			else
			{
				this.GetComponent<HintController>().EnableHint (this.GetComponent<HintController>().hints);
			}
		}
	}

	public void Drag()
	{
		if (canMove && hasBegun) {
			// Projects the pointer at depth 10 from the main camera.
			transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
		}
	}

	public void endDrag()
	{
		if (canMove && hasBegun) {
			this.GetComponent<BoxCollider2D>().enabled = false;
			if (bandageCut == true)
			{
				if (isHoldingBandage == false)
				{
					this.GetComponent<HintController>().DisableHint (this.GetComponent<HintController>().hints2);
				}
			}
			else
			{
				this.GetComponent<HintController>().DisableHint (this.GetComponent<HintController>().hints);
			}
			hasBegun = false;
			iTween.MoveTo (this.gameObject, iTween.Hash ("position", stationaryPosition, "islocal", true, "time", 0.295f));
			StartCoroutine (reset ());
		}
	}

	IEnumerator reset()
	{
		yield return new WaitForSeconds (0.3f);
		// While a bandage piece is held, the drag image stays visible.
		if (isHoldingBandage == false)
		{
			thisImage.enabled = true;
			dragImage.enabled = false;	
		}
		yield return new WaitForSeconds (0.1f);
		this.thisImage.raycastTarget = true;
		this.dragImage.raycastTarget = true;
	}
}
