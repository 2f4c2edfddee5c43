/*
 * Drags the piodine by moving a separate dragImage object rather than this one. beginDrag hides
 * this image, activates dragImage with its trigger collider and slides the cap to capPosition, and
 * Drag moves dragImage to the pointer. endDrag tweens dragImage back to stationaryPosition, and
 * reset then slides the cap back, swaps the images and deactivates dragImage.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class piodineDragNoseSurgery : MonoBehaviour 
{
	public Vector3 stationaryPosition;
	public Vector3 capPosition;
	public Vector3 capstationaryPosition;
	public GameObject dragImage;
	public GameObject capImage;
	public bool canMove;

	private Image thisImage;
	private bool hasBegun;


	// Use this for initialization
	void Start () 
	{
		thisImage = this.GetComponent<Image>();

		canMove = true;
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	public void beginDrag ()
	{
		// As with the noseplate, a drag waits for the tool regulator's scale tween flag; no pickup
		// sound is played here.
		if (canMove && toolRegulatorBrainPanel.Instance.tweenScaleComplete)
		{
			thisImage.enabled = false;
			thisImage.raycastTarget = false;
			dragImage.SetActive(true);
			dragImage.GetComponent<Image>().enabled = true;
			dragImage.GetComponent<Image>().raycastTarget = false;

			hasBegun = true;
			dragImage.GetComponent<BoxCollider2D>().enabled = true;
			capImage.GetComponent<Image>().enabled = true;

			iTween.MoveTo (capImage, iTween.Hash ("position", capPosition, "islocal", true, "time", 0.2f));
			this.GetComponent<HintController>().EnableHint (this.GetComponent<HintController>().hints);
		}
	}

	public void Drag ()
	{
		if (canMove && hasBegun)
		{
			// The pointer moves dragImage only, so the trigger that piodineCollisionNoseSurgery
			// meets belongs to dragImage or its children.
			dragImage.transform.position = Camera.main.ScreenToWorldPoint( new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10) );
		}
	}

	public void endDrag ()
	{
		if (canMove && hasBegun)
		{
			dragImage.GetComponent<BoxCollider2D>().enabled = false;
			hasBegun = false;
			// stationaryPosition is a local position for dragImage and is never assigned in this
			// class, so it must be set on the component.
			iTween.MoveTo (dragImage.gameObject, iTween.Hash ("position", stationaryPosition, "islocal", true, "time", 0.295f));
			this.GetComponent<HintController>().DisableHint (this.GetComponent<HintController>().hints);
			StartCoroutine(reset());
		}
	}

	IEnumerator reset()
	{
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo (capImage, iTween.Hash ("position", capstationaryPosition, "islocal", true, "time", 0.2f));
		yield return new WaitForSeconds(0.3f);


		capImage.GetComponent<Image>().enabled = false;
		thisImage.enabled = true;
		dragImage.GetComponent<Image>().enabled = false;
		// dragImage is deactivated 1.2 s after release (0.2 + 0.3 + 0.7), well after its 0.295 s
		// tween, and raycasts return at that same moment.
		yield return new WaitForSeconds(0.7f);

		thisImage.raycastTarget = true;
		dragImage.GetComponent<Image>().raycastTarget = true;
		dragImage.SetActive(false);
	}
}
