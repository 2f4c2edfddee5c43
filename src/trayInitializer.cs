using UnityEngine;
using System.Collections;

public class trayInitializer : MonoBehaviour
{
    public TweenPosition tweenPoisitonOfTray;
	// Use this for initialization
	void Start () 
	{
        StartCoroutine(normalize());
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    /// <summary>
    /// After 2.171 s, clears the tray tween's start delay so later plays start at once.
    /// </summary>
    IEnumerator normalize()
    {
        yield return new WaitForSeconds(2.171f);

        tweenPoisitonOfTray.delay = 0;
    }
}
