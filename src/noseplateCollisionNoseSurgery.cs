/*
 * Snaps the object tagged noseplate into this slot when their 2D triggers meet, locking both
 * colliders and the plate's drag script, then shrinks the plate slightly, takes back the tool tray
 * and hands the screw holder to the panel's tool regulator.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class noseplateCollisionNoseSurgery : MonoBehaviour 
{
	public GameObject noseplateHint;
	public GameObject screwHolder;
	public Vector3 collisionPosition;
	private GameObject noseplate;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "noseplate")
		{
			noseplate = other.gameObject;

			// Moving this object and then the plate to last sibling draws the plate on top of this
			// slot in the UI.
			this.transform.SetAsLastSibling();
			noseplate.transform.SetAsLastSibling();

			noseplateHint.GetComponent<Image>().enabled = false;
			noseplateHint.GetComponent<hintItem>().isDone = true;

			this.GetComponent<BoxCollider2D>().enabled = false;
			noseplate.GetComponent<BoxCollider2D>().enabled = false;

			noseplate.GetComponent<noseplateDragNoseSurgery>().canMove = false;

			// Parenting comes before setting localPosition, so collisionPosition is read relative
			// to this slot.
			noseplate.transform.SetParent(this.transform);
			noseplate.transform.localPosition = collisionPosition;
			noseplate.transform.localScale = Vector3.one;

			StartCoroutine(nextTool());
		}
	}

	IEnumerator nextTool()
	{
		yield return new WaitForSeconds(0.2f);
		iTween.ScaleTo (noseplate.gameObject, iTween.Hash ("scale", Vector3.one * 0.96f, "islocal", true));
		toolRegulatorBrainPanel.Instance.takeback (toolRegulatorBrainPanel.Instance.panelTray);
		yield return new WaitForSeconds(0.301f);

		// Induct runs only after the pause that follows takeback.
		toolRegulatorBrainPanel.Instance.Induct (screwHolder);
	}
}
