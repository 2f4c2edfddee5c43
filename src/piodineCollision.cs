/*
 * Runs the pour step for the "piodine" jar. When an object tagged "piodine" enters this trigger,
 * the jar is snapped onto this object, its dragging is locked, and the pourPiodine coroutine plays
 * a timed sequence. The sequence tilts the jar and swaps its sprite, grows the paste image, then
 * fills and drains pourImage. It then puts the jar back under originalParent, drops it through
 * piodineDrag.endDrag, fades the paste out and fades in brainSurgeryPanel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class piodineCollision : MonoBehaviour 
{
	public GameObject originalParent;
	public GameObject piodineHint;

	GameObject piodine;
	GameObject piodineParent;

	public GameObject brainSurgeryPanel;
	public Vector3 collisionPosition;
	public Image pourImage;
	public Image piodinepasteImage;
	public Image piodineTiltJarImage;
	public Image piodineOriginalJarImage;

	public float piodineRotation;

	// Use this for initialization
	void Start () 
	{
		
	}

	// Update is called once per frame
	void Update () 
	{

	}

	/// <summary>
	/// Both colliders are disabled before the coroutine starts, so a second entry cannot restart
	/// the pour while it is running.
	/// </summary>
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "piodine") 
		{			
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound ();
			piodine = other.gameObject;

			piodineHint.GetComponent<Image>().enabled = false;
			piodineHint.GetComponent<hintItem>().isDone = true;

			// The collider is on a child of the object that holds piodineDrag; that parent is kept
			// so its drag state can be changed later.
			piodineParent = other.transform.parent.gameObject;
			// Moving this object last among its siblings makes the UI draw it, and the jar now
			// parented to it, above those siblings.
			transform.SetAsLastSibling ();

			GetComponent<BoxCollider2D> ().enabled = false;
			piodine.GetComponent<BoxCollider2D> ().enabled = false;
			piodineParent.GetComponent<piodineDrag> ().canMove = false;

			piodine.transform.SetParent (transform);
			piodine.transform.localPosition = collisionPosition;

			StartCoroutine (pourPiodine ());
		}
	}

	IEnumerator pourPiodine()
	{
		iTween.RotateTo (piodine, iTween.Hash("z", piodineRotation, "islocal", true, "time", 1f));

		yield return new WaitForSeconds (0.11f);
		piodine.GetComponent<Image>().sprite = piodineTiltJarImage.sprite;

		Singleton<SoundControlPanel>.Instance.playPourSound ();

		yield return new WaitForSeconds (0.21f);
		iTween.ScaleTo (piodinepasteImage.gameObject, iTween.Hash("scale", Vector3.one, "islocal", true, "time", 6f));

		// Eleven steps of 0.1 at 0.065 s each take about 0.7 s; fillAmount is clamped to 0 to 1,
		// so the eleventh step only holds the image full.
		for (int i = 0; i < 11; i++) 
		{
			pourImage.fillAmount += 0.1f;
			yield return new WaitForSeconds (0.065f);
			if (i == 10) 
			{
				break; 
			}
		}
		// The fill origin is switched before draining, so the empty-out runs from origin 0; the
		// same eleven steps bring fillAmount back to 0.
		for (int i = 0; i < 11; i++) 
		{
			pourImage.fillOrigin = 0;
			pourImage.fillAmount -= 0.1f;
			yield return new WaitForSeconds (0.065f);
			if (i == 10) 
			{
				break; 
			}
		}

		Singleton<SoundControlPanel>.Instance.stopPourSound ();

		iTween.RotateTo (piodine, iTween.Hash("z", 0, "islocal", true, "time", 1f));
		yield return new WaitForSeconds (0.051f);
		piodine.GetComponent<Image>().sprite = piodineOriginalJarImage.sprite;

		piodine.transform.SetParent (originalParent.transform);

		yield return new WaitForSeconds (1.01f);
		// canMove is turned on only for the endDrag call, because endDrag does nothing while it is
		// false; it is cleared again after the paste fade so the jar stays put as the panel fades
		// in.
		piodineParent.GetComponent<piodineDrag>().canMove = true;
		piodineParent.GetComponent<piodineDrag> ().endDrag ();

		piodinepasteImage.CrossFadeAlpha (0.0f, 1.0f, false);

		yield return new WaitForSeconds (1.01f);
		piodineParent.GetComponent<piodineDrag>().canMove = false;

		Singleton<Fade>.Instance.fadePrep ();
		Singleton<Fade>.Instance.fadeIn(brainSurgeryPanel, true);
	}
}
