using UnityEngine;
using UnityEngine.UI;

public class scrollManager : Singleton<scrollManager> {

	public ScrollRect scrolling;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Toggling the ScrollRect stops or resumes user scrolling; the content is left where it is.
	/// </summary>
	public void enableScroll ()
	{
		scrolling.enabled = true;
	}

	public void disableScroll ()
	{
		scrolling.enabled = false;
	}
}
