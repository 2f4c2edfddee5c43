/*
 * Presents surgery tools one at a time: toolCount indexes arrayOfTools and goes up on every
 * activation, so each browseTool call shows the next tool. Activation slides panelTray in, waits 1
 * second and pulses the tool. tweenScaleComplete is false from activation until 0.1 seconds after
 * the pulse, and the drag scripts won't start while it is false.
 */
using UnityEngine;
using System.Collections;

public class toolRegulatorBrainPanel : Singleton<toolRegulatorBrainPanel> {

	TweenScale tween;

	public GameObject[] arrayOfTools;
	public GameObject panelTray;
	[SerializeField]
	GameObject currentObject;
	Vector3 originalScale;
	public bool tweenScaleComplete;
	int toolCount;

	// Use this for initialization
	void Start ()
    {
		StartCoroutine (introduceDelay ());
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
		// The caller has already taken arrayOfTools[toolCount], so the increment points at the
		// next tool; the first call from introduceDelay shows index 0 and leaves toolCount at 1.
		toolCount++;
		if (currentObject)
		{
			// currentObject is set only when a pulse finishes, so this hides the tool whose pulse
			// last completed.
			currentObject.SetActive (false);
		}
		tweenScaleComplete = false;
		StartCoroutine (enableTool(tool));
    }
	public void activateToolWithoutDeactivating(GameObject tool)
	{
		toolCount++;
		tweenScaleComplete = false;
		StartCoroutine (enableTool(tool));
	}

    IEnumerator enableTool(GameObject tool)
    {
		tool.SetActive (true);
		Induct (panelTray);
		yield return new WaitForSeconds (1.0f);
		StartCoroutine(ScaleTools(tool));
       
    }

    IEnumerator ScaleTools(GameObject image)
	{
		originalScale = image.transform.localScale;
		yield return new WaitForSeconds (0.02f);
		tween = image.AddComponent<TweenScale> ();
		tween.from = image.transform.localScale;
		tween.to = new Vector2 (image.transform.localScale.x + 0.2f, image.transform.localScale.y + 0.2f);
		tween.duration = 0.15f;
		tween.enabled = true;
		tween.style = UITweener.Style.PingPong;
		yield return new WaitForSeconds (0.6f);
		Destroy (tween);
		// Recording the tool here makes it the one that the next activateTool hides.
		currentObject = image;
		image.transform.localScale = originalScale;
		yield return new WaitForSeconds (0.1f);
		tweenScaleComplete = true;
	}
	public void browseTool()
	{
		activateTool (arrayOfTools [toolCount]);
	}
	IEnumerator introduceDelay()
	{
		yield return new WaitForSeconds (0.65f);
		Singleton<toolRegulatorBrainPanel>.Instance.activateTool (arrayOfTools [toolCount]);
	}

	public void browseToolWithoutDeactivatingPrevious()
	{
		activateToolWithoutDeactivating (arrayOfTools [toolCount]);
	}

	public void scaleToolsManual(GameObject tool)
	{
		StartCoroutine (ScaleTools(tool));
	}

}
