/*
 * Each screw slot, when hit by the object tagged screw, hides the hint and the screw, shows its
 * own childScrew, disables its collider and ends the drag. Hits are counted in a static counter
 * shared by every slot. After 0.301 s the screw image comes back while fewer than five hits are
 * counted; the fifth hit instead reverses the screw holder's tween, re-enables screwColliders and
 * moves the tool panel on.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class screwCollisionNoseSurgery : MonoBehaviour 
{
	public GameObject screwHolder;
	public GameObject screwHint;
	public GameObject drillingHint;
	public GameObject childScrew;
	public BoxCollider2D[] screwColliders;
	private static int collisionCount;

	private GameObject screw;

	// Use this for initialization
	void Start () 
	{
		// Every slot zeroes the shared count in its own Start.
		collisionCount = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "screw")
		{
			SoundControlPanel.Instance.playToolCollisionSound ();
			screw = other.gameObject;
			screwHint.GetComponent<Image>().enabled = false;
			screwHint.GetComponent<hintItem>().isDone = true;

			screw.GetComponent<Image>().enabled = false;
			// endDrag sends the screw home at once, so one screw is reused for each slot.
			screw.GetComponent<screwDragNoseSurgery>().endDrag();

			childScrew.GetComponent<Image>().enabled = true;
			this.GetComponent<BoxCollider2D>().enabled = false;

			collisionCount++;
			print(collisionCount);
			StartCoroutine(retainScrew());
		}
	}

	IEnumerator retainScrew ()
	{
		yield return new WaitForSeconds(0.301f);
		// With five slots the fifth hit makes the count 5 and takes the else branch; hits one to
		// four only show the screw again.
		if (collisionCount < 5)
		{
			screw.GetComponent<Image>().enabled = true;
		}
		else 
		{
			screwHolder.GetComponent<TweenPosition>().enabled = true;
			screwHolder.GetComponent<TweenPosition>().PlayReverse();
			yield return new WaitForSeconds(0.1f);
			enableColliders();
			toolRegulatorBrainPanel.Instance.browseToolWithoutDeactivatingPrevious ();
		}
	}

	void enableColliders ()
	{
		for (int a = 0; a < screwColliders.Length; a++)
		{
			screwColliders[a].enabled = true;
		}
	}
}
