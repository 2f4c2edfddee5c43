/*
 * Runs the bandage cut when the scissor enters. It reveals both bandage pieces, then snaps and
 * locks the scissor here. scissorCut moves the scissor in a straight line to
 * scissorDestinationPosition over 3.5 s while cutAnim repeats every 0.2 s. Afterwards it sets
 * bandageCut, puts the scissor back and drops it, and plays bandageHolder's TweenPosition forward.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class scissorCutCollisionBrainSurgery : MonoBehaviour 
{
	GameObject scissor;

	public GameObject originalParent;
	public GameObject bandageHolder;
	public GameObject bandageLeft;
	public GameObject bandageRight;

	public GameObject bandageMainHint;

	public Vector3 collisionPosition;
	public Vector3 scissorDestinationPosition;

	public Image targetScissorChild;
	public Image scissorOpen;
	public Image scissorClose;

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "scissor") 
		{			
			scissor = other.gameObject;

			bandageMainHint.GetComponent<Image>().enabled = false;
			bandageMainHint.GetComponent<hintItem>().isDone = true;

			bandageLeft.SetActive (true);
			bandageRight.SetActive (true);

			scissor.transform.SetParent (transform);
			scissor.transform.localPosition = collisionPosition;
			scissor.GetComponent<scissorDragBrianSurgery>().canMove = false;

			GetComponent<BoxCollider2D> ().enabled = false;

			StartCoroutine (scissorCut ());

		}
	}

	IEnumerator scissorCut()
	{
		// Over 3.5 s the repeat fires about 18 times. Each call lowers this image's fillAmount by
		// 0.056, about 1.0 in total, so the bandage empties as the scissor travels, and the
		// clamped fillAmount stops at 0.
		InvokeRepeating ("cutAnim", 0.0f, 0.2f);
		Singleton<SoundControlPanel>.Instance.playscissorSound ();
		iTween.MoveTo (scissor.gameObject, iTween.Hash("position", scissorDestinationPosition, "islocal", true, "time",  3.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (3.501f);
		CancelInvoke ("cutAnim");
		Singleton<SoundControlPanel>.Instance.stopscissorSound ();

		yield return new WaitForSeconds (0.3f);
		// bandageCut is set before endDrag, so that drop and the next pickups already use the
		// hints2 branch in scissorDragBrianSurgery.
		scissorDragBrianSurgery.bandageCut = true;
		scissor.transform.SetParent (originalParent.transform);
		scissor.GetComponent<scissorDragBrianSurgery>().canMove = true;
		scissor.GetComponent<scissorDragBrianSurgery> ().endDrag ();

		bandageHolder.GetComponent<TweenPosition>().enabled = true;
		bandageHolder.GetComponent<TweenPosition> ().PlayForward ();
	}

	void cutAnim()
	{
		StartCoroutine (scissorAnim ());
	}

	/// <summary>
	/// Each call shows the closed sprite, then switches back to the open one 0.25 s later.
	/// </summary>
	IEnumerator scissorAnim()
	{
		GetComponent<Image> ().fillAmount -= 0.056f;
		targetScissorChild.GetComponent<Image> ().sprite = scissorClose.sprite;
		yield return new WaitForSeconds (0.25f);
		targetScissorChild.GetComponent<Image> ().sprite = scissorOpen.sprite;
	}

}
