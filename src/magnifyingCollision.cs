/*
 * When the dragged magnifying tool's trigger meets a collider tagged "finger", it locks the tool
 * and turns off both colliders and the hints. It then snaps the tool to a set offset from the
 * finger. switchScreen starts a fade toward cellJoinPanel, sends the tool home after two seconds
 * and then hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class magnifyingCollision : MonoBehaviour {
	public Vector3 magnifyingCollisionPosition;
	public GameObject magnifyingHintGAMEOBJECT;
	public GameObject cellJoinPanel;
	public GameObject originalParent;

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	
	void OnTriggerEnter2D(Collider2D other)	
	{
		if(other.tag == "finger")
		{
			SoundControlPanel.Instance.playToolCollisionSound ();
			other.GetComponent<BoxCollider2D> ().enabled = false;
			GetComponent<BoxCollider2D> ().enabled = false;
			GetComponent<HintController> ().DisableHint (GetComponent<HintController> ().hints);
			magnifyingHintGAMEOBJECT.GetComponent<hintItem> ().isDone = true;
			GetComponent<magnifyingToolDrag> ().canMove = false;	
			// Parenting to the finger makes the local position below an offset from the finger.
			transform.SetParent (other.transform);
			transform.localPosition = magnifyingCollisionPosition;
			StartCoroutine (switchScreen ());
		}
	}

	IEnumerator switchScreen ()
	{
		Fade.Instance.fadePrep ();
		Fade.Instance.fadeIn (cellJoinPanel, false);

		// SetParent keeps the world position, so the tool stays at the snapped spot while back
		// under originalParent.
		transform.SetParent (originalParent.transform);

		yield return new WaitForSeconds (2.0f);
		// canMove is lifted because endDrag does nothing while it is false. hasBegun is still set,
		// since endDrag was blocked during the lock.
		GetComponent<magnifyingToolDrag> ().canMove = true;
		GetComponent<magnifyingToolDrag> ().endDrag ();

		yield return new WaitForSeconds (0.301f);
		// 0.301 s outlasts the drag script's 0.3 s reset wait, so the image reset re-enables is
		// then hidden for good.
		GetComponent<magnifyingToolDrag> ().canMove = false;

		GetComponent<Image> ().enabled = false;
	}
}
