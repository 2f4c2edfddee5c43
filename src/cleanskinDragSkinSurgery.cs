/*
 * Drags the cleaning tool with the pointer while canMove is set and shows its HintController hints
 * during the drag. On release it tweens the tool back to the local position recorded in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class cleanskinDragSkinSurgery : MonoBehaviour
{

	public Vector3 stationaryPosition;
	private Image thisImage;
	public bool canMove;
	private bool hasBegun;

	// Use this for initialization
	void Start ()
	{
		stationaryPosition = transform.localPosition;
		canMove = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// thisImage is set only here, so beginDrag and reset need one Update to have run first.
		thisImage = GetComponent<Image> ();
	}

	public void beginDrag ()
	{
		if (canMove == true) {
			Singleton<SoundControlPanel>.Instance.playToolPickupSound();
			// Raycasts on the held image stay off through the drag and the return tween, until
			// reset turns them back on.
			thisImage.raycastTarget = false;
			hasBegun = true;
			GetComponent<BoxCollider2D> ().enabled = true;
			GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
		}

	}
	
	
	public void Drag ()
	{
		if (canMove == true && hasBegun == true) {
			transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
		}
	}


	public void endDrag ()
	{
		if (canMove == true && hasBegun == true) {
			
			GetComponent<BoxCollider2D> ().enabled = false;
			hasBegun = false;
			iTween.MoveTo (gameObject, iTween.Hash ("position", stationaryPosition, "islocal", true, "time", 0.295f));
			GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
			StartCoroutine (reset ());
		}
	}
	
	IEnumerator reset ()
	{
		// Raycasts return after 0.3 s, just past the 0.295 s return tween.
		yield return new WaitForSeconds (0.3f);
		thisImage.raycastTarget = true;
	}
}
