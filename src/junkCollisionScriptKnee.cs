using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class junkCollisionScriptKnee : MonoBehaviour {

	public GameObject nail,plant,spike, hint;

	public Vector3 instantiationPosition;

	GameObject nailInstance,plantInstance,spikeInstance;

	GameObject tweezer;

	/// <summary>
	/// Static, so all instances share one count, and every instance's Start sets it back to zero.
	/// </summary>
	private static int collisionCount;

	private GameObject currentObject;
	
	// Use this for initialization
	void Start ()
	{
		collisionCount = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	//------------------------------------collision with tweezers---------------------------

	void OnTriggerEnter2D(Collider2D other)
	{		
		if (other.tag == "tweezerspike" || other.tag == "tweezernail" || other.tag == "tweezerplant")
		{

			//disable the hint
			hint.GetComponent<Image>().enabled = false;

			//select a random instantiation position x
			instantiationPosition.x = Random.Range(-78, 216);


			//instantiate
			if (other.tag == "tweezerspike")
			{
				//play sound
				Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
				//set reference to tweezer that collided
				tweezer = other.gameObject;
				
				//set the static variable tweezer busy back to false
				tweezerDragKneeSurgeryCommon.tweezerBusy = false;
				
				collisionCount ++;
				
				//set the tag of collided object separately to identify the object
				other.tag = "tweezer";
				
				//instantiate the original
				spikeInstance = Instantiate(spike);
				
				//parent the instance
				spikeInstance.transform.SetParent(this.transform);
				
				//set local position
				spikeInstance.transform.localPosition = instantiationPosition;
				
				// SetParent keeps the world scale, so the local scale is set back to 1 under this
				// object.
				spikeInstance.transform.localScale = Vector3.one;

				//set the current reference to the destroyer
				currentObject = spikeInstance;
				
				//disappear the tweezer;
				StartCoroutine (sendback());
			}

			else if (other.tag == "tweezernail")
			{
				//play sound
				Singleton<SoundControlPanel>.Instance.playToolCollisionSound();

				//cacth the collided tweezer
				tweezer = other.gameObject;
				
				//set the static variable tweezer busy back to false
				tweezerDragKneeSurgeryCommon.tweezerBusy = false;
				
				collisionCount ++;
				
				//set the tag of collided object separately to identify the object
				other.tag = "tweezer";
				
				//instantiate the original
				nailInstance = Instantiate(nail);
				
				//parent the instance
				nailInstance.transform.SetParent(this.transform);
				
				//set local position
				nailInstance.transform.localPosition = instantiationPosition;

				nailInstance.transform.localScale = Vector3.one;
				
				//set the current reference to the destroyer
				currentObject = nailInstance;
				
				//disappear the tweezer;
				StartCoroutine (sendback());
			}

			else if (other.tag == "tweezerplant")
			{
				//play sound
				Singleton<SoundControlPanel>.Instance.playToolCollisionSound();

				//cacth the collided tweezer
				tweezer = other.gameObject;
				
				//set the static variable tweezer busy back to false
				tweezerDragKneeSurgeryCommon.tweezerBusy = false;
				
				collisionCount ++;
				
				//set the tag of collided object separately to identify the object
				other.tag = "tweezer";
				
				//instantiate the original
				plantInstance = Instantiate(plant);
				
				//parent the instance
				plantInstance.transform.SetParent(this.transform);
				
				//set local position
				plantInstance.transform.localPosition = instantiationPosition;
				
				plantInstance.transform.localScale = Vector3.one;
				
				//set the current reference to the destroyer
				currentObject = plantInstance;
				
				//disappear the tweezer;
				StartCoroutine (sendback());
			}

		}

	}

	/// <summary>
	/// Plays this panel's tween back, removes the dropped piece after 0.1s and restores the
	/// tweezer's normal image.
	/// </summary>
	IEnumerator sendback()
	{
		//make tween back at another position
		GetComponent<TweenPosition>().enabled = true;
		GetComponent<TweenPosition>().PlayReverse ();

		//wait for the caught tweezer to disappear
		yield return new WaitForSeconds (0.1f);

		//destroy the instance
		Destroy (currentObject);

		//set tweezer back to normal
		tweezer.GetComponent<tweezerDragKneeSurgeryCommon>().normalImage ();

		yield return new WaitForSeconds (0.5f);
		//if collided number is more than expected
		if(collisionCount > 8)
		{
			//pop the hint
			hint.GetComponent<hintItem>().isDone = true;

			yield return new WaitForSeconds (0.1f);
			//send back the collided tweezer manually;
			tweezer.GetComponent<tweezerDragKneeSurgeryCommon>().endDrag ();

			yield return new WaitForSeconds(0.301f);
			// Turned off only after endDrag's 0.301s return, so the tweezer stays home.
			tweezer.GetComponent<tweezerDragKneeSurgeryCommon>().canMove = false;
			Singleton<ToolRegulator>.Instance.SwitchTool ();

		}
		else
		{
			// Fewer than nine drops so far: the panel tweens forward again for the next piece.
			GetComponent<TweenPosition>().PlayForward ();
		}
	}
}
