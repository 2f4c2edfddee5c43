/*
 * Drags the plier object itself, rather than a separate copy. The static hasCollided changes how
 * it behaves: plierPickCollision sets it when the chunk is grabbed, and plierCollision clears it
 * on delivery. While it is true, the plier scales to full size on pickup and to half size on drop.
 * It also stays visible, with dragParent active, after reset.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class plierDrag : MonoBehaviour 
{
	Image thisImage;

	public Vector3 stationaryPosition;

	public GameObject dragParent;

	public Image plierImage1;
	public Image plierImage2;

	bool hasBegun;

	public bool canMove;

	/// <summary>
	/// This field is static, so all plierDrag instances and both collision scripts share one value.
	/// </summary>
	public static bool hasCollided;

	// Use this for initialization
	void Start () 
	{
		thisImage = GetComponent<Image>();
		canMove = true;
	}

	// Update is called once per frame
	void Update () 
	{
		
	}

	public void beginDrag()
	{
		if (canMove) 
		{
			if (Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete == true) 
			{
				Singleton<SoundControlPanel>.Instance.playToolPickupSound ();

				thisImage.enabled = false;
				thisImage.raycastTarget = false;

				dragParent.SetActive (true);
				plierImage1.enabled = true;
				plierImage2.enabled = true;

				plierImage1.raycastTarget = false;
				plierImage2.raycastTarget = false;

				hasBegun = true;

				GetComponent<BoxCollider2D> ().enabled = true;

				// With the chunk held, endDrag left the plier at half scale, and this puts it back
				// to scale one.
				if (hasCollided == true) 
				{
					iTween.ScaleTo (this.gameObject, iTween.Hash ("islocal", true, "scale", Vector3.one));
				}

				GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
			}
		}
	}
	public void Drag()
	{
		if (canMove) 
		{
			if (hasBegun == true) 
			{	
				// The pointer's screen position is converted through the main camera at depth 10,
				// which puts the plier under the pointer in world space.
				transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
			}
		}
	}

	public void endDrag()
	{
		if (canMove) 
		{
			if (hasBegun) 
			{
				GetComponent<BoxCollider2D> ().enabled = false;
				hasBegun = false;

				iTween.MoveTo (this.gameObject, iTween.Hash ("position", stationaryPosition, "islocal", true, "time", 0.295f));

				GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);

				StartCoroutine (reset ());

				if (hasCollided == true) 
				{
					iTween.ScaleTo (this.gameObject, iTween.Hash ("islocal", true, "scale", Vector3.one / 2));
				}
			}
		}
	}

	/// <summary>
	/// Without a chunk, the drag images hide and the resting image comes back at 0.3 s, and
	/// dragParent is deactivated at 0.4 s. With a chunk, they stay shown so the held piece remains
	/// visible.
	/// </summary>
	IEnumerator reset()
	{
		yield return new WaitForSeconds (0.3f);

		if (hasCollided == false) 
		{
			plierImage1.enabled = false;
			plierImage2.enabled = false;
			thisImage.enabled = true;
		}
		yield return new WaitForSeconds (0.1f);
		thisImage.raycastTarget = true;
		plierImage1.raycastTarget = true;
		plierImage2.raycastTarget = true;
		if (hasCollided == false) 
		{
			dragParent.SetActive (false);
		}
	}
}
