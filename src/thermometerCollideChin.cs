/*
 * Takes a temperature when the thermometer enters this trigger. The tool is pinned here, the
 * counter display slides in and moveback counts the reading up. The tool is then returned, the
 * face is reset and the screen fades to the next panel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class thermometerCollideChin : MonoBehaviour {

	public Vector3 collisionPosition;
	public GameObject originalParent;
	private GameObject thermometer;
	public GameObject thermometerCounterDisplay;
	public GameObject succeedingPanel;
	public Image Hint;
	public Text thermometerReading;
	int Temperature;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag=="thermometerTool") 
		{
			
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound ();
			thermometer=other.gameObject;
			Hint.enabled = false;
			Hint.gameObject.GetComponent<hintItem> ().isDone = true;
			Singleton<ExpressionController>.Instance.ThermometerFace ();
			thermometer.GetComponent<BoxCollider2D> ().enabled = false;
			GetComponent<BoxCollider2D> ().enabled = false;
			thermometer.GetComponent<thermometerDragChin> ().canMove = false;
			thermometer.transform.SetParent (transform);
			thermometer.transform.localPosition = collisionPosition;
			thermometerCounterDisplay.GetComponent<TweenPosition> ().enabled = true;
			thermometerCounterDisplay.GetComponent<TweenPosition> ().PlayForward ();
			// The int overload excludes the upper bound, so Temperature is 99 to 102.
			Temperature = Random.Range (99, 103);
			StartCoroutine (moveback());
		}
	}
	IEnumerator moveback()
	{
		// Shows 0 up to Temperature at 0.02s per step; a reading of 101 takes 102 steps, about
		// 2.04s.
		for (int i = 0; i <= Temperature; i++) {
			thermometerReading.text =i.ToString();
			yield return new WaitForSeconds (0.02f);
			if (i >= Temperature) 
				break;
		}
		thermometer.transform.SetParent (originalParent.transform);
		yield return new WaitForSeconds (2f);
		thermometerCounterDisplay.GetComponent<TweenPosition> ().PlayReverse ();
		// canMove is set true so endDrag can run. It is set false again 0.301s later, after the
		// return tween, to stop further use.
		thermometer.GetComponent<thermometerDragChin> ().canMove = true;
		thermometer.GetComponent<thermometerDragChin> ().endDrag ();
		Singleton<ExpressionController>.Instance.NormalFace ();
		yield return new WaitForSeconds (0.301f);
		thermometer.GetComponent<thermometerDragChin> ().canMove = false;
		Singleton<Fade> .Instance.fadePrep ();
		Singleton<Fade>.Instance.fadeIn (succeedingPanel,false);
		yield return new WaitForSeconds (2f);
		Singleton<Fade>.Instance.fadeOut();
	}
}
