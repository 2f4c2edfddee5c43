/*
 * Runs the bandage cut. A tool tagged "scissor" reveals both bandage pieces and is pinned at
 * collisionPosition. It then slides linearly to scissorDestinationPosition over 5.35s while a snip
 * animation repeats every 0.2s. Afterwards it sets bandageCut, returns the scissor through endDrag
 * and plays the bandage holder's position tween.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class scissorCutCollisionNoseSurgery : MonoBehaviour
{
	public GameObject originalParent;
	public GameObject bandageHolder;
	public GameObject bandageLeft;
	public GameObject bandageRight;
	public GameObject bandageMainHint;
	public Image targetScissorChild;
	public Image scissorOpen;
	public Image scissorClose;
	public Vector3 collisionPosition;
	public Vector3 scissorDestinationPosition;
	GameObject scissor;

	void Start ()
	{

	}

	void Update ()
	{

	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "scissor") {
			scissor = other.gameObject;
			bandageMainHint.GetComponent<Image> ().enabled = false;
			bandageMainHint.GetComponent<hintItem> ().isDone = true;
			bandageLeft.SetActive (true);
			bandageRight.SetActive (true);
			scissor.transform.SetParent (this.transform);
			scissor.transform.localPosition = collisionPosition;
			scissor.GetComponent<scissorDragNoseSurgery> ().canMove = false;
			GetComponent<BoxCollider2D> ().enabled = false;
			StartCoroutine (scissorCut ());
		}
	}

	IEnumerator scissorCut ()
	{
		// Ticks at t = 0, 0.2, … 5.4 give about 28 snips before the cancel at 5.5s, taking roughly
		// 0.72 off the fill before it is forced to 0.
		InvokeRepeating ("cutAnim", 0, .2f);
		Singleton<SoundControlPanel>.Instance.playscissorSound ();
		iTween.MoveTo (scissor.gameObject, iTween.Hash ("position", scissorDestinationPosition, "islocal", true, "time", 5.35f, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds (5.5f);
		CancelInvoke ("cutAnim");
		GetComponent<Image> ().fillAmount = 0;
		Singleton<SoundControlPanel>.Instance.stopscissorSound (); 
		yield return new WaitForSeconds (.3f);
		// Set before endDrag so the scissor's endDrag, and its next beginDrag, use the hints2 set
		// instead of hints.
		scissorDragNoseSurgery.bandageCut = true;
		scissor.transform.SetParent (originalParent.transform);
		// endDrag runs only with canMove true, and hasBegun is still set because the player's
		// release came while canMove was false.
		scissor.GetComponent<scissorDragNoseSurgery> ().canMove = true;
		scissor.GetComponent<scissorDragNoseSurgery> ().endDrag ();
		bandageHolder.GetComponent<TweenPosition> ().enabled = true;
		bandageHolder.GetComponent<TweenPosition> ().PlayForward ();
	}

	void cutAnim ()
	{
		StartCoroutine (scissorAnim ());
	}

	/// <summary>
	/// Each run lasts 0.25s but a new one starts every 0.2s, so the open sprite shows for only
	/// about 0.05s of each cycle.
	/// </summary>
	IEnumerator scissorAnim ()
	{
		GetComponent<Image> ().fillAmount -= .0256f;
		targetScissorChild.GetComponent<Image> ().sprite = scissorClose.sprite;
		yield return new WaitForSeconds (.25f); 
		targetScissorChild.GetComponent<Image> ().sprite = scissorOpen.sprite;
	}
}
