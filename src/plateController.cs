using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tray that shows each bandage half as scissorsCollision drops it there.
/// </summary>
public class plateController : MonoBehaviour {
	public Image bandageLeft;
	public Image bandageRight;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void rightImageEnable()
	{
		bandageRight.enabled = true;
	}

	public void leftImageEnable()
	{
		bandageLeft.enabled = true;
	}
}
