using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class eyeBlinkTitleScreen : MonoBehaviour
{

	public float repeatRate;
	public Image eyeHalfClose, eyeFullClose;

	// Use this for initialization
	void Start ()
	{

		InvokeRepeating("eyeBlink", 0.5f, repeatRate);


	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}


	public void eyeBlink()
	{
		// Started by name so that closeEyes can stop it with StopCoroutine("Blink").
		StartCoroutine ("Blink");
	}

	/// <summary>
	/// One blink takes 0.4s: half closed, then fully closed, then reopened in reverse, 0.1s apart.
	/// </summary>
	IEnumerator Blink()
	{
		yield return new WaitForSeconds (0.1f);
		eyeHalfClose.enabled = true;
		yield return new WaitForSeconds (0.1f);
		eyeFullClose.enabled = true;
		yield return new WaitForSeconds (0.1f);
		eyeFullClose.enabled = false;
		yield return new WaitForSeconds (0.1f);
		eyeHalfClose.enabled = false;
	}

	public void closeEyes()
	{
		CancelInvoke ("eyeBlink");
		//stop the blinking process
		StopCoroutine("Blink");
		//make sure the halfclose is false
		if (eyeHalfClose.enabled) 
		{
			eyeHalfClose.enabled = false;
		}
		//close eyes
		eyeFullClose.enabled = true;
	}

	/// <summary>
	/// Restarts blinking at a fixed 3s rate.
	/// </summary>
	public void resumeBlink()
	{
		//resume eye blinking
		InvokeRepeating("eyeBlink", 0.5f, 3f);
	}


}
