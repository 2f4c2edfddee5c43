/*
 * Plays the title screen intro once from Start by enabling tween components in a timed order: the
 * bed, the doctor, the nurse, the title's scale and then its move, and finally three buttons
 * together.
 */
using UnityEngine;
using System.Collections;

public class titleScreenAnimation : MonoBehaviour {
	public	GameObject Doctor;
	public	GameObject Nurse;
	public	GameObject button1;
	public	GameObject button2;
	public	GameObject button3;

	public	GameObject Bed;
	public	GameObject Title;

	// Use this for initialization
	void Start () 
	{
		StartCoroutine(bringInStuff());
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Trace: the bed starts at 2.7 s, the title scale at 3.243 s (2.7 + 0.043 + 0.07 + 0.43), the
	/// title move at 3.5931 s and the buttons at 3.8131 s.
	/// </summary>
	IEnumerator bringInStuff()
		{
		yield return new WaitForSeconds(2.7F);
		Bed.GetComponent<TweenScale> ().enabled = true;
		yield return new WaitForSeconds(0.043F);
		Doctor.GetComponent<TweenPosition> ().enabled = true;
		yield return new WaitForSeconds(0.07F);
		Nurse.GetComponent<TweenPosition> ().enabled = true;


		yield return new WaitForSeconds(0.43F);
		Title.GetComponent<TweenScale>().enabled = true;
		yield return new WaitForSeconds(0.3501F);
		// The scale tween is stopped before the position tween is enabled.
		Title.GetComponent<TweenScale>().enabled = false;
		Title.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(0.22F);
		button1.GetComponent<TweenScale> ().enabled = true;

		button2.GetComponent<TweenScale> ().enabled = true;
		button3.GetComponent<TweenScale> ().enabled = true;

		}
}
