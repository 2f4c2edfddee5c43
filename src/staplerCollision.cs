/*
 * Staples a stitch: the stapler is parented to the stitch, its hook rotates, the stitch appears,
 * and the stapler returns. Each stitch stores its own local position, hint and mirror flag in
 * positionRotationInformationScript. After 13 stitches the tray is taken back and the next tool is
 * browsed.
 */
using UnityEngine;
using System.Collections;

public class staplerCollision : MonoBehaviour {
	
	public Vector3 collisionPosition;
	public GameObject staplerHook;
	public GameObject originalParent;
	public GameObject piodineCollider;

	private GameObject stitch;
	private Vector3 originalRotation;
	/// <summary>
	/// Per instance, not static, so only stitches stapled by this stapler count towards 13.
	/// </summary>
	private int collisionCount;
	
	void Start () {
	}
	
	void Update () {
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "stitch") {
			stitch = other.gameObject;
			stitch.GetComponent<positionRotationInformationScript> ().hint.GetComponent<UnityEngine.UI.Image>().enabled = false;
			stitch.GetComponent<positionRotationInformationScript> ().hint.GetComponent<hintItem> ().isDone = true;
			GetComponent<HintController> ().DisableHint (GetComponent<HintController> ().hints);
			// Moving the stitch to the last sibling draws it above its siblings in the UI.
			stitch.gameObject.transform.SetAsLastSibling();
			stitch.GetComponent<BoxCollider2D> ().enabled = false;
			GetComponent<BoxCollider2D> ().enabled = false;
			GetComponent<staplerDrag> ().canMove = false;
			transform.SetParent (stitch.transform);
			transform.localPosition = stitch.GetComponent<positionRotationInformationScript> ().position;
			// When isScale is set, the stapler is mirrored by negating x scale. stapleStitch
			// negates it again later, so 1 becomes -1 and then 1.
			if (!stitch.GetComponent<positionRotationInformationScript>().isScale) {	
			}else{
				transform.localScale = new Vector3 ( -1 * transform.localScale.x, transform.localScale.y, transform.localScale.z);
			}
			StartCoroutine (stapleStitch());
		}
	}
	
	IEnumerator stapleStitch(){
		yield return new WaitForSeconds (0.5f);
		// hasStapled is true only during the hook animation. It is cleared before endDrag, so
		// endDrag returns to stationaryPosition and reset shows thisImage again.
		staplerDrag.hasStapled = true;
		staplerHook.GetComponent<TweenRotation> ().enabled = true;
		yield return new WaitForSeconds (0.3f);
		Singleton<SoundControlPanel>.Instance.playstitchSound();
		staplerHook.GetComponent<TweenRotation> ().enabled = false;
		stitch.GetComponent<UnityEngine.UI.Image>().enabled = true;
		yield return new WaitForSeconds (0.5f);
		transform.SetParent (originalParent.transform);
		staplerDrag.hasStapled = false;
		// Because canMove was false, any earlier endDrag returned early and hasBegun stayed true.
		// Setting canMove here lets this call do the return.
		GetComponent<staplerDrag> ().canMove = true;
		GetComponent<staplerDrag> ().endDrag ();
		yield return new WaitForSeconds (0.301f);

		yield return new WaitForSeconds (0.16f);
		if (!stitch.GetComponent<positionRotationInformationScript>().isScale) {
			staplerHook.transform.eulerAngles = new Vector3 (0, 0, -29);
		} else{
			print ("flipping again");
			transform.localScale = new Vector3 ( -1 * transform.localScale.x, transform.localScale.y, transform.localScale.z);
			staplerHook.transform.eulerAngles = new Vector3 (0, 0, -29);
		}
		// The collider comes back only after the return and un-mirroring, about 0.46 s after
		// endDrag.
		GetComponent<BoxCollider2D> ().enabled = true;
		collisionCount++;

		if (collisionCount == 13) {
			Singleton<toolRegulatorBrainPanel>.Instance.takeback (Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
			yield return new WaitForSeconds (0.91f);
			Singleton<toolRegulatorBrainPanel>.Instance.browseTool ();
			piodineCollider.transform.SetAsLastSibling ();
		}
	}
}
