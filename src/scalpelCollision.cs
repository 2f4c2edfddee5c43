/*
 * Runs the cut step when an object tagged "scalpel" enters. The scalpel is locked in place under
 * this object, and scalpelCut plays a timed sequence. The sequence enables the Animator and
 * switches it to the ScalpelCut controller. It then shows brainImage, hides markingImage and swaps
 * the skin sprite. Finally it returns and drops the scalpel, takes back the tray and calls
 * browseTool.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class scalpelCollision : MonoBehaviour 
{
	GameObject scalpel; 

	public Vector3 collisionPosition;

	public RuntimeAnimatorController ScalpelCut;
	Animator thisAnim;

	public GameObject originalParent;

	public GameObject scalpelHint;

	public Image markingImage;
	public Image brainImage;
	public Image skinInjuryImage;
	public Image skinInjuryCut;

	// Use this for initialization
	void Start () 
	{
		thisAnim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "scalpel") 
		{	
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound ();
			scalpel = other.gameObject;
			scalpelHint.GetComponent<Image>().enabled = false;
			scalpelHint.GetComponent<hintItem>().isDone = true;

			scalpel.GetComponent<BoxCollider2D> ().enabled = false;
			GetComponent<BoxCollider2D> ().enabled = false;

			scalpel.transform.SetParent (transform);
			scalpel.transform.localPosition = collisionPosition ;
			scalpel.GetComponent<scalpelDrag>().canMove = false;

			StartCoroutine (scalpelCut ());
		}
	}

	IEnumerator scalpelCut()
	{
		yield return new WaitForSeconds (0.5f);
		thisAnim.enabled = true;

		yield return new WaitForSeconds (1.0f);
		// The Animator runs its current controller for 1 s before ScalpelCut is assigned; the 2.35
		// s wait after that sets how long the new controller plays before it is disabled.
		thisAnim.runtimeAnimatorController = ScalpelCut;

		yield return new WaitForSeconds (2.35f);
		brainImage.enabled = true;
		thisAnim.enabled = false;
		markingImage.enabled = false;
		skinInjuryImage.sprite = skinInjuryCut.sprite;

		yield return new WaitForSeconds (0.35f);
		scalpel.transform.SetParent (originalParent.transform);
		// canMove is restored before endDrag, because endDrag does nothing while it is false.
		scalpel.GetComponent<scalpelDrag>().canMove = true;
		scalpel.GetComponent<scalpelDrag> ().endDrag ();

		yield return new WaitForSeconds (0.301f);
		Singleton<toolRegulatorBrainPanel>.Instance.takeback (Singleton<toolRegulatorBrainPanel>.Instance.panelTray);

		yield return new WaitForSeconds (0.91f);
		Singleton<toolRegulatorBrainPanel>.Instance.browseTool ();
	}

}
