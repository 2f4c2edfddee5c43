/*
 * When the object tagged opener enters this trigger, the bandage, cut image and hint are hidden
 * and the opener is parented here at collisionPosition and locked. spreadTongs then rotates the
 * tongs apart while the nose wound widens in steps, scales the bottom blood in, and plays the
 * bloody bone holder's position tween forward.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class openerCollision : MonoBehaviour 
{
	public GameObject leftTong;
	public GameObject rightTong;
	public GameObject bottomBlood;
	public GameObject bloodyboneHolder;
	public GameObject hint;
	public GameObject bandageParent;
	public Image cutImage;
	public RectTransform noseWound;
	public Vector3 collisionPosition;
	private GameObject opener;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "opener")
		{
			bandageParent.SetActive(false);
			hint.GetComponent<hintItem>().isDone = true;
			hint.GetComponent<Image>().enabled = false;
			cutImage.enabled = false;
			opener = other.gameObject;
			// Parenting first makes collisionPosition local to this object.
			opener.transform.SetParent(this.transform);
			opener.transform.localPosition = collisionPosition;
			opener.GetComponent<openerDrag>().canMove = false;
			this.GetComponent<BoxCollider2D>().enabled = false;
			opener.GetComponent<BoxCollider2D>().enabled = false;

			StartCoroutine(spreadTongs());
		}
	}

	IEnumerator spreadTongs ()
	{
		yield return new WaitForSeconds(0.5f);
		// openWound fires at 0.1 s and then every 0.25 s until it is cancelled at 1.95 s, giving
		// eight calls (0.1 through 1.85); each widens the wound 33 units 0.1 s later, 264 in all.
		// CancelInvoke stops further calls but not OPEN coroutines already running.
		InvokeRepeating("openWound", 0.1f, 0.25f);
		iTween.RotateTo (leftTong, iTween.Hash ("z", 3f, "islocal", true, "time", 1.7f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (rightTong, iTween.Hash ("z", -2f, "islocal", true, "time", 1.7f, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds(1.95f);
		CancelInvoke ("openWound");

		iTween.ScaleTo (bottomBlood, iTween.Hash ("scale", Vector3.one, "islocal", true, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds(0.5f);
		bloodyboneHolder.GetComponent<TweenPosition>().enabled = true;
		bloodyboneHolder.GetComponent<TweenPosition>().PlayForward();
	}

	void openWound ()
	{
		StartCoroutine(OPEN());
	}

	IEnumerator OPEN ()
	{
		yield return new WaitForSeconds(0.1f);
		noseWound.sizeDelta = new Vector2(noseWound.sizeDelta.x + 33f, noseWound.sizeDelta.y);
	}
}
