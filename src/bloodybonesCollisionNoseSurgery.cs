/*
 * Collects red-tagged bones dropped onto this object: each one is locked in place, parented here
 * at collisionPosition, halved in scale and turned 90 degrees. The fourth bone finishes the step
 * by marking the hint done and turning off this collider. After short delays it then tweens this
 * holder back and the white bones holder forward.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class bloodybonesCollisionNoseSurgery : MonoBehaviour
{
	public GameObject hint;
	public GameObject whitebonesHolder;
	public Vector3 collisionPosition;

	/// <summary>
	/// Static, so every instance shares one count, and each Start resets it to zero.
	/// </summary>
	private static int collisionCount;
	private GameObject bone;

	// Use this for initialization
	void Start ()
	{
		collisionCount = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	//trigger with unsterile bones
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "boneRed") 
		{
			//hide hint
			hint.GetComponent<Image>().enabled = false;

			bone = other.gameObject;

			//remove collider
			bone.GetComponent<BoxCollider2D>().enabled = false;
			bone.GetComponent<bloodyBoneDragNoseSurgery>().canMove = false;

			//set bones location at collision position
			bone.transform.SetParent(this.transform);
			bone.transform.localPosition = collisionPosition;

			//make bones smaller
			iTween.ScaleTo(bone, iTween.Hash("scale", Vector3.one/2, "islocal", true));
			
			//rotate bones
			iTween.RotateTo(bone, iTween.Hash("z", 90, "islocal", true));

			collisionCount++;
			if(collisionCount == 4)
			{
				//disappear hint
				hint.GetComponent<hintItem>().isDone = true;
				hint.GetComponent<Image>().enabled = false;
				GetComponent<BoxCollider2D>().enabled = false;

				StartCoroutine(takeaway());

			}
		}
	}

	IEnumerator takeaway ()
	{
		yield return new WaitForSeconds (0.7f);
		GetComponent<TweenPosition>().enabled = true;
		GetComponent<TweenPosition>().PlayReverse ();

		// Waits just over 0.3 seconds after the reverse tween starts before the white bones holder
		// moves forward.
		yield return new WaitForSeconds (0.301f);
		whitebonesHolder.GetComponent<TweenPosition>().enabled = true;
		whitebonesHolder.GetComponent<TweenPosition>().PlayForward ();
	}

}
