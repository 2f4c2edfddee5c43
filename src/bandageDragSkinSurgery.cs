/*
 * Lets the player drag a bandage tool with the pointer and tweens it back to stationaryPosition on
 * release. ListOfBools marks which of five bandage strips is current. Start fills it with the
 * first entry true and the rest false, and bandagecollisionSkinSurgery shares the same list and
 * moves the true flag along. The current entry picks which hint set is shown while dragging.
 */
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class bandageDragSkinSurgery : MonoBehaviour
{

	public Vector3 stationaryPosition;
	private Image thisImage;
	public bool canMove;
	private bool hasBegun;  
	private bool bandage1;
	private bool bandage2;
	private bool bandage3;
	private bool bandage4;
	private bool bandage5;

	public List<bool> ListOfBools = new List<bool> ();



	// Use this for initialization
	void Start ()
	{
		thisImage = GetComponent<Image> ();
		canMove = true;	
		bandage1=true;
		ListOfBools.Add(bandage1);
		ListOfBools.Add(bandage2);
		ListOfBools.Add(bandage3);
		ListOfBools.Add(bandage4);
		ListOfBools.Add(bandage5);

	}

	// Update is called once per frame
	void Update ()
	{
		
	}

	public void beginDrag ()
	{
		Singleton<SoundControlPanel>.Instance.playToolPickupSound();
		// Dragging waits for toolRegulatorBrainPanel to report its scale tween complete, so the
		// tool cannot be picked up mid-animation.
		if (canMove && Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete==true) {
			thisImage.raycastTarget = false;
			hasBegun = true;
			// The trigger collider is on only while dragging, so the collision script reacts only
			// to a held bandage.
			GetComponent<BoxCollider2D> ().enabled = true;
			if (ListOfBools [0]) {
				GetComponent<hintControllerIMPROVISED> ().EnableHint (GetComponent<hintControllerIMPROVISED> ().hints);
			} else if (ListOfBools [1]) {
				GetComponent<hintControllerIMPROVISED> ().EnableHint (GetComponent<hintControllerIMPROVISED> ().hints2);
			} else if (ListOfBools [2]) {
				GetComponent<hintControllerIMPROVISED> ().EnableHint (GetComponent<hintControllerIMPROVISED> ().hints3);
			} else if (ListOfBools [3]) {
				GetComponent<hintControllerIMPROVISED> ().EnableHint (GetComponent<hintControllerIMPROVISED> ().hints4);
			} else if (ListOfBools [4]) {
				GetComponent<hintControllerIMPROVISED> ().EnableHint (GetComponent<hintControllerIMPROVISED> ().hints5);
			}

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
		// canMove is false while a bandage is being applied, which makes this a no-op; the
		// collision script sets it back to true before calling endDrag.
		if (canMove == true && hasBegun == true) {
			GetComponent<BoxCollider2D> ().enabled = false;
			hasBegun = false;
			iTween.MoveTo (gameObject, iTween.Hash ("position", stationaryPosition, "islocal", true, "time", 0.295f));

			// Only the first true entry, in index order, chooses the hint set to hide, mirroring
			// beginDrag.
			if (ListOfBools [0]) {
				GetComponent<hintControllerIMPROVISED> ().DisableHint (GetComponent<hintControllerIMPROVISED> ().hints);
			} else if (ListOfBools [1]) {
				GetComponent<hintControllerIMPROVISED> ().DisableHint (GetComponent<hintControllerIMPROVISED> ().hints2);
			} else if (ListOfBools [2]) {
				GetComponent<hintControllerIMPROVISED> ().DisableHint (GetComponent<hintControllerIMPROVISED> ().hints3);
			} else if (ListOfBools [3]) {
				GetComponent<hintControllerIMPROVISED> ().DisableHint (GetComponent<hintControllerIMPROVISED> ().hints4);
			} else if (ListOfBools [4]) {
				GetComponent<hintControllerIMPROVISED> ().DisableHint (GetComponent<hintControllerIMPROVISED> ().hints5);
			}
			StartCoroutine (reset ());
		}
	}

	IEnumerator reset ()
	{
		// The two waits total 0.4 s, longer than the 0.295 s return tween, so the image takes
		// pointer input again only after it is back in place.
		yield return new WaitForSeconds (0.3f);
		yield return new WaitForSeconds (0.1f);
		thisImage.raycastTarget = true;
	}
}
