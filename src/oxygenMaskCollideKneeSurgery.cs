/*
 * When an object tagged oxygenTool enters this trigger, the mask is locked to this object at
 * collisionPosition and scaled to 0.9, and the gas particles and mask sound run for 2 s. The mask
 * then goes back under originalParent, is unlocked 2 s later and sent home through its drag
 * script's endDrag, and after another 0.296 s the tool regulator switches tools.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class oxygenMaskCollideKneeSurgery : MonoBehaviour 
{
	public ParticleSystem oxygenGas;
	public Vector3 collisionPosition;
	public GameObject originalParent;

	public Image Hint;
	private GameObject oxygenMask;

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
		if (other.tag == "oxygenTool")
		{
			SoundControlPanel.Instance.playToolCollisionSound ();
			oxygenMask = other.gameObject;

			// The hint is hidden and marked done as soon as the mask arrives, before the gas
			// plays.
			Hint.enabled = false;
			Hint.gameObject.GetComponent<hintItem> ().isDone = true;

			oxygenMask.GetComponent<BoxCollider2D>().enabled = false;
			this.GetComponent<BoxCollider2D>().enabled = false;

			oxygenMask.GetComponent<oxygenMaskDragNoseSurgery>().canMove = false;

			// Parenting before setting localPosition places the mask relative to this object.
			oxygenMask.transform.SetParent(this.transform);
			oxygenMask.transform.localPosition = collisionPosition;

			StartCoroutine(moveback());
		}
	}

	IEnumerator moveback ()
	{
		iTween.ScaleTo (oxygenMask, iTween.Hash ("scale", Vector3.one * 0.9f, "islocal", true));
		yield return new WaitForSeconds(0.5f);
		oxygenGas.Play();
		SoundControlPanel.Instance.playOxygenMaskSound ();

		yield return new WaitForSeconds(2f);
		oxygenGas.Stop();

		// The mask leaves this object before it is unlocked, so the endDrag call below starts from
		// under originalParent.
		oxygenMask.transform.SetParent(originalParent.transform);

		yield return new WaitForSeconds(2f);
		oxygenMask.GetComponent<oxygenMaskDragNoseSurgery>().canMove = true;
		oxygenMask.GetComponent<oxygenMaskDragNoseSurgery>().endDrag ();

		yield return new WaitForSeconds (0.296f);

		ToolRegulator.Instance.SwitchTool ();

	}
}
