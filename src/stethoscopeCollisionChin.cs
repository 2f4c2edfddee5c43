/*
 * Runs the stethoscope check when a "stethoscopeTool" object enters, pinning it under this object
 * at collisionPosition with movement and both colliders off. Activate passes ECGMachine to
 * ToolRegulator's Induct and plays both beat tweens and the ECG sound for 3.5 seconds. It then
 * takes the machine back, re-enables movement and returns the stethoscope with endDrag before
 * calling SwitchTool.
 */
using UnityEngine;
using System.Collections;

public class stethoscopeCollisionChin : MonoBehaviour {

public TweenPosition greenbeat;
public TweenPosition bluebeat;
public GameObject ECGMachine;
public GameObject originalParent;
public Vector3 collisionPosition;
GameObject stethoscope;
public UnityEngine.UI.Image Hint;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "stethoscopeTool")
		{
			Singleton <SoundControlPanel> .Instance.playToolCollisionSound();
			stethoscope = other.gameObject;
			Hint.enabled = false;
			Hint.gameObject.GetComponent<hintItem>().isDone = true;
			this.GetComponent<BoxCollider2D>().enabled = false;
			stethoscope.GetComponent<BoxCollider2D>().enabled = false;
			// With canMove false, Drag cannot pull the stethoscope away during the check.
			stethoscope.GetComponent<stethoscopeDragChin>().canMove = false;
			stethoscope.transform.SetParent (this.transform);
			stethoscope.transform.localPosition = collisionPosition;
			StartCoroutine (Activate ());
		}
	}
	IEnumerator Activate()
	{
		yield return new WaitForSeconds (0.7f);
		Singleton <ToolRegulator> .Instance.Induct (ECGMachine);
		greenbeat.enabled = true;
		bluebeat.enabled = true;
		Singleton <SoundControlPanel> .Instance.playECGSound();
		yield return new WaitForSeconds (3.5f);
		greenbeat.enabled = false;
		bluebeat.enabled = false;
		Singleton <SoundControlPanel> .Instance.stopECGSound();
		Singleton <ToolRegulator> .Instance.takeback (ECGMachine);
		stethoscope.transform.SetParent (originalParent.transform);
		yield return new WaitForSeconds (1f);
		// canMove must be set first, because endDrag does nothing while it is false.
		stethoscope.GetComponent<stethoscopeDragChin>().canMove = true;
		stethoscope.GetComponent<stethoscopeDragChin>().endDrag();
		// Waits just past the 0.295-second return tween before switching tools.
		yield return new WaitForSeconds (0.301f);
		Singleton <ToolRegulator> .Instance.SwitchTool();
	}
}
