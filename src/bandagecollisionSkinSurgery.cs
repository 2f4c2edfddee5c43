/*
 * Applies the dragged bandage tool to numbered strips in the order set by the list it shares with
 * bandageDragSkinSurgery. On a match it marks the strip's hint done, moves the true flag to the
 * next strip and parks the tool on the strip. patchup then tweens the tool along the strip while
 * filling the strip's image. After the fifth strip the panel fades; before that the tool is freed
 * for the next one.
 */
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class bandagecollisionSkinSurgery : MonoBehaviour
{
	public GameObject originalParent;
	public GameObject SkinSurgeryPanel;

	private List<bool> boolsList;

	private GameObject bandageStrip;
	private int bandageNumber;
	private Image bandageImage;
	/// <summary>
	/// Static count of finished bandages across all instances, reset in Start. Reaching 5 ends the step.
	/// </summary>
	private static int count;

	// Use this for initialization
	void Start ()
	{
		count = 0;
		// List<bool> is a reference type, so this holds the very list that bandageDrag fills, and
		// the order of the two Start calls does not matter.
		boolsList = GetComponent<bandageDragSkinSurgery> ().ListOfBools;
	}

	// Update is called once per frame
	void Update ()
	{

	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "bandage" && other.GetComponent<bandageCollisionInformation> ()) 
		{
			bandageNumber = other.GetComponent<bandageCollisionInformation> ().bandageNumber;

			// Only the strip whose index is currently true takes the bandage; touching any other
			// strip does nothing.
			if (boolsList [bandageNumber] == true) 
			{
				bandageStrip = other.gameObject;
				bandageImage = other.GetComponent<Image> ();

				bandageStrip.GetComponent<bandageCollisionInformation> ().hint.GetComponent<Image> ().enabled = false;
				bandageStrip.GetComponent<bandageCollisionInformation> ().hint.GetComponent<hintItem> ().isDone = true;

				boolsList [bandageNumber] = false;
				print ("before contains");
				print (boolsList.Count);
				// For the last strip, number 4, 4+1 is not below the count of 5, so no later strip
				// is switched on.
				if (bandageNumber + 1 < boolsList.Count) {
					boolsList [bandageNumber + 1] = true;
				}
				print ("after contains");

			
				GetComponent<BoxCollider2D> ().enabled = false;
				bandageStrip.GetComponent<BoxCollider2D> ().enabled = false;


				transform.SetParent (bandageStrip.transform);
				transform.localPosition = bandageStrip.GetComponent<bandageCollisionInformation> ().collisionPosition;
				GetComponent<bandageDragSkinSurgery> ().canMove = false;
				StartCoroutine (patchup ());

			} 
		
		}

	}


	IEnumerator patchup ()
	{
		yield return new WaitForSeconds (0.5f);
		Singleton<SoundControlPanel>.Instance.playBandageSound ();
		if (bandageNumber == 2) {
			iTween.RotateTo (gameObject, iTween.Hash ("z", -27, "islocal", true));
			iTween.ScaleTo (gameObject, iTween.Hash ("y", 1.47f, "islocal", true));
		}
		iTween.MoveTo (gameObject, iTween.Hash ("time", 0.8f, "islocal", true, "position", bandageStrip.GetComponent<bandageCollisionInformation> ().tweenDestination, "easetype", iTween.EaseType.linear));

		if (bandageNumber == 2) {
			// Each tick adds 0.24 to fillAmount after 0.1 s, and Image clamps it at 1, so about
			// five ticks fill a strip: ticks come every 0.2 s over 1.2 s, or every 0.25 s over 2 s
			// for strip 2, whose tool is also rotated and stretched.
			InvokeRepeating ("fillBandage", 0, 0.25f);
		} else {
			InvokeRepeating ("fillBandage", 0, 0.2f);
		}
		if (bandageNumber == 2) {
			yield return new WaitForSeconds (2f);
		} else {
			yield return new WaitForSeconds (1.2f);
		}
		Singleton<SoundControlPanel>.Instance.stopBandageSound ();
		CancelInvoke ("fillBandage");
		transform.SetParent (originalParent.transform);
		if (bandageNumber == 2) {
			iTween.RotateTo (gameObject, iTween.Hash ("z", 0, "islocal", true));
			iTween.ScaleTo (gameObject, iTween.Hash ("y", 1, "islocal", true));
		}
		// canMove must be true again before endDrag is called, or endDrag would skip sending the
		// tool home.
		GetComponent<bandageDragSkinSurgery> ().canMove = true;
		GetComponent<bandageDragSkinSurgery> ().endDrag ();
		count++;
		if (count == 5) {
			Singleton<Fade>.Instance.fadePrep ();
			Singleton<Fade>.Instance.fadeIn (SkinSurgeryPanel, true);
		} else {
			// 0.301 s outlasts the 0.295 s return tween, so the collider comes back only once the
			// tool is home.
			yield return new WaitForSeconds (0.301f);
			GetComponent<BoxCollider2D> ().enabled = true;
		}
	}

	void fillBandage ()
	{
		StartCoroutine (bandageFill ());
	}

	IEnumerator bandageFill ()
	{
		yield return new WaitForSeconds (0.1f);
		bandageImage.fillAmount += 0.24f;
	}
}
