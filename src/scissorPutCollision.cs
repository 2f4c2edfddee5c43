/*
 * Accepts a scissor that is carrying a bandage, counts the bandages placed, and after the second
 * one hands over to hair trimming. A trigger counts only when the scissor's holdingLeft or
 * holdingRight flag is set along with the static scissorDragBrianSurgery.isHoldingBandage. It then
 * clears those flags, restores the scissor sprite, shows this slot's image and turns off this
 * slot's collider.
 */
using UnityEngine;
using System.Collections;

public class scissorPutCollision : MonoBehaviour {

	public GameObject bandageHolder;
	public GameObject scissorChild;
	public Sprite scissorOriginalSprite;

	/// <summary>
	/// Static, so every slot of this class adds to the same count. Two slots that each take one
	/// bandage together reach 2.
	/// </summary>
	private static int bandageCount;
	private GameObject scissor;
		
	void Start(){
		bandageCount = 0;
	}

	void Update () {
	}

	void OnTriggerEnter2D(Collider2D other){
//		work for left side
		if (other.tag == "scissor" && other.GetComponent<scissorDragBrianSurgery> ().holdingLeft && scissorDragBrianSurgery.isHoldingBandage) {
			Singleton<SoundControlPanel> .Instance.playToolCollisionSound();
			scissor = other.gameObject;
			scissor.GetComponent<scissorDragBrianSurgery> ().holdingLeft = false;
			scissorDragBrianSurgery.isHoldingBandage = false;
			scissorChild.GetComponent<UnityEngine.UI.Image> ().sprite = scissorOriginalSprite;
			GetComponent<UnityEngine.UI.Image>().enabled = true;
			GetComponent<BoxCollider2D> ().enabled = false;
			scissor.GetComponent<scissorDragBrianSurgery> ().GetComponent<HintController> ().EnableHint (scissor.GetComponent<scissorDragBrianSurgery> ().GetComponent<HintController> ().hints2);
			bandageCount++;
			print (bandageCount);
		}

//		work for right side
		if (other.tag == "scissor" && other.GetComponent<scissorDragBrianSurgery> ().holdingRight && scissorDragBrianSurgery.isHoldingBandage) {
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
			scissor = other.gameObject;
			scissorDragBrianSurgery.isHoldingBandage = false;
			other.GetComponent<scissorDragBrianSurgery> ().holdingRight = false;
			scissorChild.GetComponent<UnityEngine.UI.Image> ().sprite = scissorOriginalSprite;
			GetComponent<UnityEngine.UI.Image>().enabled = true;
			GetComponent<BoxCollider2D> ().enabled = false;
			scissor.GetComponent<scissorDragBrianSurgery> ().GetComponent<HintController> ().EnableHint (scissor.GetComponent<scissorDragBrianSurgery> ().GetComponent<HintController> ().hints2);
			bandageCount++;
			print (bandageCount);
		}

		// At 2 the scissor's own collider is turned off before endDrag, so it cannot trigger
		// another slot while it returns.
		if (bandageCount == 2) {
			scissor.GetComponent<BoxCollider2D> ().enabled = false;
			scissor.GetComponent<scissorDragBrianSurgery> ().endDrag ();
			StartCoroutine (sendBack());
		}
	}

	/// <summary>
	/// The waits are chained: 0.3 s before the holder tweens back and the tray is taken back, 1 s
	/// before the fade, then 1.601 s before the next tool and hair trimming start. That makes about
	/// 2.9 s in total.
	/// </summary>
	IEnumerator sendBack(){
		yield return new WaitForSeconds (0.3f);
		bandageHolder.GetComponent<TweenPosition> ().enabled = true;
		bandageHolder.GetComponent<TweenPosition> ().PlayReverse ();
		Singleton<toolRegulatorBrainPanel>.Instance.takeback (Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
		yield return new WaitForSeconds (1f);
		Singleton<hairTrimmingController>.Instance.Fadeprep();
		Singleton<hairTrimmingController>.Instance.FadeIn();
		yield return new WaitForSeconds (1.601f);
		Singleton<toolRegulatorBrainPanel> .Instance.browseTool ();
		Singleton<hairTrimmingController>.Instance.activateHairTrimStuff();
		Singleton<hairTrimmingController>.Instance.FadeOut();
	}
}
