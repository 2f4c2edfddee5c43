/*
 * Drags a trimmer that animates while held. beginDrag starts trimAnim every 1.1 s, each run steps
 * dragImage through the trimmers sprites, and endDrag cancels it. There is no sound or hint
 * handling.
 */
using UnityEngine;
using System.Collections;

public class trimmerDrag : MonoBehaviour {
	
	public Vector3 stationaryPosition;
	public UnityEngine.UI.Image dragImage;
	public UnityEngine.UI.Image[] trimmers;

	/// <summary>
	/// Never set in this class, so pickup depends on the serialized or externally assigned value.
	/// </summary>
	public bool canMove;
	private UnityEngine.UI.Image thisImage;
	private bool hasBegun;

	void Start () {
		thisImage = GetComponent<UnityEngine.UI.Image> ();
	}

	void Update () {
	}

	public void beginDrag(){
		// Pickup also requires the tool panel's tweenScaleComplete flag.
		if (canMove && Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete) {
			thisImage.enabled = false;
			thisImage.raycastTarget = false;
			dragImage.enabled = true;
			dragImage.raycastTarget = false;
			hasBegun = true;
			GetComponent<BoxCollider2D> ().enabled = true;
			InvokeRepeating ("trimAnim", 0f, 1.1f);
		}
	}
	
	public void Drag(){
		if (canMove && hasBegun) {
			transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10f));
		}
	}
	
	public void endDrag(){
		if (canMove && hasBegun) {
			// CancelInvoke stops new cycles, but a trim coroutine already running still finishes
			// its sprites.
			CancelInvoke ("trimAnim");
			GetComponent<BoxCollider2D> ().enabled = false;
			hasBegun = false;
			iTween.MoveTo (gameObject, iTween.Hash ("position", stationaryPosition, "islocal", true, "time", 0.295f));
			StartCoroutine (reset ());
		}
	}
	IEnumerator reset(){
		yield return new WaitForSeconds (0.3f);
		thisImage.enabled = true;
		dragImage.enabled = false;
		// Raycasts are restored 1.3 s after release, longer than for the other tools.
		yield return new WaitForSeconds (1);
		thisImage.raycastTarget = true;
		dragImage.raycastTarget = true;
	}

	void trimAnim(){
		StartCoroutine (trim());
	}
	IEnumerator trim (){
		yield return new WaitForSeconds(0f);
		// Each sprite shows for 0.1 s. With 5 sprites a cycle lasts 0.5 s, and with more than 11 a
		// new cycle starts before the last one ends.
		for (int i = 0; i < trimmers.Length; i++) {
			dragImage.sprite = trimmers [i].sprite;
			yield return new WaitForSeconds (0.1f);
		}
	}


}
