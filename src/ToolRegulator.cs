/*
 * Sequences a scene's tray tools. The tray slides in and out through its TweenPosition.
 * activateTool shows the tool at globalLockNo and hides the previous one. NextToolEnable tints
 * that tool opaque, pulses it and advances the index. In each step activateTool must run before
 * NextToolEnable, because the index moves on afterwards; switchTool and introduceDelay keep that
 * order with short waits. A tool cannot be touched until ScaleTools finishes, which also sets
 * tweenScaleComplete.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ToolRegulator : Singleton<ToolRegulator> 
{
	public int globalLockNo;
	public GameObject[] trayTools;							
	public GameObject Tray;
	public GameObject holderPlate;
	public bool tweenScaleComplete;
	public bool isSixthScene;
	public GameObject currentObject;
	private TweenScale tween;
	private Vector3 originalScale;
	// Use this for initialization
	void Start () 
	{		
		Input.multiTouchEnabled = false;
		currentObject = null;

		// Scenes flagged isSixthScene skip the automatic intro and leave the tray where it is.
		if (!isSixthScene) {
			Singleton<ToolRegulator>.Instance.Induct (Singleton<ToolRegulator>.Instance.Tray);
			StartCoroutine (introduceDelay ());
		} 
	}
	
	// Update is called once per frame
	void Update () 
	{					
		
	}
	public void Induct(GameObject tobeInducted)
	{
		tobeInducted.GetComponent<TweenPosition> ().enabled = true;
		tobeInducted.GetComponent<TweenPosition>().PlayForward();						
	}
	public void takeback(GameObject tobereturned)
	{				
		tobereturned.GetComponent<TweenPosition> ().enabled = true;	
		tobereturned.GetComponent<TweenPosition>().PlayReverse();
		StartCoroutine (delayTweenPositionDisable (tobereturned));
	}
	public void activateTool()
	{
		if (currentObject)
			currentObject.SetActive (false);
		currentObject = trayTools [globalLockNo].gameObject;
		print (currentObject.name);
		currentObject.SetActive (true);
		// Raycasts stay off until ScaleTools turns them back on, so the new tool cannot be touched
		// mid-pulse.
		tweenScaleComplete = false;
		if(currentObject.GetComponent<Image>())
		currentObject.GetComponent<Image>().raycastTarget=false;
		
	}		
	public void NextToolEnable()
	{	
		print (" IN NEXT TOOL ");
		trayTools [globalLockNo].GetComponent<Image> ().color = new Color (1, 1, 1, 1);
		StartCoroutine("ScaleTools",trayTools [globalLockNo].gameObject);
		if(globalLockNo<trayTools.Length)
		globalLockNo++;
	}
	public void SwitchTool()
	{
		StartCoroutine (switchTool());
	}
	public IEnumerator ScaleTools(GameObject image)
	{		
		// The scale is saved before the tween is added, so it can be restored exactly after the
		// pulse.
		originalScale = image.transform.localScale;
		yield return new WaitForSeconds(0.02f);
		tween = image.AddComponent <TweenScale> ();
		tween.from = image.transform.localScale;
		// PingPong runs between the current scale and scale+0.2, with 0.15s per leg. The 0.6s wait
		// below lets it run about four legs, for example 1 to 1.2 and back twice.
		tween.to = new Vector2 (image.transform.localScale.x + 0.2f, image.transform.localScale.y + 0.2f);
		tween.duration = 0.15f;
		tween.enabled = true;
		tween.style = UITweener.Style.PingPong;
		yield return new WaitForSeconds (0.6f);
		Destroy (tween);
		tweenScaleComplete = true;
		image.transform.localScale = originalScale;
		yield return new WaitForSeconds (0.1f);
		if (image.GetComponent<Image>())
			image.GetComponent<Image> ().raycastTarget = true;
	}
	IEnumerator delayTweenPositionDisable(GameObject tobereturned)
	{
		yield return new WaitForSeconds (1.7f);
		tobereturned.GetComponent<TweenPosition> ().enabled = false;


	}
	IEnumerator introduceDelay()
	{
		yield return new WaitForSeconds (0.65f);		
		Singleton<ToolRegulator> .Instance.activateTool ();
		yield return new WaitForSeconds (0.7f);
		Singleton<ToolRegulator> .Instance.NextToolEnable();
	}
	IEnumerator switchTool()
	{
		Singleton<ToolRegulator> .Instance.takeback (Singleton<ToolRegulator> .Instance.Tray);
		yield return new WaitForSeconds (0.3f);
		Singleton<ToolRegulator> .Instance.activateTool();
		yield return new WaitForSeconds (0.2f);
		Singleton<ToolRegulator> .Instance.Induct (Singleton<ToolRegulator> .Instance.Tray);
		yield return new WaitForSeconds (0.85f);
		Singleton<ToolRegulator>.Instance.NextToolEnable ();
	}
}
