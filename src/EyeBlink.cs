/*
 * Animates eye blinks. The half-closed eyelid Image is enabled, then the fully closed one, and
 * they are disabled in reverse order 0.1 s apart. The blink repeats every 3 s after a first delay
 * of 0.5 s. closeEyes stops the cycle and leaves the eyes shut, and resumeBlink schedules the
 * repeating call again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EyeBlink : Singleton<EyeBlink>
{
    public Image eyeHalfClose;
    public Image eyeFullClose;
	// Use this for initialization
	void Start ()
	{
        InvokeRepeating("eyeBlink", 0.5f, 3.0f);
	}
	
	// Update is called once per frame
	void Update ()
	{

    }

    public void eyeBlink()
    {
        
        StartCoroutine("Blink");
    }

    IEnumerator Blink()
    {
        yield return new WaitForSeconds(0.1f);
        eyeHalfClose.enabled = true;
        yield return new WaitForSeconds(0.1f);
        eyeFullClose.enabled = true;
        yield return new WaitForSeconds(0.1f);
        eyeFullClose.enabled = false;
        yield return new WaitForSeconds(0.1f);
        eyeHalfClose.enabled = false;
    }

    public void closeEyes()
    {
        // The repeating call and any running Blink are both stopped by their string names, so a
        // blink already in progress cannot reopen the eyes after closing.
        CancelInvoke("eyeBlink");
        StopCoroutine("Blink");
        if (eyeHalfClose.enabled)
        {
            eyeHalfClose.enabled = false;
        }
        StartCoroutine(close());
    }

    public void resumeBlink()
    {
        InvokeRepeating("eyeBlink", 0.5f, 3.0f);
    }

    IEnumerator close()
    {
        yield return new WaitForSeconds(0.356f);
        eyeFullClose.enabled = true;
    }

}
