/*
 * Counts screws dropped onto screw slots and, after the seventh, retracts the screw holder and
 * unlocks the drill step. Each hit hides the dragged screw, sends it back through its endDrag,
 * shows this slot and disables this slot's collider.
 */
using UnityEngine;
using System.Collections;

public class screwCollision : MonoBehaviour {

	public UnityEngine.UI.Image drillImage;
	public GameObject screwHolder;
	public GameObject screwHint;
	public GameObject drillingHint;
	public BoxCollider2D[] screwColliders;

	/// <summary>
	/// Static, so the count is shared by all slots. The seventh screw placed on any slot reaches 7.
	/// </summary>
	private static int collisionCount;
	private GameObject screw;

	void Start(){
		collisionCount = 0;
	}

	void Update () {
			
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "screw") {
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
			screw = other.gameObject;
			screwHint.GetComponent<UnityEngine.UI.Image>().enabled = false;
			screwHint.GetComponent<hintItem> ().isDone = true;
			screw.GetComponent<UnityEngine.UI.Image> ().enabled = false;
			screw.GetComponent<screwDrag> ().endDrag ();
			GetComponent<UnityEngine.UI.Image>().enabled = true;
			GetComponent<BoxCollider2D> ().enabled = false;
			collisionCount++;
			print (collisionCount);
			StartCoroutine (retainScrew());
		}
	}

	IEnumerator retainScrew(){
		// 0.301 s lets the screw's 0.295 s return tween and its 0.3 s reset finish first. For
		// counts below 7 the screw image is shown again at the tray so the next screw can be
		// taken.
		yield return new WaitForSeconds (0.301f);
		if (collisionCount < 7) {
			screw.GetComponent<UnityEngine.UI.Image> ().enabled = true;
		} else{
			screwHolder.GetComponent<TweenPosition> ().enabled = true;
			screwHolder.GetComponent<TweenPosition> ().PlayReverse ();
			// The holder starts tweening back 0.1 s before the screw colliders and the drill's
			// raycast target are enabled.
			yield return new WaitForSeconds (0.1f);
			enableColliders ();
			drillImage.raycastTarget = true;
		}
	
	}

	void enableColliders(){
		for (int i = 0; i < screwColliders.Length; i++) {
			screwColliders [i].enabled = true;
		}
	}
}
