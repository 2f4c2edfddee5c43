/*
 * Lets the opener be dragged by the pointer and returns it, when released, to the local position
 * it had at Start. beginDrag turns off raycasts on every entry in images and enables the trigger
 * collider, Drag follows the mouse, and endDrag tweens home over 0.295 s and restores raycasts 0.3
 * s later; openerCollision sets canMove false to block all three.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class openerDrag : MonoBehaviour 
{
	public Vector3 stationaryPosition;
	public Image[] images;
	public bool canMove;
	private bool hasBegun;

	// Use this for initialization
	void Start () 
	{
		// Captured once, so stationaryPosition is overwritten with wherever the opener sits in its
		// parent at Start.
		stationaryPosition = this.transform.localPosition;

		canMove = true;
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	public void beginDrag ()
	{
		if (canMove)
		{
			SoundControlPanel.Instance.playToolPickupSound ();
			for (int a = 0; a < images.Length; a++)
			{
				images[a].raycastTarget = false;
			}
			hasBegun = true;
			this.GetComponent<BoxCollider2D>().enabled = true;
			this.GetComponent<HintController>().EnableHint (this.GetComponent<HintController>().hints);
		}
	}

	public void Drag ()
	{
		if (canMove && hasBegun)
		{
			this.transform.position = Camera.main.ScreenToWorldPoint( new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10) );
		}
	}

	public void endDrag ()
	{
		if (canMove && hasBegun)
		{
			this.GetComponent<BoxCollider2D>().enabled = false;
			hasBegun = false;
			iTween.MoveTo (this.gameObject, iTween.Hash ("position", stationaryPosition, "islocal", true, "time", 0.295f));
			this.GetComponent<HintController>().DisableHint (this.GetComponent<HintController>().hints);
			StartCoroutine(reset());
		}
	}

	IEnumerator reset()
	{
		yield return new WaitForSeconds(0.3f);
		for (int a = 0; a < images.Length; a++)
		{
			images[a].raycastTarget = true;
		}
	}
}
