using UnityEngine;
using UnityEngine.UI;

public class nailCollisionKneeSurgery : MonoBehaviour {

	public GameObject hint, junkHolder;

	GameObject tweezer;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	//--------------------------collide with tweezers-----------------------

	void OnTriggerEnter2D(Collider2D other)
	{
		//if is there to change sprite
		if (other.tag == "tweezer" && !tweezerDragKneeSurgeryCommon.tweezerBusy)
		{
			//play pickup
			Singleton<SoundControlPanel>.Instance.playToolPickupSound();

			//set tweezerreference
			tweezer = other.gameObject;

			//set the static variable tweezer busy to true
			tweezerDragKneeSurgeryCommon.tweezerBusy = true;

			//set the tag to tweezer- nail variation
			other.tag = "tweezernail";

			//change the sprite
			tweezer.GetComponent<tweezerDragKneeSurgeryCommon>().nailImage ();

			//call hints to that cure only this object
			tweezer.GetComponent<HintController>().EnableHint(tweezer.GetComponent<HintController>().hints2);

			//disable my colliders
			GetComponent<BoxCollider2D>().enabled = false;
			// With the collider and image off, this nail cannot be picked up again.
			GetComponent<Image> ().enabled = false;
			
			//pop hint
			hint.GetComponent<hintItem>().isDone = true;
			hint.GetComponent<Image>().enabled = false;

		}
	}

}
