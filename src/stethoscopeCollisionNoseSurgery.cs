/*
 * Runs the stethoscope check. When the object tagged stethoscopeTool enters this trigger, it is
 * locked at collisionPosition, and Activate brings in the ECG machine with animated beats and
 * sound for 3.5 s. Activate then removes the machine, returns the stethoscope and hands over to
 * the injectionAmpule.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class stethoscopeCollisionNoseSurgery : MonoBehaviour {

	public TweenPosition greenbeat;
	public TweenPosition bluebeat;
	private GameObject stethoscope;
	public GameObject ECGMachine;
	public GameObject originalParent;
	public GameObject injectionAmpule;
	public Vector3 collisionPosition;
	public Image Hint;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag=="stethoscopeTool")
		{
			stethoscope = other.gameObject;
			Hint.enabled=false;
			Hint.gameObject.GetComponent<hintItem>().isDone=true;
			GetComponent<BoxCollider2D>().enabled = false;
			stethoscope.GetComponent<BoxCollider2D>().enabled=false;
			stethoscope.GetComponent<stethoscopeDrag>().canMove=false;
			// Reparenting makes collisionPosition local to this object; originalParent takes the
			// tool back later.
			stethoscope.transform.SetParent(this.transform);
			stethoscope.transform.localPosition=collisionPosition;
			StartCoroutine(Activate());
		}
	}

	IEnumerator Activate()
	{
		yield return new WaitForSeconds(0.7f);
		Singleton<ToolRegulator>.Instance.Induct(ECGMachine);
		greenbeat.enabled=true;
		bluebeat.enabled=true;
		Singleton<SoundControlPanel>.Instance.playECGSound();
		yield return new WaitForSeconds(3.5f);
		
		Singleton<SoundControlPanel>.Instance.stopECGSound();
		greenbeat.enabled=false;
		bluebeat.enabled=false;
		Singleton<ToolRegulator>.Instance.takeback(ECGMachine);
		stethoscope.transform.SetParent(originalParent.transform);
		yield return new WaitForSeconds(1f);
		// The tool is unlocked one second after the machine is taken back and is then released
		// through its own endDrag.
		stethoscope.GetComponent<stethoscopeDrag>().canMove=true;
		stethoscope.GetComponent<stethoscopeDrag>().endDrag();
		yield return new WaitForSeconds(0.301f);
		// After switching tools, injectionAmpule is brought in as the next step.
		Singleton<ToolRegulator>.Instance.SwitchTool();
		Singleton<ToolRegulator>.Instance.Induct(injectionAmpule);
	}
}
