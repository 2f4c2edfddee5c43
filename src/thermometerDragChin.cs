/*
 * Drags the thermometer with the pointer. beginDrag hides the resting image, shows the drag image
 * and enables the trigger collider and hints. Drag follows the pointer, and endDrag tweens the
 * tool back to stationaryPosition while reset brings the images back.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class thermometerDragChin : MonoBehaviour {

	public Vector3 stationaryPosition;
	public Image dragImage;
	private Image thisImage;
	public bool canMove;
	private bool hasBegun = false;
	// Use this for initialization
	void Start () 
	{
		thisImage=GetComponent<Image> ();
		// thermometerCollideChin also switches canMove to lock the tool while a reading runs.
		canMove = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	public void beginDrag()
	{
		if(canMove)
		{
			Singleton<SoundControlPanel>.Instance.playToolPickupSound ();
			thisImage.enabled = false;
			dragImage.enabled = true;
			thisImage.raycastTarget = false;
			dragImage.raycastTarget = false ;
			hasBegun = true;
			GetComponent<BoxCollider2D>().enabled = true;
			GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
		}
		
	}
	public void Drag()
	{
		if (canMove && hasBegun) 
		{
			this.gameObject.transform.position= Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));
		}
	}
	public void endDrag()
	{
		if(canMove && hasBegun)
		{
			GetComponent<BoxCollider2D> ().enabled = false;
			hasBegun = false;
			iTween.MoveTo(this.gameObject,iTween.Hash("position",stationaryPosition,"islocal" ,true,"time",0.295f));
			GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
			StartCoroutine (reset());
		}
	}
	IEnumerator reset()
	{
		// Waits just past the 0.295s return tween before swapping the images back; raycasts return
		// 0.1s later.
		yield return new WaitForSeconds (0.3f);
		thisImage.enabled = true;
		dragImage.enabled = false;
		yield return new WaitForSeconds (0.1f);
		thisImage.raycastTarget = true;
		dragImage.raycastTarget = true;
	}
}
