/*
 * Flashes the panelEye Image for 0.15 s every 3 s, starting 0.5 s after Start. stopBlink cancels
 * the schedule and resumeBlink starts it again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EyeBlinkPanel : Singleton<EyeBlinkPanel>
{
    public Image panelEye;

    // Use this for initialization
    void Start ()
    {
        InvokeRepeating("blink", 0.5f, 3.0f);
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
    void blink()
    {
        StartCoroutine(eyeBlink());
    }
    IEnumerator eyeBlink()
    {
        panelEye.enabled = true;
        yield return new WaitForSeconds(0.15f);
        panelEye.enabled = false;
    }
    public void stopBlink()
    {
        // Stops only future blinks; a flash already running still hides panelEye after its 0.15 s.
        CancelInvoke("blink");
    }
    public void resumeBlink()
    {
        InvokeRepeating("blink", 0.5f, 3.0f);
    }

}
