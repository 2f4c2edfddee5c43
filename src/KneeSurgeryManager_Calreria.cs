/*
 * Steps through the tools array one tool at a time. For each tool it slides the tray in, activates
 * the tool and pulses its scale until a tool script calls StopAnim. The static mg is set in Start
 * so that tool scripts can call NextTool and StopAnim. Once the last tool is used up, NextTool
 * ends the game.
 */
using UnityEngine;
using System.Collections;


public class KneeSurgeryManager_Calreria : MonoBehaviour {

	public GameObject[] tools;
	public int counter = -1;
	public GameObject  toolParent;
	float x,y,x1,y1;
	public static KneeSurgeryManager_Calreria mg;
	

	// Use this for initialization
	void Start () 
	{
		mg = this;
		NextTool ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void NextTool () 
	{

		// With counter starting at -1 and three tools, successive calls advance it to 0, 1 and 2,
		// and the fourth call reaches GamePlayEnd.
		if(counter < tools.Length - 1)
		{
			counter++;			
			Invoke ("SetTool",0.5f);		
			tools[counter].SetActive(true);
			tools[counter].tag = "move";
			
			x = tools[counter].transform.localScale.x;
			y = tools[counter].transform.localScale.y;
			// The pulse grows the tool by 0.1 on each axis; for example, a scale of 1 goes to 1.1
			// and back.
			x1 = x + 0.1f;
			y1 = y + 0.1f;					
			startAnim ();	
			
		}
		else
		{		
			GamePlayEnd();
		}
	}

	public void ToolExit()
	{
		iTween.MoveTo(toolParent,iTween.Hash("x",7, "time",0.7f, "easetype",iTween.EaseType.spring,"islocal",true));
		Invoke ("ToolOff",0.7f);
		Invoke ("NextTool",0.7f);
	}

	void ToolOff()
	{
		tools[counter].SetActive (false);
	}
	public void trayBack()
	{
		iTween.MoveTo(toolParent,iTween.Hash("x",7, "time",0.5f, "easetype",iTween.EaseType.spring,"islocal",true));
	}

	public void GamePlayEnd()
	{
		print ("end");
	}

	void SetTool()
	{
		iTween.MoveTo(toolParent,iTween.Hash("x",0, "time",0.5f, "easetype",iTween.EaseType.spring,"islocal",true));
	}

	public void startAnim()
	{		
        // Fires every second after a 0.2s delay, and each call starts one short pulse on
        // tools[counter].
        InvokeRepeating("PlayScalingPingPongStart",0.2f,1f);
	}
	IEnumerator PlayScalingPingPong(GameObject image)
	{
		yield return new WaitForSeconds (0.01f);

		image.AddComponent<TweenScale>();
		image.GetComponent<TweenScale>().from = new Vector2(x,y);
		image.GetComponent<TweenScale>().to = new Vector2 (x1, y1);
		image.GetComponent<TweenScale>().duration = 0.1f;
		image.GetComponent<TweenScale>().style = UITweener.Style.PingPong;
		image.GetComponent<TweenScale>().enabled = true;

		// After several 0.1s ping-pong cycles, the component is removed so that the next pulse's
		// AddComponent and GetComponent act on a fresh one.
		yield return new WaitForSeconds (0.4f);
		image.GetComponent<TweenScale> ().enabled = false;
		Destroy (image.GetComponent<TweenScale> ());
	}

	public void StopAnim()
	{
        CancelInvoke("PlayScalingPingPongStart");
		
	}

    public void PlayScalingPingPongStart()
    {
        StartCoroutine("PlayScalingPingPong", tools[counter]);
    }
}
