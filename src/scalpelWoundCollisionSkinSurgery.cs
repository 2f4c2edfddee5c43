/*
 * Runs the scalpel cut when an object tagged "scalpel" enters this trigger. The hit marks the hint
 * done, disables both colliders and parents the scalpel here at collisionPosition with canMove
 * off. scalpelCut enables the Animator, sets the ScalpelCut controller and lets it run 3.17 s. It
 * then fades the marking over 0.35 s and swaps the infected skin image for the cut one. Finally
 * the scalpel is reparented, endDrag sends it home, the tool panel is taken back and the next tool
 * is browsed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class scalpelWoundCollisionSkinSurgery : MonoBehaviour {
	
	public RuntimeAnimatorController ScalpelCut;
	public Vector3 collisionPosition;
	public GameObject originalParent;
	public GameObject scalpelHint;
	public Image markingImage;
	public Image infectedSkinImage;
	public Image infectedSkinCut;
	GameObject scalpel;
	Animator thisAnim;
	
	void Start () {
		thisAnim = GetComponent<Animator>();
	}
	
	void Update () {
	
	}
	
	void OnTriggerEnter2D( Collider2D other ) {
		if (other.tag == "scalpel") {
			scalpel = other.gameObject;
			scalpelHint.GetComponent<Image>().enabled = false;
			scalpelHint.GetComponent<hintItem>().isDone = true;
			scalpel.GetComponent<BoxCollider2D>().enabled = false;
			GetComponent<BoxCollider2D>().enabled = false;
			scalpel.transform.SetParent(transform);
			scalpel.transform.localPosition = collisionPosition;
			scalpel.GetComponent<scalpelDragSkinSurgery>().canMove = false;
			StartCoroutine( scalpelCut() );
		}
	}
	
	IEnumerator scalpelCut() {
		yield return new WaitForSeconds(0.01f);
		thisAnim.enabled = true;
		yield return new WaitForSeconds(0.01f);
		thisAnim.runtimeAnimatorController = ScalpelCut;
		yield return new WaitForSeconds(3.17f);
		thisAnim.enabled = false;
		markingImage.CrossFadeAlpha(0f, 0.35f, false);
		// The 0.40 s wait outlasts the 0.35 s fade, so the marking is disabled only once it is
		// fully transparent.
		yield return new WaitForSeconds(0.40f);
		markingImage.enabled = false;
		infectedSkinImage.enabled = false;
		infectedSkinCut.enabled = true;
		yield return new WaitForSeconds(0.1f);
		scalpel.transform.SetParent(originalParent.transform);
		// canMove is set true first, because endDrag ignores the call while it is false.
		scalpel.GetComponent<scalpelDragSkinSurgery>().canMove = true;
		scalpel.GetComponent<scalpelDragSkinSurgery>().endDrag();
		yield return new WaitForSeconds(0.301f);
		Singleton<toolRegulatorBrainPanel>.Instance.takeback(tweenTarget : Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
		yield return new WaitForSeconds(0.5f);
		Singleton<toolRegulatorBrainPanel>.Instance.browseTool();
	}
}
