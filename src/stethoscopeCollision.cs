/*
 * Places the stethoscope here, runs the ECG display for 3.5 s, then returns the stethoscope and
 * brings in the injection ampule. The stethoscope is parented here at collisionPosition with
 * canMove off. Activate reverses these steps before calling endDrag.
 */
using UnityEngine;
using System.Collections;

public class stethoscopeCollision : MonoBehaviour {

	public TweenPosition greenbeat;
	public TweenPosition bluebeat;
	public GameObject ECGMachine;
	public GameObject originalParent;
	public GameObject injectionAmpule;
	public Vector3 collisionPosition;
	public UnityEngine.UI.Image Hint;

	private GameObject stethoscope;

	void Start () {
	}

	void Update () {
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "stethoscopeTool") {
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
			stethoscope = other.gameObject;
			Hint.enabled = false;
			Hint.gameObject.GetComponent<hintItem> ().isDone = true;
			GetComponent<BoxCollider2D> ().enabled = false;
			stethoscope.GetComponent<BoxCollider2D> ().enabled = false;
			stethoscope.GetComponent<stethoscopeDrag> ().canMove = false;
			stethoscope.transform.SetParent (transform);
			stethoscope.transform.localPosition = collisionPosition;
			StartCoroutine (Activate ());
		}
	}

	IEnumerator Activate(){
		// The 0.7 s wait, 3.5 s of ECG and later waits total about 5 s from drop to ampule.
		yield return new WaitForSeconds (0.7f);
		Singleton<ToolRegulator>.Instance.Induct (ECGMachine);
		greenbeat.enabled = true;
		bluebeat.enabled = true;
		Singleton<SoundControlPanel>.Instance.playECGSound();
		yield return new WaitForSeconds (3.5f);
		Singleton<SoundControlPanel>.Instance.stopECGSound();
		Singleton<ToolRegulator>.Instance.takeback (ECGMachine);
		greenbeat.enabled = false;
		bluebeat.enabled = false;
		stethoscope.transform.SetParent (originalParent.transform);
		yield return new WaitForSeconds (0.1f);
		// While canMove was false, any endDrag returned early, so hasBegun is still true and this
		// call performs the return.
		stethoscope.GetComponent<stethoscopeDrag>().canMove = true;
		stethoscope.GetComponent<stethoscopeDrag> ().endDrag ();
		yield return new WaitForSeconds(0.301f);
		// SwitchTool runs after the 0.295 s return tween has ended.
		Singleton<ToolRegulator>.Instance.SwitchTool ();
		yield return new WaitForSeconds (0.35f);
		Singleton<ToolRegulator>.Instance.Induct(injectionAmpule);
	}
}
