using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class injectionPrickCollisionKneeSurgery : MonoBehaviour {

	public GameObject originalParent;
	public GameObject NoseSurgeryPanel;

	public Image[] injectionEmptyingImages;
	public Vector3 collisionPosition;
	public Vector3 collisionRotation;

	public Image Hint;

	GameObject injection;

	/// <summary>
	/// Set by enableraycast 0.5s after the ampule docks. inject does nothing until then and clears
	/// it, so only one injection runs.
	/// </summary>
	bool isCollided = false;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	//make the injection cute at pivot point
	void OnTriggerEnter2D(Collider2D other)
	{

		if (other.tag == "injectionFilled") 
		{

			//disable scroll view
			Singleton<scrollManager>.Instance.disableScroll();
			
			//capture a reference to the ampule
			injection = other.gameObject;

			//disable common tag
			injection.tag = "Untagged";
			
			//disable box colliders
			GetComponent<BoxCollider2D>().enabled = false;
			injection.GetComponent<BoxCollider2D>().enabled = false;

			//disable the hint
			Hint.enabled = false;
			Hint.gameObject.GetComponent<hintItem>().isDone = true;

			//turn off canmove so that the colliders will not disappear
			injection.GetComponent<injectionDrag>().canMove = false;

			//re parent the injection to this object

			injection.transform.SetParent(this.transform);

			injection.transform.localPosition = collisionPosition;

			//rotate the injection to match as a prick profile with angle
			iTween.RotateTo(injection.gameObject , iTween.Hash("rotation", collisionRotation, "islocal", true));

			//enable original raycast after tween
			Invoke("enableraycast",0.5f);
		}

	}

	public void inject()
	{
		//if can inject
		if(isCollided)
		{
			//to prevent minor bugs
			isCollided = false;
			//inject
			StartCoroutine(injectionPrick());
		}
	}

	/// <summary>
	/// Waits 0.7s, then takes 0.2s per emptying sprite; e.g. four sprites take 0.8s. The insert
	/// sound plays after the last sprite's wait.
	/// </summary>
	IEnumerator injectionPrick ()
	{
		//wait for tween to complete
		yield return new WaitForSeconds (0.2f);

		//wait for some time
		yield return new WaitForSeconds (0.5f);

		//start the need emptying process by changing the sprites in the injection
		for (int i = 0; i < injectionEmptyingImages.Length; i++)
		{
			injection.GetComponent<Image>().sprite = injectionEmptyingImages[i].sprite;

			yield return new WaitForSeconds (0.2f);

			//make it last one
			if (i == injectionEmptyingImages.Length-1)
			{
				//play sound
				Singleton<SoundControlPanel>.Instance.playInjectionInsertSound ();
			}
		}

		//close eyes
		yield return new WaitForSeconds (0.1f);
		Singleton<EyeBlink>.Instance.closeEyes();

		//reparent to original parent
		injection.transform.SetParent(originalParent.transform);

		yield return new WaitForSeconds (0.1f);

		// canMove is on only for this endDrag and goes off again after its 0.301s return.
		injection.GetComponent<injectionDrag>().canMove = true;
		injection.GetComponent<injectionDrag>().endDrag();
		//to complete drag
		yield return new WaitForSeconds (0.301f);

		//enable scroll view
		Singleton<scrollManager>.Instance.enableScroll();

		//avoid repitation of instance of each player to occur less/minor bugs
		injection.GetComponent<injectionDrag>().canMove = false;

		//switch to next panel
		Singleton<Fade>.Instance.fadePrep ();
		
		// fadePrep runs before fadeIn.
		Singleton<Fade>.Instance.fadeIn(NoseSurgeryPanel, false);
		
	}

	//enable image raycast back
	void enableraycast()
	{
		injection.GetComponent<Image>().raycastTarget = true;
		//allow collision to occur
		isCollided = true;
	}
}
