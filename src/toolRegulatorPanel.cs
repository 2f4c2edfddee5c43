/*
 * Shows one tool at a time on a sliding tray, starting with cellJoiner. activateTool hides the
 * current tool and makes the new one unclickable, then slides panelTray in and pulses the tool 0.4
 * seconds later. ScaleTools records the pulsed tool as currentObject and restores its scale and
 * raycasts, so the next activateTool hides it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class toolRegulatorPanel : Singleton<toolRegulatorPanel> {

	TweenScale tween;
	public GameObject panelTray;
	public GameObject laser;
	public GameObject cellJoiner;
	GameObject currentObject;
	Vector3 originalScale;
	// Use this for initialization
	void Start ()
    {
		Input.multiTouchEnabled = false;
		currentObject = cellJoiner;
		// activateTool hides cellJoiner as the current object, and enableTool shows it again
		// within the same call, so this first call simply presents cellJoiner.
		activateTool (currentObject);
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
	public void Induct(GameObject tobeInducted)
	{
		if (tobeInducted.GetComponent<TweenPosition>())
		{
			tobeInducted.GetComponent<TweenPosition> ().enabled = true;
			tobeInducted.GetComponent<TweenPosition> ().PlayForward ();
		}

	}
	public void takeback(GameObject tweenTarget)
	{
		if (tweenTarget.GetComponent<TweenPosition>())
		{
			tweenTarget.GetComponent<TweenPosition> ().enabled = true;
			tweenTarget.GetComponent<TweenPosition> ().PlayReverse ();
		}
	}

	public void activateTool(GameObject tool)
	{
		if (currentObject)
		{
			currentObject.SetActive (false);
		}
		// The tool needs an Image component, and its raycasts stay off until the pulse ends so it
		// can't be grabbed mid-animation.
		tool.GetComponent<Image> ().raycastTarget = false;
		StartCoroutine (enableTool(tool));
    }

    IEnumerator enableTool(GameObject tool)
    {
		tool.SetActive (true);

		Induct (panelTray);


		yield return new WaitForSeconds (0.4f);
		StartCoroutine(ScaleTools(tool));
       
    }

    IEnumerator ScaleTools(GameObject image)
    {
		originalScale = image.transform.localScale;
        yield return new WaitForSeconds(0.02f);
        tween = image.AddComponent<TweenScale>();
		tween.from = image.transform.localScale;
		tween.to = new Vector2 (image.transform.localScale.x + 0.2f, image.transform.localScale.y + 0.2f);
        tween.duration = 0.15f;
        tween.enabled = true;
        tween.style = UITweener.Style.PingPong;
       yield return new WaitForSeconds(0.6f);
        Destroy(tween);
		currentObject = image;
		image.GetComponent<Image>().raycastTarget = true;
		image.transform.localScale = originalScale;

		if (image.GetComponent<Image> ()) {
			image.GetComponent<Image> ().raycastTarget = true;
		}
    }
}
