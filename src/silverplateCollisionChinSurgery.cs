/*
 * On contact with a "silverplate1" object, leaves a copy of the plate at collisionPosition under
 * this object and marks the hint done. It hides the dragged original and returns it, then disables
 * this trigger so it fires once. sendback calls takeback on panelTray, then browseTool 0.4 seconds
 * later.
 */
using UnityEngine;
using System.Collections;

public class silverplateCollisionChinSurgery : MonoBehaviour {

public Vector3 collisionPosition;
public GameObject hint;
GameObject Clone;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "silverplate1")
		{
			Singleton <SoundControlPanel> .Instance.playToolCollisionSound();
			Clone = Instantiate(other.gameObject);
			Clone.transform.SetParent (this.transform);
			Clone.transform.localPosition = collisionPosition;
			// SetParent keeps world scale by default, so the copy's local scale is reset to 1.
			Clone.transform.localScale = Vector3.one;
			this.hint.GetComponent<UnityEngine.UI.Image>().enabled = false;
			this.hint.GetComponent<hintItem>().isDone = true;
			other.GetComponent<UnityEngine.UI.Image>().enabled = false;
			other.GetComponent<silverplateDragChinSurgery>().endDrag();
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
	}
}
