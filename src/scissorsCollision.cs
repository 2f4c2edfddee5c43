/*
 * Runs the bandage task as the scissors' trigger meets tagged colliders. Touching "bandage"
 * parents the scissors to it and plays scissorCut, which animates the cut, swaps in left and right
 * pieces and opens pickup. With bandageOpen set, touching a piece picks it up. Touching "plate"
 * drops the piece and reopens pickup; after the second drop the plate is taken back and NEXTtool
 * hands over. The scissorDrag on the same object is locked and released around each step.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class scissorsCollision : MonoBehaviour
{	
	public GameObject targetScissorChild;
	public GameObject originalParent;
	public Image scissorClose;
	public Image scissorOpen;
	public Image bandageRight;
	public Image bandageLeft;
	public Image scissorHoldingBandageLeft;
	public Image scissorHoldingBandageRight;
	public Vector3 scissorDestinationPosition;
	public Vector3 scissorCollisionPosition;
	/// <summary>
	/// Counts pieces put on the plate; reaching two ends the task.
	/// </summary>
	int trayBandageCount;

	public GameObject bandage;
	/// <summary>
	/// Pickup gate. It is set after the cut and after the first drop, and cleared on each pickup,
	/// so only one piece is held at a time.
	/// </summary>
	bool bandageOpen;
	bool holdingBandageLeft;
	bool holdingBandageRight;
	// Use this for initialization
	void Start ()
	{	
		bandageOpen = false;
		trayBandageCount = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "bandage")
		{
			bandage = other.gameObject;
			bandage.transform.GetChild (0).GetComponent<Image> ().enabled = false;
			bandage.transform.GetChild (0).GetComponent<hintItem>().isDone = true;
			bandage.GetComponent<BoxCollider2D> ().enabled = false;
			GetComponent<scissorDrag> ().bandagesCut = true;
			GetComponent<scissorDrag> ().canMove = false;
			GetComponent <BoxCollider2D>().enabled = false;
			// Parenting to the bandage makes scissorCollisionPosition an offset on the bandage for
			// the cut.
			transform.SetParent (bandage.transform);
			transform.localPosition = scissorCollisionPosition;
			StartCoroutine (scissorCut ());



		}

		if (other.tag == "bandageLeft" && bandageOpen == true)
		{
			SoundControlPanel.Instance.playToolCollisionSound();
			other.GetComponent<Image>().enabled = false;
			other.GetComponent<BoxCollider2D> ().enabled = false;
			other.transform.GetChild (0).GetComponent<Image> ().enabled = false;
			other.transform.GetChild (0).GetComponent<hintItem>().isDone = true;
			// The scissors show the held piece by taking the sprite of scissorHoldingBandageLeft.
			targetScissorChild.GetComponent<Image> ().sprite = scissorHoldingBandageLeft.sprite;
			bandageOpen = false;
			holdingBandageLeft = true;
			scissorDrag.isHoldingBandage = true;
		}

		if (other.tag == "bandageRight" && bandageOpen == true)
		{
			SoundControlPanel.Instance.playToolCollisionSound();
			other.GetComponent<Image> ().enabled = false;
			other.GetComponent<BoxCollider2D> ().enabled = false;
			other.transform.GetChild (0).GetComponent<Image> ().enabled = false;
			other.transform.GetChild (0).GetComponent<hintItem>().isDone = true;
			other.transform.GetChild (0).GetComponent<hintItem>().isDone = true;
			targetScissorChild.GetComponent<Image> ().sprite = scissorHoldingBandageRight.sprite;
			bandageOpen = false;
			holdingBandageRight = true;
			scissorDrag.isHoldingBandage = true;
		}

		if (other.tag == "plate")
		{
			if (holdingBandageLeft == true || holdingBandageRight == true)
			{
				// Cleared first so scissorDrag's reset shows the resting image again on the next
				// return.
				scissorDrag.isHoldingBandage = false;
				if (holdingBandageLeft == true) 
				{
					SoundControlPanel.Instance.playToolCollisionSound();
					other.GetComponent<plateController>().leftImageEnable();
					targetScissorChild.GetComponent<Image> ().sprite = scissorOpen.sprite;
					trayBandageCount++;
					holdingBandageLeft = false;
				}

				if (holdingBandageRight == true) 
				{
					SoundControlPanel.Instance.playToolCollisionSound();
					other.GetComponent<plateController>().rightImageEnable();
					targetScissorChild.GetComponent<Image> ().sprite = scissorOpen.sprite;
					trayBandageCount++;
					holdingBandageRight = false;

				}

				// The first drop leaves the count at 1 and reopens pickup. The second makes it 2,
				// so the plate is taken back instead.
				if (trayBandageCount > 1) {
					ToolRegulator.Instance.takeback (ToolRegulator.Instance.holderPlate);
					StartCoroutine (NEXTtool ());
				} else 
				{
					bandageOpen = true;
				}
			}
		}


	}

	IEnumerator scissorCut()
	{
		// scissorAnim fires every 0.2 s until cancelled at 3.501 s, about 18 times. Each call cuts
		// fillAmount by 0.04, about 0.72 in all, while the scissors move linearly for 3.5 s.
		InvokeRepeating ("scissorAnim", 0, 0.2f);
		SoundControlPanel.Instance.playscissorSound ();
		iTween.MoveTo(gameObject, iTween.Hash("position", scissorDestinationPosition, "islocal",  true, "time", 3.5f, "easetype",iTween.EaseType.linear));

		yield return new WaitForSeconds (3.501f);
		SoundControlPanel.Instance.stopscissorSound ();
		CancelInvoke ("scissorAnim");
		bandageLeft.enabled = true;
		bandageRight.enabled = true;
		bandage.GetComponent<Image> ().enabled = false;

		// SetParent keeps the world position, so the scissors stay at the cut's end point.
		transform.SetParent (originalParent.transform);

		// canMove is lifted so endDrag passes its guard. hasBegun is still set, because endDrag
		// was blocked while canMove was false.
		GetComponent<scissorDrag> ().canMove = true;
		GetComponent<scissorDrag> ().endDrag ();
		// Waits past scissorDrag's 0.3 s reset before bringing in the plate and reopening pickup.
		// canMove stays true, so the scissors can be dragged again.
		yield return new WaitForSeconds (0.303f);
		ToolRegulator.Instance.Induct (ToolRegulator.Instance.holderPlate);
		bandageOpen = true;
		GetComponent <BoxCollider2D>().enabled = true;

	}


	void scissorAnim()
	{
		StartCoroutine (scissorMove());
	}
	/// <summary>
	/// The closed sprite shows for 0.25 s each call, then the open sprite returns.
	/// </summary>
	IEnumerator scissorMove()
	{
		bandage.GetComponent<Image> ().fillAmount -= 0.04f;
		targetScissorChild.GetComponent<Image> ().sprite = scissorClose.sprite;
		yield return new WaitForSeconds (0.25f);
		targetScissorChild.GetComponent<Image> ().sprite = scissorOpen.sprite;

	}

	/// <summary>
	/// Ends the current drag so the scissors return home, waits past the 0.3 s reset, then locks
	/// them and switches tool.
	/// </summary>
	IEnumerator NEXTtool()
	{
		yield return new WaitForSeconds (0.1f);
		GetComponent<scissorDrag> ().endDrag ();
		yield return new WaitForSeconds (0.3f);
		GetComponent<scissorDrag> ().canMove = false;

		ToolRegulator.Instance.SwitchTool ();

	}

}
