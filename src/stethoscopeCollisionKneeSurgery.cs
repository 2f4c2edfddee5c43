/*
 * Handles a stethoscope tool dropped on a body target. On contact it locks the tool in place under
 * this object. A coroutine then runs the ECG machine's beat tweens and sound for a fixed time.
 * After that it returns the tool to its original parent, releases it and switches to the next
 * tool. Scrolling is off for the whole sequence.
 */
using UnityEngine;
using System.Collections;

public class stethoscopeCollisionKneeSurgery : MonoBehaviour
{
	public TweenPosition greenbeat;
	public TweenPosition bluebeat;

	public GameObject ECGMachine;
	public GameObject originalParent;
	public Vector3 collisionPosition;
	public UnityEngine.UI.Image Hint;
	GameObject stethoscope;
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "stethoscopeTool")
		{

			// Scrolling stays off until Activate ends, about 5.501 s later (0.7 + 3.5 + 1 +
			// 0.301).
			Singleton<scrollManager>.Instance.disableScroll ();
			stethoscope = other.gameObject;
			Hint.enabled = false;
			Hint.gameObject.GetComponent<hintItem> ().isDone = true;
			// Both colliders are turned off so a second contact cannot restart the sequence while
			// it runs.
			GetComponent<BoxCollider2D>().enabled = false;
			stethoscope.GetComponent<BoxCollider2D>().enabled = false;
			stethoscope.GetComponent<stethoscopeDrag>().canMove = false;
			stethoscope.transform.SetParent(transform);
			stethoscope.transform.localPosition = collisionPosition;
			StartCoroutine (Activate ());

		}
	}
    IEnumerator Activate()
    {
        yield return new WaitForSeconds(0.7F);
		Singleton<ToolRegulator>.Instance.Induct (ECGMachine);
        greenbeat.enabled = true;
        bluebeat.enabled = true;
		Singleton < SoundControlPanel >.Instance.playECGSound ();
        yield return new WaitForSeconds(3.5F);
		Singleton < SoundControlPanel >.Instance.stopECGSound ();
        greenbeat.enabled = false;
        bluebeat.enabled = false;
		Singleton<ToolRegulator>.Instance.takeback (ECGMachine);
        stethoscope.transform.SetParent(originalParent.transform);
		yield return new WaitForSeconds(1F);
		stethoscope.GetComponent<stethoscopeDrag>().canMove = true;
		stethoscope.GetComponent<stethoscopeDrag> ().endDrag ();
        yield return new WaitForSeconds(0.301F);
		Singleton<scrollManager>.Instance.enableScroll ();
		Singleton<ToolRegulator>.Instance.SwitchTool();
    }

}
