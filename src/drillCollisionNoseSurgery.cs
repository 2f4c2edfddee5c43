using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class drillCollisionNoseSurgery : MonoBehaviour {

	public GameObject originalParent;
	public GameObject childScrew;
	public GameObject openerTool;
	public GameObject leftTong;
	public GameObject rightTong;

	public Image scalpelCutImage;

	public Vector3 screwPosition;
	
	public RectTransform noseWound;

	GameObject screw;

	/// <summary>
	/// Counts screws drilled; the fifth finishes the step. Only Start resets it.
	/// </summary>
	int drillCount;
	
	// Use this for initialization
	void Start ()
	{
		drillCount = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	//trigger with screw
	void OnTriggerEnter2D(Collider2D other)
	{

		if (other.tag == "screwFit") 
		{

			// Each screw's collider is turned off below, so each screw counts only once.
			drillCount++;

			//set hasdrilled to true
			drillDragNoseSurgery.hasDrilled = true;

			//disable drag of drill
			GetComponent<drillDragNoseSurgery>().canMove = false;

			//dont play sound untill application is drilling

			//call screw
			//set chiled screw
			screw = other.gameObject;
			childScrew = screw.GetComponent<screwCollisionNoseSurgery> ().childScrew;

			//disable totally tool hint
			GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);

			//disable current screw's hint
			screw.GetComponent<screwCollisionNoseSurgery> ().drillingHint.GetComponent<Image> ().enabled = false;
			screw.GetComponent<screwCollisionNoseSurgery> ().drillingHint.GetComponent<hintItem> ().isDone = true;

			//disable screw's collider
			screw.GetComponent<BoxCollider2D> ().enabled = false;
			
			//set new parent to matching screw
			transform.SetParent (screw.transform);
			// Parenting to the screw first makes screwPosition an offset from the screw.
			// Reparenting back keeps the world position the drill reached.
			transform.localPosition = screwPosition;
			
			//back to old parent
			transform.SetParent (originalParent.transform);

			StartCoroutine (drillMachine());
			
		}
	}

	//play sound and start rotating the screw
	IEnumerator drillMachine ()
	{
		//wait for hint control to execute
		yield return new WaitForSeconds (0.1f);
		//start rotating the screw
		childScrew.GetComponent<TweenRotation> ().enabled = true;

		//play drilling sound
		Singleton<SoundControlPanel>.Instance.playDrillSound ();

		//start scaling the panel for animation
		GetComponent<TweenScale> ().enabled = true;
		
		//wait for 0.96 seconds
		yield return new WaitForSeconds (0.96f);

		//dont rotate screw
		childScrew.GetComponent<TweenRotation> ().enabled = false;
		//stop drilling sound
		Singleton<SoundControlPanel>.Instance.stopDrillSound ();
		
		//stop scaling panel
		GetComponent<TweenScale> ().enabled = false;
		
		//reset the scale
		transform.localScale = Vector3.one;


		//check if drilling is done means 5 times
		if (drillCount == 5)
		{
			//re parent the drill
			transform.SetParent (originalParent.transform);
			
			//set hasdrilled to false
			drillDragNoseSurgery.hasDrilled = false;
			
			//waitfor end drag to complete
			GetComponent<drillDragNoseSurgery>().canMove = true;	//to let it go without having trigger probs
			// canMove is turned back on just before this, because endDrag does nothing while it is
			// false.
			GetComponent<drillDragNoseSurgery>().endDrag ();
			yield return new WaitForSeconds (0.301f);
			Singleton<toolRegulatorBrainPanel>.Instance.takeback(Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
			yield return new WaitForSeconds (0.3f);
			//disable original image after tween
			GetComponent<drillDragNoseSurgery>().thisImage.enabled = false;
			GetComponent<drillDragNoseSurgery>().dragImage.enabled = false;

			Singleton<toolRegulatorBrainPanel>.Instance.Induct(Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
			
			//close nostrils
			InvokeRepeating("closeWound", 0.1f, 0.25f);
			
			//rotate tongs
			iTween.RotateTo(leftTong, iTween.Hash("z", 20f, "islocal", true, "time", 1.7f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo(rightTong, iTween.Hash("z", -20f, "islocal", true, "time", 1.7f, "easetype", iTween.EaseType.linear));
			
			//stop the nostril blood bleeding
			yield return new WaitForSeconds (1.96f);
			//show scalpel cut
			scalpelCutImage.enabled = true;
			Singleton<NostrilbloodController>.Instance.stopNostrilDrip ();
			//stop the repetitive nostril closing
			CancelInvoke ("closeWound");
			
			//send back another tool
			openerTool.transform.SetParent (originalParent.transform);
			// canMove is on only for this endDrag and goes off again after its 0.301s return.
			openerTool.GetComponent<openerDrag>().canMove = true;
			openerTool.GetComponent<openerDrag>().endDrag();
			yield return new WaitForSeconds (0.301f);
			openerTool.GetComponent<openerDrag>().canMove = false;

			//fade away
			Singleton<toolRegulatorBrainPanel>.Instance.takeback(Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
			yield return new WaitForSeconds (0.3f);

			//hide this previous tool
			openerTool.SetActive(false);
			//switch previous tool to current one
			Singleton<toolRegulatorBrainPanel>.Instance.browseTool();

		}
		else
		{
			// hasDrilled is still true here, so endDrag leaves the drill in place.
			GetComponent<drillDragNoseSurgery>().canMove = true;
			GetComponent<drillDragNoseSurgery>().endDrag();
		}

	}

	//decrement the clip width recursively
	void closeWound ()
	{
		StartCoroutine(CLOSE());
	}
	
	/// <summary>
	/// Each call takes 33 off the width after 0.1s and keeps the height.
	/// </summary>
	IEnumerator CLOSE ()
	{
		yield return new WaitForSeconds (0.1f);
		noseWound.sizeDelta = new Vector2(noseWound.sizeDelta.x - 33f,noseWound.sizeDelta.y);
	}

	
}
