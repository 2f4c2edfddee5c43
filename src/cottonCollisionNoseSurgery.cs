using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class cottonCollisionNoseSurgery : MonoBehaviour {

	public GameObject cottonBlood;
	public GameObject cottonbloodhint;
	public GameObject drill;
	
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
	/// The old tray is taken back and the next one browsed after 1s. The drill takes raycasts only
	/// 0.5s after that, so it cannot be grabbed while the tray is still switching.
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
		// Set only after endDrag has run, because endDrag does nothing while canMove is false.
		cotton.GetComponent<cottonDragNoseSurgery>().canMove = false;
		
		//take previous tray to left
		yield return new WaitForSeconds (0.3f);
		Singleton<toolRegulatorBrainPanel>.Instance.takeback(Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
		
		//indroduce next tray
		yield return new WaitForSeconds (1f);
		Singleton<toolRegulatorBrainPanel>.Instance.browseTool();

		//set tool image raycast
		yield return new WaitForSeconds (0.5f);
		drill.GetComponent<Image>().raycastTarget = true;
	}
}
