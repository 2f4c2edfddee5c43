/*
 * Takes a cut bandage piece carried by the scissor and counts deliveries in a static bandageCount
 * shared by every instance. A branch fires only when the scissor's holdingLeft or holdingRight
 * flag and the global isHoldingBandage are set. It clears those flags, restores the scissor
 * sprite, shows this Image, disables this collider and shows the hints2 list. At a count of 2 the
 * scissor is released, and sendBack reverses the bandage holder tween, calls takeback on panelTray
 * and calls browseTool a second later.
 */
using UnityEngine;
using System.Collections;

public class scissorPutCollisionChinSurgery : MonoBehaviour {

public GameObject bandageHolder;
public GameObject scissorChild;
public Sprite scissorOriginalSprite;
GameObject scissor;
static int bandageCount;

	// Use this for initialization
	void Start () {
		// Every instance's Start resets the shared count to 0.
		bandageCount = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "scissor" && other.GetComponent<scissorDragChinSurgery>().holdingLeft == true 
			&& scissorDragChinSurgery.isHoldingBandage == true)
		{
			Singleton <SoundControlPanel> .Instance.playToolCollisionSound();
			scissor = other.gameObject;
			scissorChild.GetComponent<UnityEngine.UI.Image>().sprite = scissorOriginalSprite;
			scissor.GetComponent<scissorDragChinSurgery>().holdingLeft = false;
			scissorDragChinSurgery.isHoldingBandage = false;
			this.GetComponent<UnityEngine.UI.Image>().enabled = true;
			this.GetComponent<BoxCollider2D>().enabled = false;
			scissor.GetComponent<scissorDragChinSurgery>().GetComponent<HintController>().EnableHint(scissor.GetComponent<scissorDragChinSurgery>().GetComponent<HintController>().hints2);
			bandageCount += 1;
			print (bandageCount);
		}
		// The first branch clears isHoldingBandage, so at most one branch runs per contact.
		if (other.tag == "scissor" && other.GetComponent<scissorDragChinSurgery>().holdingRight == true 
			&& scissorDragChinSurgery.isHoldingBandage == true)
		{
			Singleton <SoundControlPanel> .Instance.playToolCollisionSound();
			scissor = other.gameObject;
			scissorChild.GetComponent<UnityEngine.UI.Image>().sprite = scissorOriginalSprite;
			scissorDragChinSurgery.isHoldingBandage = false;
			other.GetComponent<scissorDragChinSurgery>().holdingRight = false;
			this.GetComponent<UnityEngine.UI.Image>().enabled = true;
			this.GetComponent<BoxCollider2D>().enabled = false;
			scissor.GetComponent<scissorDragChinSurgery>().GetComponent<HintController>().EnableHint(scissor.GetComponent<scissorDragChinSurgery>().GetComponent<HintController>().hints2);
			bandageCount += 1;
			print (bandageCount);
		}
		// Example: the left piece brings the count to 1 and the right piece to 2, which ends the
		// step.
		if (bandageCount == 2)
		{
			scissor.GetComponent<BoxCollider2D>().enabled = false;
			scissor.GetComponent<scissorDragChinSurgery>().endDrag();
			StartCoroutine (sendBack());
		}
	}

	IEnumerator sendBack()
	{
		yield return new WaitForSeconds (0.3f);
		bandageHolder.GetComponent<TweenPosition>().enabled = true;
		bandageHolder.GetComponent<TweenPosition>().PlayReverse();
		Singleton <toolRegulatorBrainPanel> .Instance.takeback (Singleton <toolRegulatorBrainPanel> .Instance.panelTray);
		yield return new WaitForSeconds (1f);
		Singleton <toolRegulatorBrainPanel> .Instance.browseTool();
	}
}
