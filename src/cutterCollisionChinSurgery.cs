/*
 * Runs the cut when the dragged cutter enters this trigger. It locks the cutter in place, plays
 * the cutting animation and drops the bone piece free. Then it returns the cutter and locks it for
 * good. About 3.86s pass in cutterDraw before the cutter is released.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class cutterCollisionChinSurgery : MonoBehaviour {
	public Vector3 collisionPosition;
	public RuntimeAnimatorController cutterAnimation;
	public GameObject originalParent, cutterHint, brokenBonePiece, brokenBoneHolder;
	public Image markingImage;
	GameObject cutter;
	Animator thisAnim;

	
	void Start () {
		thisAnim = GetComponent<Animator>();
	}
	
	void Update () {
		
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "cutter"){
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
			cutter = other.gameObject;
			cutterHint.GetComponent<Image>().enabled = false;
			cutterHint.GetComponent<hintItem>().isDone = true;
			// Both colliders go off so cutterDraw starts only once.
			cutter.GetComponent<BoxCollider2D>().enabled = false;
			GetComponent<BoxCollider2D>().enabled = false;

			cutter.transform.SetParent(transform);
			cutter.transform.localPosition = collisionPosition;
			cutter.GetComponent<cutterDragChinSurgery>().canMove = false;

			StartCoroutine(cutterDraw());
		}
	}
	
	IEnumerator cutterDraw(){
		yield return new WaitForSeconds(0.5f);
		
		thisAnim.enabled = true;
		yield return new WaitForSeconds(1f);
		// The animator runs for a second before its controller is swapped to cutterAnimation.
		thisAnim.runtimeAnimatorController = cutterAnimation;
		yield return new WaitForSeconds(1.6f);
		
		markingImage.enabled = false;
		thisAnim.enabled = false;
		yield return new WaitForSeconds(0.2f);
		
		// Drops the piece 20 local units in 0.2s; the 0.21s wait lets that finish before it is
		// unlocked.
		iTween.MoveTo(brokenBonePiece, iTween.Hash("position", new Vector3(brokenBonePiece.transform.localPosition.x, brokenBonePiece.transform.localPosition.y - 20f, brokenBonePiece.transform.localPosition.z), "islocal", true, "time", 0.2f));
		yield return new WaitForSeconds(0.21f);
		brokenBonePiece.GetComponent<crackedboneDragChinSurgery>().canMove = true;
		brokenBonePiece.transform.SetParent(transform);
		yield return new WaitForSeconds(0.35f);
		cutter.transform.SetParent(originalParent.transform);
		cutter.GetComponent<cutterDragChinSurgery>().canMove = true;
		// The cutter's own release was refused while canMove was false, so its laser sound and fan
		// flicker run until this endDrag stops them.
		cutter.GetComponent<cutterDragChinSurgery>().endDrag();
		brokenBoneHolder.GetComponent<TweenPosition>().enabled = true;
		brokenBoneHolder.GetComponent<TweenPosition>().PlayForward();

		yield return new WaitForSeconds(0.301f);
		// Once the 0.295s return is done, beginDrag refuses the cutter from here on.
		cutter.GetComponent<cutterDragChinSurgery>().canMove = false;
	}
	
}
