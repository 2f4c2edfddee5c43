/*
 * Wipes a blood stain with the tissue tool: each trigger entry by a "tissueTool" collider moves
 * 0.1 alpha from the stain's image to tissueBlood. Once the stain is nearly clear, both fades are
 * finished and the hint and colliders are retired. returnTissue then sends the tissue home and
 * switches tool.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class tissueCollision : MonoBehaviour {

	Image blood;
	Color alfaColor;
	Color tissueColor;
	GameObject tissue;
	public GameObject hint;
	public Image tissueBlood;

	// Use this for initialization
	void Start () 
	{
		blood = GetComponent <Image>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "tissueTool")
		{
			// The check keeps repeated entries from restarting a sound that is already playing.
			if (SoundControlPanel.Instance._tissueSound.isPlaying == false)
			{
				SoundControlPanel.Instance.playTissueSound ();
			}
			tissue = other.gameObject;
			alfaFadeOut ();
			// From full alpha this takes about ten entries.
			if (blood.color.a < 0.1f)
			{
				hint.GetComponent<Image> ().enabled = false;
				hint.GetComponent<hintItem>().isDone = true;
				GetComponent<BoxCollider2D> ().enabled = false;
				other.GetComponent <BoxCollider2D>().enabled = false;
				// alfaColor and tissueColor still hold the colors from alfaFadeOut, so only their
				// alphas change.
				alfaColor.a = 0f;
				blood.color = alfaColor;

				tissueColor.a = 1f;
				tissueBlood.color = tissueColor;
				StartCoroutine (returnTissue ());
			}
		}
	}

	public void alfaFadeOut()
	{
		alfaColor = blood.color;
		alfaColor.a -= 0.1f;
		blood.color = alfaColor;

		tissueColor = tissueBlood.color;
		tissueColor.a += 0.1f;
		tissueBlood.color = tissueColor;
	}

	IEnumerator returnTissue ()
	{
		tissue.GetComponent<tissueDrag> ().canMove = false;
		// The tissue is tweened directly, because with canMove cleared its endDrag would do
		// nothing.
		iTween.MoveTo(tissue.gameObject, iTween.Hash("position", tissue.GetComponent<tissueDrag>().stationaryPosition , "islocal", true, "time", 0.295f));
		yield return new WaitForSeconds (0.3f);
		tissue.GetComponent<tissueDrag> ().canMove = false;
		ToolRegulator.Instance.SwitchTool ();
	}
}
