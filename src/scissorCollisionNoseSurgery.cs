/*
 * Lets the scissor pick up one bandage piece. Each piece, tagged bandageLeft or bandageRight,
 * accepts a scissor only while the shared isHoldingBandage flag is false. On contact it sets that
 * flag, records which side was taken on the scissor and swaps the scissor's child sprite. It then
 * disables its own collider and hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class scissorCollisionNoseSurgery : MonoBehaviour
{
	public Vector3 bandagePositionBetweenScissorLegs;
	public Sprite scissorHoldingBandageSprite;
	public GameObject hint;
	public GameObject scissorChild;

	GameObject scissor;

	void Start ()
	{

	}

	void Update ()
	{

	}

	void OnTriggerEnter2D (Collider2D other)
	{
		// Because isHoldingBandage is static, once one piece is taken the other ignores the
		// scissor until the flag is cleared.
		if (other.tag == "scissor" && scissorDragNoseSurgery.isHoldingBandage == false) {

			// The two branches differ only in setting holdingLeft or holdingRight; a tag matching
			// neither does nothing.
			if (this.tag == "bandageLeft") {
				Singleton<SoundControlPanel>.Instance.playToolCollisionSound ();
				scissor = other.gameObject;
				hint.GetComponent<Image> ().enabled = false;
				hint.GetComponent<hintItem> ().isDone = true;
				// Turns off the scissor's hints2 set, the one shown while bandageCut is true and
				// nothing is held, since the drag's endDrag skips it once isHoldingBandage is set.
				scissor.GetComponent<HintController> ().DisableHint (scissor.GetComponent<scissorDragNoseSurgery> ().GetComponent<HintController> ().hints2);
				scissorChild.GetComponent<Image> ().sprite = scissorHoldingBandageSprite;
				scissorDragNoseSurgery.isHoldingBandage = true;
				scissor.GetComponent<scissorDragNoseSurgery> ().holdingLeft = true;
				GetComponent<BoxCollider2D> ().enabled = false;
				this.gameObject.SetActive (false);
			}
			
			if (this.tag == "bandageRight") {
				Singleton<SoundControlPanel>.Instance.playToolCollisionSound ();
				scissor = other.gameObject;
				hint.GetComponent<Image> ().enabled = false;
				hint.GetComponent<hintItem> ().isDone = true;
				scissor.GetComponent<HintController> ().DisableHint (scissor.GetComponent<scissorDragNoseSurgery> ().GetComponent<HintController> ().hints2);
				scissorChild.GetComponent<Image> ().sprite = scissorHoldingBandageSprite;
				scissorDragNoseSurgery.isHoldingBandage = true;
				scissor.GetComponent<scissorDragNoseSurgery> ().holdingRight = true;
				GetComponent<BoxCollider2D> ().enabled = false;
				this.gameObject.SetActive (false);
			}
		}
	}

}
