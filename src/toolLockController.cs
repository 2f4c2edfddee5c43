/*
 * Singleton that shows one tool at a time. Each unlock method records a name in toolUnlock,
 * deactivates the tool it last activated and activates its own, so the latest call wins.
 */
using UnityEngine;

public class toolLockController : Singleton<toolLockController>
{
	/// <summary>
	/// The last tool activated here; it is null until the first unlock.
	/// </summary>
	GameObject currentObject;

	/// <summary>
	/// Holds the name set by the most recent unlock method.
	/// </summary>
	public string toolUnlock;
	public GameObject scissor;
	public GameObject laser;
	public GameObject tissue;
	public GameObject fingerdish;
	public GameObject magnifyingGlass;

	// Use this for initialization
	void Start () 
	{
		currentObject = null;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void unlockScissor ()
	{
		toolUnlock = "scissor";
		// Skipped on the first call. Unlocking the same tool twice deactivates and then
		// reactivates it.
		if (currentObject) {
			currentObject.SetActive (false);
		}
		scissor.SetActive (true);
		currentObject = scissor;
	}

	public void unlockLaser ()
	{
		toolUnlock = "laser";
		if (currentObject) {
			currentObject.SetActive (false);
		}
		laser.SetActive (true);
		currentObject = laser;
	}

	public void unlocktissue ()
	{
		toolUnlock = "tissue";
		if (currentObject) {
			currentObject.SetActive (false);
		}
		tissue.SetActive (true);
		currentObject = tissue;
	}

	public void unlockFingerdish ()
	{
		toolUnlock = "fingerdish";
		if (currentObject) {
			currentObject.SetActive (false);
		}
		fingerdish.SetActive (true);
		currentObject = fingerdish;
	}

	public void unlockMagnifyingGlass ()
	{
		toolUnlock = "magnifyingglass";
		if (currentObject) {
			currentObject.SetActive (false);
		}
		magnifyingGlass.SetActive (true);
		currentObject = magnifyingGlass;
	}





}
