/*
 * Receives skin carried by the tweezer and then moves on to the red bone step. A trigger counts
 * only when the static tweezerDrag.skinGrabbed, set when the skin is picked up, is true. The
 * tweezer is switched back to its empty sprite and the skin is shown here. nextTool then retracts
 * this panel, returns the tweezer and brings in the red bone holder.
 */
using UnityEngine;
using System.Collections;

public class skinCollision : MonoBehaviour {

	public UnityEngine.UI.Image[] redBoneArrayForRaycastEnable;
	public UnityEngine.UI.Image skin;
	public UnityEngine.UI.Image tweezerWithoutSkinImage;
	public GameObject redBoneHolder;
	public GameObject tweezerPutHint;

	private GameObject tweezer;

	void Start () {
	}

	void Update () {
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "tweezer" && tweezerDrag.skinGrabbed ) {
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
			tweezer = other.gameObject;
			tweezerPutHint.GetComponent<UnityEngine.UI.Image> ().enabled = false;
			tweezerPutHint.GetComponent<hintItem> ().isDone = true;
			tweezer.GetComponent<tweezerDrag> ().dragImage.sprite = tweezerWithoutSkinImage.sprite;
			tweezerDrag.skinGrabbed = false;
			// Both colliders are disabled and the tweezer is locked so the drop cannot repeat
			// while the sequence runs.
			GetComponent<BoxCollider2D> ().enabled = false;
			tweezer.GetComponent<BoxCollider2D> ().enabled = false;
			skin.enabled = true;
			tweezer.GetComponent<tweezerDrag> ().canMove = false;
			StartCoroutine (nextTool());

		}
	}

	IEnumerator nextTool(){
		yield return new WaitForSeconds (0.3f);
		GetComponent<TweenPosition> ().enabled = true;
		GetComponent<TweenPosition> ().PlayReverse ();
		// canMove is opened only around the endDrag call so the tweezer can return. It is closed
		// again 0.301 s later, once the return has had time to finish.
		yield return new WaitForSeconds(0.7f);
		tweezer.GetComponent<tweezerDrag> ().canMove = true;
		tweezer.GetComponent<tweezerDrag> ().endDrag ();
		yield return new WaitForSeconds (0.301f);
		tweezer.GetComponent<tweezerDrag> ().canMove = false;
		Singleton<toolRegulatorBrainPanel>.Instance.takeback(Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
//		raycast enable
		for (int i = 0; i < redBoneArrayForRaycastEnable.Length; i++) {
			redBoneArrayForRaycastEnable [i].raycastTarget = true;
		}

		redBoneHolder.GetComponent<TweenPosition> ().enabled = true;
		redBoneHolder.GetComponent<TweenPosition> ().PlayForward ();
	}
}
