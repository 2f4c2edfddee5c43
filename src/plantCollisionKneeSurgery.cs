/*
 * When a tweezer enters this trigger and no tweezer is busy, it picks up this plant. The shared
 * static busy flag is set, the tweezer is retagged tweezerplant and shown holding the plant, and
 * its second hint set is enabled. This object's image, collider and hint are then switched off.
 */
using UnityEngine;
using UnityEngine.UI;

public class plantCollisionKneeSurgery : MonoBehaviour 
{
	public GameObject hint;
	public GameObject junkHolder;

	private GameObject tweezer;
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
		if (other.tag == "tweezer")
		{
			if(!tweezerDragKneeSurgeryCommon.tweezerBusy)
			{
				SoundControlPanel.Instance.playToolPickupSound ();
				tweezer = other.gameObject;

				tweezerDragKneeSurgeryCommon.tweezerBusy = true;
				// The new tag means the tweezer no longer matches the tweezer check here or in the
				// other pickup scripts.
				other.tag = "tweezerplant";
				tweezer.GetComponent<tweezerDragKneeSurgeryCommon>().plantImage();

				tweezer.GetComponent<HintController>().EnableHint (tweezer.GetComponent<HintController>().hints2);
				this.GetComponent<BoxCollider2D>().enabled = false;

				this.GetComponent<Image>().enabled = false;
				hint.GetComponent<hintItem>().isDone = true;
				hint.GetComponent<Image>().enabled = false;
			}
		}
	}
}
