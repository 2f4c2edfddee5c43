/*
 * Lets the scissor pick up one of the two cut bandage pieces. This component sits on a piece
 * tagged "bandageLeft" or "bandageRight". On a "scissor" entry while no piece is held, it marks
 * the hint done, hides the scissor's hints2 hint and shows the holding sprite. It then sets the
 * shared isHoldingBandage and the matching holdingLeft or holdingRight, and deactivates itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class scissorCollisionBrainSurgery : MonoBehaviour 
{
	GameObject scissor;
	public Vector3 bandagePositionBetweenScissorLegs;

	public Sprite scissorHoldingBandageSprite;

	public GameObject hint;
	public GameObject scissorChild;

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		// The static isHoldingBandage check lets the scissor carry only one piece at a time. The
		// two branches differ only in which holding flag they set.
		if (other.tag == "scissor" && scissorDragBrianSurgery.isHoldingBandage == false) 
		{			
			if (tag == "bandageLeft") 
			{
				Singleton<SoundControlPanel>.Instance.playToolCollisionSound ();
				scissor = other.gameObject;
					
				hint.GetComponent<Image>().enabled = false;
				hint.GetComponent<hintItem>().isDone = true;
					
				scissor.GetComponent<scissorDragBrianSurgery>().GetComponent<HintController>().DisableHint(scissor.GetComponent<scissorDragBrianSurgery>().GetComponent<HintController>().hints2);
					
				scissorChild.GetComponent<Image>().sprite = scissorHoldingBandageSprite;
					
				scissorDragBrianSurgery.isHoldingBandage = true;
				scissor.GetComponent<scissorDragBrianSurgery> ().holdingLeft = true;
				
				GetComponent<BoxCollider2D> ().enabled = false;
				// Once the piece is deactivated, only the scissor's holding sprite shows it.
				gameObject.SetActive (false);
			}

			if (tag == "bandageRight") 
			{
				Singleton<SoundControlPanel>.Instance.playToolCollisionSound ();
				scissor = other.gameObject;

				hint.GetComponent<Image>().enabled = false;
				hint.GetComponent<hintItem>().isDone = true;

				scissor.GetComponent<scissorDragBrianSurgery>().GetComponent<HintController>().DisableHint(scissor.GetComponent<scissorDragBrianSurgery>().GetComponent<HintController>().hints2);

				scissorChild.GetComponent<Image>().sprite = scissorHoldingBandageSprite;
				
				scissorDragBrianSurgery.isHoldingBandage = true;
				scissor.GetComponent<scissorDragBrianSurgery> ().holdingRight = true;

				GetComponent<BoxCollider2D> ().enabled = false;
				gameObject.SetActive (false);
			}
		}
	}
}
