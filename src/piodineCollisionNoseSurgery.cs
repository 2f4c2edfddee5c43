/*
 * When an object tagged piodine enters this trigger, it is parented here at collisionPosition and
 * the drag script on its parent is locked. pourPiodine then tilts the jar and swaps in the tilted
 * sprite, scales the paste in over 6 s, fills and drains pourImage in steps, and sets the jar
 * upright under originalParent. It then fades the paste and swelling, takes back the tray and
 * fades to NoseSurgeryPanel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class piodineCollisionNoseSurgery : MonoBehaviour 
{
	public GameObject originalParent;
	public GameObject piodineHint;
	public GameObject NoseSurgeryPanel;
	public Vector3 collisionPosition;
	public Image pourImage;
	public Image piodinepasteImage;
	public Image piodineTiltJarImage;
	public Image piodineOriginalJarImage;
	public Image swellingImage;
	public float piodineRotation;

	private GameObject piodine;
	private GameObject piodineParent;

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
		if (other.tag == "piodine")
		{
			SoundControlPanel.Instance.playToolCollisionSound ();
			piodine = other.gameObject;
			piodineHint.GetComponent<Image>().enabled = false;
			piodineHint.GetComponent<hintItem>().isDone = true;
			// The drag script is read from the collider's parent, so the collider must be a child
			// of the object holding piodineDragNoseSurgery.
			piodineParent = other.transform.parent.gameObject;
			// Making this object the last sibling draws it and the jar parented to it above the
			// other UI siblings.
			this.transform.SetAsLastSibling();

			this.GetComponent<BoxCollider2D>().enabled = false;
			piodine.GetComponent<BoxCollider2D>().enabled = false;

			piodineParent.GetComponent<piodineDragNoseSurgery>().canMove = false;

			piodine.transform.SetParent(this.transform);
			piodine.transform.localPosition = collisionPosition;

			StartCoroutine(pourPiodine());
		}
	}

	IEnumerator pourPiodine ()
	{
		yield return null;
		iTween.RotateTo (piodine, iTween.Hash ("z", piodineRotation, "islocal", true, "time", 1f));
		yield return new WaitForSeconds(0.11f);
		piodine.GetComponent<Image>().sprite = piodineTiltJarImage.sprite;
		// SetNativeSize resizes the jar to the tilted sprite's own size; the same is done for the
		// upright sprite later.
		piodine.GetComponent<Image>().SetNativeSize();
		yield return new WaitForSeconds(0.21f);
		iTween.ScaleTo(piodinepasteImage.gameObject, iTween.Hash("scale", Vector3.one, "islocal",true, "time", 6f));
		// Eleven steps of 0.1 push fillAmount past 1, which Image clamps to the 0 to 1 range, so
		// the stream fills over about 0.7 s. The next loop then drains it from fill origin 0.
		for(int i = 0; i < 11;i++)
		{
			pourImage.fillAmount += 0.1f;
			yield return new WaitForSeconds(0.065f);
		}
		SoundControlPanel.Instance.playPourSound ();
		for(int i = 0; i < 11;i++)
		{
			pourImage.fillOrigin = 0;
			pourImage.fillAmount -= 0.1f;
			yield return new WaitForSeconds(0.065f);
		}

		iTween.RotateTo (piodine, iTween.Hash ("z", 0, "islocal", true, "time", 1f));
		SoundControlPanel.Instance.stopPourSound ();
		yield return new WaitForSeconds(0.051f);

		piodine.GetComponent<Image>().sprite = piodineOriginalJarImage.sprite;
		piodine.GetComponent<Image>().SetNativeSize();
		piodine.transform.SetParent(originalParent.transform);
		yield return new WaitForSeconds(1.01f);
		// canMove is set true only so endDrag will run; it is locked again after the tray is taken
		// back.
		piodineParent.GetComponent<piodineDragNoseSurgery>().canMove = true;
		piodineParent.GetComponent<piodineDragNoseSurgery>().endDrag ();

		piodinepasteImage.CrossFadeAlpha (0f, 1f, false);
		swellingImage.CrossFadeAlpha (0f, 1f, false);
		yield return new WaitForSeconds(1.1f);

		toolRegulatorBrainPanel.Instance.takeback (toolRegulatorBrainPanel.Instance.panelTray);

		yield return new WaitForSeconds(0.301f);
		piodineParent.GetComponent<piodineDragNoseSurgery>().canMove = false;
		// fadePrep is called before fadeIn.
		Fade.Instance.fadePrep();
		Fade.Instance.fadeIn(NoseSurgeryPanel, true);
	}
}
