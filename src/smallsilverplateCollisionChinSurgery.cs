/*
 * On contact with a "silverplate2" object, shows the fixed steelplate2 image in place of the
 * dragged plate, marks the hint done and disables both colliders. sendback calls takeback on
 * panelTray and then browseTool. It then plays the screw holder tween forward and, 0.301 seconds
 * later, passes screw to scaleToolsManual.
 */
using UnityEngine;
using System.Collections;

public class smallsilverplateCollisionChinSurgery : MonoBehaviour {

public Vector3 collisionPosition;
public GameObject hint;
public GameObject screwHolder;
public GameObject screw;
public UnityEngine.UI.Image steelplate2;
GameObject Clone;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "silverplate2")
		{
			Singleton <SoundControlPanel> .Instance.playToolCollisionSound();
			this.hint.GetComponent<UnityEngine.UI.Image>().enabled = false;
			this.hint.GetComponent<hintItem>().isDone = true;
			other.GetComponent<UnityEngine.UI.Image>().enabled = false;
			other.GetComponent<smallsilverplateDragChinSurgery>().endDrag();
			steelplate2.enabled = true;
			// The plate's collider is switched off here as well, since endDrag only does so when
			// canMove and hasBegun are both set.
			other.GetComponent<BoxCollider2D>().enabled = false;
			this.GetComponent <BoxCollider2D>().enabled = false;
			StartCoroutine (sendback());
		}
	}
	IEnumerator sendback()
	{
		yield return new WaitForSeconds (0.3f);
		Singleton <toolRegulatorBrainPanel> .Instance.takeback (Singleton <toolRegulatorBrainPanel> .Instance.panelTray);
		yield return new WaitForSeconds (0.4f);
		Singleton <toolRegulatorBrainPanel> .Instance.browseTool();
		screwHolder.GetComponent<TweenPosition>().enabled = true;
		screwHolder.GetComponent<TweenPosition>().PlayForward();
		yield return new WaitForSeconds (0.301f);
		Singleton <toolRegulatorBrainPanel> .Instance.scaleToolsManual (screw);
	}
}
