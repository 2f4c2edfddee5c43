using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class cottonCollisionKneeSurgery : MonoBehaviour
{

	public GameObject cottonBlood;
	public GameObject cottonbloodhint;
	public GameObject injectionAmpule;

	Color cottonColor;
	Color bloodColor;

	GameObject cotton;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}


	//----------------------trigger other stuff-----------------------

	void OnTriggerEnter2D(Collider2D other)
	{
		//if cotton is red with blood
		if (other.tag == "cotton") 
		{

			// Kept so that nextTool can end this cotton's drag later.
			cotton = other.gameObject;

			//play blow sound
			if (!Singleton<SoundControlPanel>.Instance._tissueSound.isPlaying)
			{
				Singleton<SoundControlPanel>.Instance.playTissueSound();
			}

			//make reference to colors
			cottonColor = cottonBlood.GetComponent<Image>().color;
			bloodColor = GetComponent<Image>().color;

			//see if blood image is done
			if(bloodColor.a < 0.1f)
			{
				//disable boxcollider of cotton
				other.GetComponent<BoxCollider2D>().enabled = false;
				
				//disable boxcollider of origin
				GetComponent<BoxCollider2D>().enabled = false;
				
				cottonbloodhint.GetComponent<Image>().enabled = false;

				//go to next tool
				StartCoroutine(nextTool());

			}

			else
			{
				cleanBlood();
			}

		}

	}

	/// <summary>
	/// Cotton alpha rises as blood alpha falls, by 0.1 per touch.
	/// </summary>
	void cleanBlood()
	{
		//increment color by 0.1f
		cottonColor.a += 0.1f;
		//decrement color by 0.1f
		bloodColor.a -= 0.1f;

		//set color
		cottonBlood.GetComponent<Image>().color = cottonColor;
		GetComponent<Image>().color = bloodColor;
	}

	/// <summary>
	/// Forces both colors to their end state. The cotton's drag ends after 0.2s. The tool switch
	/// then waits 0.301s so the cotton's 0.295s move back can finish.
	/// </summary>
	IEnumerator nextTool()
	{
		yield return new WaitForSeconds (0.1f);

		cottonbloodhint.GetComponent<hintItem> ().isDone = true;
		//set colors to default
		cottonColor.a = 1f;
		bloodColor.a = 0f;
		
		cottonBlood.GetComponent<Image>().color = cottonColor;
		GetComponent<Image>().color = bloodColor;
		
		yield return new WaitForSeconds (0.2f);
		cotton.GetComponent<cottonDragNoseSurgery>().endDrag ();
		
		yield return new WaitForSeconds (0.301f);
		Singleton<ToolRegulator>.Instance.SwitchTool ();
		Singleton<ToolRegulator>.Instance.Induct (injectionAmpule);
		
	}
}
