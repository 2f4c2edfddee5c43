/*
 * Singleton that pulses a GameObject's scale. begin records the target and makes sure it has a
 * TweenScale. The coroutine then ping-pongs the scale between 1 and 1.1 for 0.6 s before removing
 * the component.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class scalingPingPong : Singleton<scalingPingPong>
{
	GameObject AnimatedGO;
	Vector3 initialscale;
	Vector3 Tweenscale;
	float initScale;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void begin(GameObject targetGO)
	{
		AnimatedGO = targetGO;

		if (AnimatedGO.GetComponent<TweenScale>() == null) {
			AnimatedGO.AddComponent<TweenScale>();
		}

		// The coroutine starts through Invoke and a method-name string. It reads the target from
		// AnimatedGO, so a later begin replaces it.
		Invoke ("PlayScalingPingPongStart", 0);

	}


	public void PlayScalingPingPongStart()
	{
		StartCoroutine ("PlayScalingPingPong", AnimatedGO);
	}

	IEnumerator PlayScalingPingPong(GameObject image)
	{
		yield return new WaitForSeconds (0.01f);

		image.GetComponent<TweenScale>().from = new Vector3(1, 1, 1);

		image.GetComponent<TweenScale>().to = new Vector3(1.1f, 1.1f, 1.1f);

		image.GetComponent<TweenScale>().duration = 0.15f;


		image.GetComponent<TweenScale>().style = UITweener.Style.PingPong;
		if(image.GetComponent<TweenScale>()){
			image.GetComponent<TweenScale>().enabled = true;
		}

		// At 0.15 s per leg, 0.6 s covers four legs: two grow-and-shrink pulses.
		yield return new WaitForSeconds (0.6f);

		if(image.GetComponent<TweenScale>()){
			image.GetComponent<TweenScale>().enabled = false;
		}

		// Removing the component means the next begin adds a fresh one.
		Destroy (image.GetComponent<TweenScale>());

	}
}
