/*
 * Drags the stapler by swapping its resting image for a separate drag object and sends it back on
 * release. The static hasStapled, set by staplerCollision, selects the return target and whether
 * the resting image is shown again.
 */
using UnityEngine;
using System.Collections;

public class staplerDrag : MonoBehaviour {
	
	public static bool hasStapled;
	public Vector3 stationaryPosition;
	public Vector3 temporaryPosition;
	public GameObject dragObject;
	
	public UnityEngine.UI.Image thisImage;
	public bool canMove;
	private bool hasBegun;
	
	void Start () {
		hasStapled = false;
		thisImage = GetComponent<UnityEngine.UI.Image> ();
		canMove = true;
	}
	
	void Update () {
	}
	
	public void beginDrag(){
		// Pickup also requires the tool panel's tweenScaleComplete flag.
		if (canMove && Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete) {
			Singleton<SoundControlPanel>.Instance.playToolPickupSound();
			thisImage.enabled = false;
			dragObject.SetActive (true);
			dragObject.GetComponent<UnityEngine.UI.Image> ().raycastTarget = false;
			thisImage.raycastTarget = false;
			hasBegun = true;
			GetComponent<BoxCollider2D> ().enabled = true;
			GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
		}
	}
	
	public void Drag(){
		if (canMove && hasBegun) {
			transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10f));
		}
	}
	
	public void endDrag(){
		if (canMove && hasBegun) {
			GetComponent<BoxCollider2D> ().enabled = false;
			hasBegun = false;
			// While hasStapled is set, the stapler goes to temporaryPosition instead of
			// stationaryPosition.
			if (!hasStapled) {
				iTween.MoveTo (gameObject, iTween.Hash ("position", stationaryPosition, "islocal", true, "time", 0.295f));
			}
			else{
				iTween.MoveTo (gameObject, iTween.Hash ("position", temporaryPosition, "islocal", true, "time", 0.295f));
			}
			GetComponent<HintController> ().DisableHint (GetComponent<HintController> ().hints);
			StartCoroutine (reset ());
		}
	}
	
	IEnumerator reset(){
		yield return new WaitForSeconds (0.3f);
		// If not stapled, the resting image comes back and the drag object is hidden. Otherwise
		// the drag object stays, and hasStapled is cleared after 0.1 s more.
		if (!hasStapled) {
			thisImage.enabled =true;
			dragObject.SetActive (false);
		} else{
			yield return new WaitForSeconds (0.1f);
			hasStapled = false;
		}
		dragObject.GetComponent<UnityEngine.UI.Image> ().raycastTarget = true;
		thisImage.raycastTarget = true;
	}
}
