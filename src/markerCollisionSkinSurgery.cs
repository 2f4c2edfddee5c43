/*
 * Plays the marking animation when an object tagged "marker" enters this trigger. The hit marks
 * the hint done, disables both colliders and parents the marker here at collisionPosition with
 * canMove off, so it moves with the animation. markerDraw enables the Animator, sets the
 * MarkingDraw controller and waits 2.3 s. It then returns the marker to originalParent and sends
 * it home. Finally it takes the tool panel back and browses to the next tool.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class markerCollisionSkinSurgery : MonoBehaviour {
	
	public GameObject originalParent;
	public RuntimeAnimatorController MarkingDraw;
	public Vector3 collisionPosition;
	public GameObject markerHint;
	GameObject marker;
	Animator thisAnim;
	
	void Start () {
		thisAnim = GetComponent<Animator>();
	}
	
	void Update () {
	
	}
	
	void OnTriggerEnter2D( Collider2D other ) {
		if (other.tag == "marker") {
            Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
			marker = other.gameObject;
			print(other.name + "has collided");
			markerHint.GetComponent<Image>().enabled = false;
			markerHint.GetComponent<hintItem>().isDone = true;
			marker.GetComponent<BoxCollider2D>().enabled = false;
			GetComponent<BoxCollider2D>().enabled = false;
			marker.transform.SetParent(transform);
			marker.transform.localPosition = collisionPosition;
			marker.GetComponent<markerDragSkinSurgery>().canMove = false;
			StartCoroutine( markerDraw() );
		}
	}
	
	IEnumerator markerDraw() {
		yield return new WaitForSeconds(0.01f);
		thisAnim.enabled = true;
		yield return new WaitForSeconds(0.01f);
		thisAnim.runtimeAnimatorController = MarkingDraw;
		yield return new WaitForSeconds(2.3f);
		thisAnim.enabled = false;
		yield return new WaitForSeconds(0.1f);
		marker.transform.SetParent(originalParent.transform);
		// canMove must be true first, because endDrag ignores the call while it is false.
		marker.GetComponent<markerDragSkinSurgery>().canMove = true;
        marker.GetComponent<markerDragSkinSurgery>().endDrag();
        print("trying to go to next tool !");
		yield return new WaitForSeconds(0.301f);
		Singleton<toolRegulatorBrainPanel>.Instance.takeback(tweenTarget : Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
		yield return new WaitForSeconds(0.40f);
		Singleton<toolRegulatorBrainPanel>.Instance.browseTool();
	}
}
