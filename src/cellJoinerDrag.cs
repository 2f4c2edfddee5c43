/*
 * Lets the cell joiner be dragged with the pointer. beginDrag swaps to the drag image, starts a
 * spark that flips sprites every 0.16s and enables the trigger collider. Drag follows the pointer,
 * and endDrag tweens the tool back and restores the images through reset. The static
 * hasCollidedWithBottom, shared with the collision scripts, chooses which hint set is shown.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class cellJoinerDrag : MonoBehaviour {
	public Vector3 stationaryPosition;
	public bool canMove;
	private Image thisImage;
	public bool hasBegun = false;
	public Image dragImage;
	public Image spark1;
	public Image spark2;
	public Image sparkChildImage;
	public static bool hasCollidedWithBottom;
	// Use this for initialization
	void Start () 
	{		
		// Because the flag is static, every instance's Start resets it.
		hasCollidedWithBottom = false;
		thisImage=GetComponent<Image> ();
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
			Singleton<SoundControlPanel> .Instance.playSparkCurrentSound ();
			InvokeRepeating ("sparkAnim", 0f, 0.16f);
			thisImage.enabled = false;
			thisImage.raycastTarget = false;
			dragImage.gameObject.SetActive (true);
			sparkChildImage.enabled = true;
			sparkChildImage.raycastTarget = false;
			dragImage.enabled = true;
			dragImage.raycastTarget = false ;
			hasBegun = true;
			// The collider is on only during a drag, so the tool triggers cells only while it is
			// carried.
			GetComponent<BoxCollider2D> ().enabled = true;
			if (!hasCollidedWithBottom) {
				GetComponent<HintController> ().EnableHint (GetComponent<HintController> ().hints);
			} else {
				GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints2);
			}
		}
		
	}
	public void Drag()
	{
		if (canMove && hasBegun) 
		{			
			// A z of 10 places the converted point 10 units in front of the main camera.
			transform.position= Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));
		}
	}
	public void endDrag()
	{
		if(canMove)
		{	
			Singleton<SoundControlPanel> .Instance.stopSparkCurrentSound ();
			CancelInvoke ("sparkAnim");
			GetComponent<BoxCollider2D> ().enabled = false;
			hasBegun = false;
			iTween.MoveTo(this.gameObject,iTween.Hash("position",stationaryPosition,"islocal" ,true,"time",0.295f));
			if (!hasCollidedWithBottom) {
				GetComponent<HintController> ().DisableHint(GetComponent<HintController>().hints);
			} else {
				GetComponent<HintController> ().DisableHint (GetComponent<HintController> ().hints2);
			}
			// reset waits 0.3s, just past the 0.295s return tween, before restoring the images,
			// then waits 0.1s more before re-enabling raycasts.
			StartCoroutine (reset());
		}
	}
	IEnumerator reset()
	{
		yield return new WaitForSeconds (0.3f);
		thisImage.enabled = true;
		dragImage.enabled = false;
		sparkChildImage.enabled = false;
		yield return new WaitForSeconds (0.1f);
		sparkChildImage.raycastTarget = true;
		dragImage.raycastTarget = true;
		dragImage.gameObject.SetActive (false);
		thisImage.raycastTarget = true;
	}
	public void sparkAnim()
	{		
		if (sparkChildImage.sprite == spark1.sprite) {
			sparkChildImage.sprite = spark2.sprite;
		} else {
			sparkChildImage.sprite = spark1.sprite;
		}

	}
}
