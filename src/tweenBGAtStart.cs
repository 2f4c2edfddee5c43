/*
 * After a 2 s delay it slides the background linearly to a local destination. If a tray is
 * assigned, it then plays the tray's position tween forward and tells the tool regulator to
 * activate a tool and enable the next one.
 */
using UnityEngine;
using System.Collections;

public class tweenBGAtStart : MonoBehaviour {
    public GameObject BG;
    public GameObject tray;
    public Vector3 destination;
	// Use this for initialization
	void Start () 
    {
        StartCoroutine(tweenBG());
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public IEnumerator tweenBG()
    {
        yield return new WaitForSeconds(2F);

        iTween.MoveTo(BG, iTween.Hash("position", destination, "islocal", true, "time", 0.4F, "easetype", iTween.EaseType.linear));
     yield return new WaitForSeconds(0.77F);
        // With no tray the coroutine ends after the background move, and no tool is activated.
        if (tray)
        {

            tray.GetComponent<TweenPosition>().enabled = true;
            tray.GetComponent<TweenPosition>().PlayForward();
            yield return new WaitForSeconds(0.65F);
            Singleton<ToolRegulator>.Instance.activateTool();
            yield return new WaitForSeconds(0.7F);
            Singleton<ToolRegulator>.Instance.NextToolEnable();
        }
    }
}
