/*
 * Pours from the piodine jar when an object tagged "piodine" enters this trigger. The entered
 * object is the jar image, and its parent holds the piodineDragSkinSurgery whose canMove is
 * toggled here. pourPiodine tilts the jar to piodineRotation, swaps in the tilted sprite, grows
 * the paste image over 6 s, and fills then drains the pour image. It then tilts the jar back,
 * restores the original sprite, reparents the jar and lets endDrag send it home. Last it fades the
 * paste, locks the tool, takes the panel back and browses to the next tool.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class piodineCollisionSkinSurgery : MonoBehaviour {
	
	public GameObject originalParent;
	public Vector3 collisionPosition;
	public GameObject piodineHint;
	public Image pourImage;
	public Image piodinepasteImage; 
	public Image piodineTiltJarImage;
	public Image piodineOriginalJarImage;
	GameObject piodine, piodineParent;
	public float piodineRotation;
	
	void Start () {
	}
	
	void Update () {
	}
	
	void OnTriggerEnter2D( Collider2D other ) {
		if (other.tag == "piodine") {
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
			piodine = other.gameObject;
			piodineHint.GetComponent<Image>().enabled = false;
			piodineHint.GetComponent<hintItem>().isDone = true;
			piodineParent = other.transform.parent.gameObject;
			// Moving this object last among its siblings draws it, and the jar parented to it,
			// above the other siblings.
			transform.SetAsLastSibling();
			GetComponent<BoxCollider2D>().enabled = false;
			piodine.GetComponent<BoxCollider2D>().enabled = false;
			piodineParent.GetComponent<piodineDragSkinSurgery>().canMove = false;
			piodine.transform.SetParent(transform);
			piodine.transform.localPosition = collisionPosition;
			StartCoroutine( pourPiodine() );
		}
	}
	
	IEnumerator pourPiodine() {
		yield return null;
		iTween.RotateTo(piodine, iTween.Hash("z", piodineRotation, "islocal", true, "time", 1.0f));
		yield return new WaitForSeconds(0.11f);
		piodine.GetComponent<Image>().sprite = piodineTiltJarImage.sprite;
		piodine.GetComponent<Image>().SetNativeSize();
		yield return new WaitForSeconds(0.21f);
		iTween.ScaleTo(piodinepasteImage.gameObject, iTween.Hash("scale", Vector3.one, "islocal", true, "time", 6.0f));
		// Eleven 0.1 steps, 0.065 s apart (about 0.7 s), raise fillAmount to full; Unity clamps
		// fillAmount at 1, so the extra step adds nothing.
		for(int i=0; i<11; i++) {
			pourImage.fillAmount += 0.1f;
			yield return new WaitForSeconds(0.065f);	
		}
        Singleton<SoundControlPanel>.Instance.playPourSound();
        for (int i=0; i<11; i++) {
			// fillOrigin is set to 0 before draining, so the shrinking fill is measured from
			// origin 0 whatever origin the filling used.
			pourImage.fillOrigin = 0;
			pourImage.fillAmount -= 0.1f;
			yield return new WaitForSeconds(0.065f);	
		}
		Singleton<SoundControlPanel>.Instance.stopPourSound ();
        iTween.RotateTo(piodine, iTween.Hash("z",0, "islocal", true, "time", 1.0f));
		yield return new WaitForSeconds(0.051f);
		piodine.GetComponent<Image>().sprite = piodineOriginalJarImage.sprite;
		piodine.GetComponent<Image>().SetNativeSize();
		piodine.transform.SetParent(originalParent.transform);
		yield return new WaitForSeconds(1.01f);
		piodineParent.GetComponent<piodineDragSkinSurgery>().canMove = true;
		piodineParent.GetComponent<piodineDragSkinSurgery>().endDrag();
		piodinepasteImage.CrossFadeAlpha(0f, 1f, false);
		yield return new WaitForSeconds(1.1f);
		// canMove is cleared again after endDrag has run, so the jar stays locked once the pour is
		// over.
		piodineParent.GetComponent<piodineDragSkinSurgery>().canMove = false;
		Singleton<toolRegulatorBrainPanel>.Instance.takeback(tweenTarget : Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
		yield return new WaitForSeconds(0.301f);
		Singleton<toolRegulatorBrainPanel>.Instance.browseTool();
	}
}
