/*
 * Drives the knee surgery tool tray: globalLockNo indexes trayTools, activateTool shows the tool
 * at that index and hides the previous one, and NextToolEnable pulses that tool and moves the
 * index on. Start runs this pair once, and SwitchTool repeats it while the Tray slides out and
 * back in. Tools can't be pressed from activateTool until ScaleTools ends, and tweenScaleComplete
 * marks the end of the pulse.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ToolRegulatorKneeSurgery : Singleton<ToolRegulatorKneeSurgery> {
	public int globalLockNo;
	public GameObject[] trayTools;
	public GameObject Tray;
	public GameObject holderPlate;

	public bool tweenScaleComplete;
	public GameObject currentObject;
	TweenScale tween;

	Vector3 originalScale;
	// Use this for initialization
	void Start ()
	{
		Input.multiTouchEnabled = false;
		currentObject= null;
		StartCoroutine (introduceDelay ());
    }
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	public void Induct(GameObject tobeInducted)
	{
		tobeInducted.GetComponent<TweenPosition> ().enabled = true;
		tobeInducted.GetComponent<TweenPosition> ().PlayForward ();

	}
	public void takeback(GameObject tobereturned)
	{
		tobereturned.GetComponent<TweenPosition> ().enabled = true;
		tobereturned.GetComponent<TweenPosition> ().PlayReverse ();
		// The TweenPosition is switched off 1.7 seconds after reversing, which leaves the reverse
		// tween time to run before it stops updating.
		StartCoroutine (delayTweenPositionDisable (tobereturned));
	}

	public void activateTool()
	{
		if (currentObject)
		{
			currentObject.SetActive (false);
		}
		currentObject=trayTools [globalLockNo].gameObject;
		print (currentObject.name);
		currentObject.SetActive (true);
		tweenScaleComplete = false;
		if (currentObject.GetComponent<Image> ())
		{
			// Raycasts stay off so the new tool can't be pressed until ScaleTools turns them back
			// on after its pulse.
			currentObject.GetComponent<Image> ().raycastTarget = false;
		
		}
	}
		


	public void NextToolEnable()
	{
		print (" IN NEXT TOOL ");
		
		trayTools [globalLockNo].GetComponent<Image> ().color = new Color (1, 1, 1, 1.0f);
		// The pulse uses the tool at the current index, and the index moves on only afterwards, so
		// the next activateTool picks the following tool.
		StartCoroutine ("ScaleTools", trayTools [globalLockNo].gameObject);

		if (globalLockNo < trayTools.Length)

			globalLockNo++;
	}
	public void SwitchTool()
	{
		StartCoroutine (switchTool ());
	}

	public IEnumerator ScaleTools(GameObject image)
	{
		originalScale = image.transform.localScale;
		yield return new WaitForSeconds (0.02f);
		// The ping-pong tween grows x and y by 0.2, so a 1 by 1 tool swings between 1 and 1.2
		// every 0.15 seconds; after 0.6 seconds the tween is destroyed and the recorded scale is
		// restored, so pulses don't compound.
		tween = image.AddComponent<TweenScale> ();
		tween.from = image.transform.localScale;
		tween.to = new Vector2 (image.transform.localScale.x + 0.2f, image.transform.localScale.y + 0.2f);
		tween.duration = 0.15f;
		tween.enabled = true;
		tween.style = UITweener.Style.PingPong;
		yield return new WaitForSeconds (0.6f);
		Destroy (tween);
		tweenScaleComplete = true;
		image.transform.localScale = originalScale;
		yield return new WaitForSeconds (0.1f);
		if (image.GetComponent<Image> ()) {
			image.GetComponent<Image> ().raycastTarget = true;
		}
	}
	IEnumerator delayTweenPositionDisable(GameObject tobereturned)
	{
		yield return new WaitForSeconds (1.7f);
		tobereturned.GetComponent<TweenPosition> ().enabled = false;
	}
	IEnumerator introduceDelay()
	{
		yield return new WaitForSeconds (0.65f);
		Singleton<ToolRegulatorKneeSurgery>.Instance.activateTool ();
		yield return new WaitForSeconds (0.7f);
		Singleton<ToolRegulatorKneeSurgery>.Instance.NextToolEnable ();
	}
	IEnumerator switchTool()
	{
		// The tray slides back, the tool is swapped 0.3 seconds later while the tray is away, and
		// the tray returns 0.2 seconds after that; the pulse then waits a further 0.85 seconds.
		Singleton<ToolRegulatorKneeSurgery>.Instance.takeback (Singleton<ToolRegulatorKneeSurgery>.Instance.Tray);
		yield return new WaitForSeconds (0.3f);
		Singleton<ToolRegulatorKneeSurgery>.Instance.activateTool ();
		yield return new WaitForSeconds (0.2f);
		Singleton<ToolRegulatorKneeSurgery>.Instance.Induct (Singleton<ToolRegulatorKneeSurgery>.Instance.Tray);
		yield return new WaitForSeconds (0.85f);
		Singleton<ToolRegulatorKneeSurgery>.Instance.NextToolEnable ();

	}


}
