/*
 * Runs the bandage cut when a dragged "scissor" object enters this object's trigger.
 * OnTriggerEnter2D pins the scissor under this object, sets the static
 * scissorDragChinSurgery.bandageCut flag and shows both bandage halves. It also turns off its own
 * collider, so the cut runs once. scissorCut then slides the scissor for 3.5 seconds while cutAnim
 * drains this Image's fill, hands the scissor back and plays the bandage holder tween forward.
 */
using UnityEngine;
using System.Collections;

public class scissorCutCollisionChinSurgery : MonoBehaviour {

public GameObject originalParent;
public GameObject bandageHolder;
public GameObject bandageLeft;
public GameObject bandageRight;
public GameObject hintMainBandage;
public UnityEngine.UI.Image targetScissorChild;
public UnityEngine.UI.Image scissorOpen;
public UnityEngine.UI.Image scissorClose;
public Vector3 collisionPosition;
public Vector3 scissorDestinationPosition;
GameObject scissor;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "scissor")
		{
			scissor = other.gameObject;
			scissorDragChinSurgery.bandageCut = true;
			this.hintMainBandage.GetComponent<UnityEngine.UI.Image>().enabled = false;
			this.hintMainBandage.GetComponent<hintItem>().isDone = true;
			bandageLeft.SetActive(true);
			bandageRight.SetActive(true);
			// Parenting here makes collisionPosition and the later local move to
			// scissorDestinationPosition relative to this object.
			scissor.transform.SetParent(transform);
			scissor.transform.localPosition = collisionPosition;
			scissor.GetComponent<scissorDragChinSurgery>().canMove = false;
			this.GetComponent <BoxCollider2D>().enabled = false;
			StartCoroutine (scissorCut());
		}
	}

	IEnumerator scissorCut()
	{
		Singleton <SoundControlPanel> .Instance.playscissorSound();
		// Ticks land at 0.2, 0.4, and so on up to 3.4 seconds, about 17 before the cancel,
		// removing roughly 17 × 0.036 ≈ 0.61 of the fill before it is set to 0.
		InvokeRepeating("cutAnim", 0.2f, 0.2f);
		iTween.MoveTo (scissor.gameObject, iTween.Hash("position", scissorDestinationPosition,
			"islocal", true, "time", 3.5f, "easetype", iTween.EaseType.linear));
		// The extra millisecond lets the 3.5-second move finish before the blade animation stops.
		yield return new WaitForSeconds(3.501f);
		CancelInvoke("cutAnim");
		Singleton <SoundControlPanel> .Instance.stopscissorSound();
		yield return new WaitForSeconds (0.3f);
		this.GetComponent<UnityEngine.UI.Image>().fillAmount = 0;
		scissor.transform.SetParent(originalParent.transform);
		// canMove must be true before endDrag, which only acts when canMove and hasBegun are both
		// set.
		scissor.GetComponent<scissorDragChinSurgery>().canMove = true;
		scissor.GetComponent<scissorDragChinSurgery>().endDrag();
		bandageHolder.GetComponent<TweenPosition>().enabled = true;
		bandageHolder.GetComponent<TweenPosition>().PlayForward();
	}

	void cutAnim()
	{
		StartCoroutine (scissorAnim());
	}

	IEnumerator scissorAnim()
	{
	// Each tick removes 0.036 of the fill and closes the blades for 0.25 seconds.
	this.GetComponent<UnityEngine.UI.Image>().fillAmount -= 0.036f;
	targetScissorChild.GetComponent<UnityEngine.UI.Image>().sprite = scissorClose.sprite;
	yield return new WaitForSeconds (0.25f);
	targetScissorChild.GetComponent<UnityEngine.UI.Image>().sprite = scissorOpen.sprite;
	}
}
