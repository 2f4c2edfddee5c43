/*
 * Fixes a dragged steel plate into place, then swaps the steel holder for the screw holder. The
 * plate is reparented here at collisionPosition with canMove off, so it stays attached instead of
 * returning.
 */
using UnityEngine;
using System.Collections;

public class steelPlateCollision : MonoBehaviour {
	public Vector3 collisionPosition;
	public GameObject steelholder;
	public GameObject screwHolder;
	public GameObject steelplateHint;

	private GameObject steelPlate;
	
	void Start () {
	
	}
	
	void Update () {
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "steelPlate") {
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
			steelPlate = other.gameObject;
			steelplateHint.GetComponent<UnityEngine.UI.Image> ().enabled = false;
			steelplateHint.GetComponent<hintItem> ().isDone = true;
			GetComponent<BoxCollider2D> ().enabled = false;
			other.GetComponent<steelplateDrag> ().canMove = false;
			other.transform.SetParent (transform);
			other.transform.localPosition = collisionPosition;
			StartCoroutine (nextTool ());
		}
	}

	IEnumerator nextTool(){
		yield return new WaitForSeconds (0.1f);
		// Scales the plate to local size 1 after 0.1 s.
		iTween.ScaleTo (steelPlate,iTween.Hash("scale", Vector3.one, "islocal",true));
		yield return new WaitForSeconds (0.5f);
		// The steel holder tweens back together with the tray takeback. Its tween is disabled
		// 0.301 s later, and 0.1 s after that the screw holder tweens in.
		steelholder.GetComponent<TweenPosition>().enabled = true;
		steelholder.GetComponent<TweenPosition>().PlayReverse();

		Singleton<toolRegulatorBrainPanel> .Instance.takeback( Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
		yield return new WaitForSeconds (0.301f);
		steelholder.GetComponent<TweenPosition>().enabled = false;
		yield return new WaitForSeconds (0.1f);
		screwHolder.GetComponent<TweenPosition> ().enabled = true;
		screwHolder.GetComponent<TweenPosition> ().PlayForward ();
		yield return new WaitForSeconds (0.31f);
		// Tools are browsed 0.31 s after the screw holder starts moving, about 1.3 s after the
		// drop.
		Singleton<toolRegulatorBrainPanel>.Instance.browseTool ();
	}
}
