/*
 * Handles one stitch point: when the dragged stitch tool touches it, the tool is moved under the
 * point, locked at collisionPosition, and animated to poke and return before the stitch image
 * appears. stitchCount counts stitches across all points. When it is 11 after a stitch finishes,
 * the tray is taken back and toolRegulatorBrainPanel shows the next tool.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class stitchtoolCollisionSkinSurgery : MonoBehaviour
{
	public GameObject originalParent;
	public GameObject hint;
	Vector3 stitchPokePosition;
	public Vector3 collisionPosition;
	GameObject stitchTool;
	/// <summary>
	/// Static, so it is shared by every stitch point; each point's Start resets it.
	/// </summary>
	static int stitchCount;
	// Use this for initialization
	void Start ()
	{
		stitchCount = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "stitchTool")
	    {
			stitchTool = other.gameObject;
			// Moving the point to the end of its siblings draws it above the others while the tool
			// sits under it.
			transform.SetAsLastSibling ();
			hint.GetComponent<Image> ().enabled = false;
			hint.GetComponent<hintItem> ().isDone = true;
			stitchTool.transform.SetParent (transform);
			stitchTool.transform.localPosition = collisionPosition;
			stitchTool.GetComponent<stitchtoolDragSkinSurgery> ().canMove = false;
			stitchTool.GetComponent<HintController> ().DisableHint (stitchTool.GetComponent<HintController> ().hints);
			// Both colliders are turned off so each point triggers and counts only once.
			GetComponent<BoxCollider2D> ().enabled = false;
			stitchTool.GetComponent<BoxCollider2D> ().enabled = false;
			stitchCount++;
			StartCoroutine (stitch());
		}
	}
	IEnumerator stitch()
	{
		yield return new WaitForSeconds (0.1f);
		// The poke target is 25 units down and to the left of the tool's local position, so from
		// (40, 60, 0) it moves to (15, 35, 0) and then back.
		stitchPokePosition = new Vector3(stitchTool.transform.localPosition.x - 25 ,stitchTool.transform.localPosition.y-25,stitchTool.transform.localPosition.z);

		iTween.MoveTo (stitchTool,
			iTween.Hash
			("position", stitchPokePosition,
				"time", 0.5f,
				"islocal", true

			)
		);

		yield return new WaitForSeconds (0.55f);

		iTween.MoveTo (stitchTool,
			iTween.Hash
			("position", collisionPosition,
				"time", 0.5f,
				"islocal", true

			)
		);
		Singleton<SoundControlPanel>.Instance.playstitchSound ();
		GetComponent<Image> ().enabled = true;
		yield return new WaitForSeconds (0.55f);
		// The tool goes back under originalParent and is briefly unlocked so endDrag can tween it
		// home.
		stitchTool.transform.SetParent (originalParent.transform);
		stitchTool.GetComponent<stitchtoolDragSkinSurgery> ().canMove = true;
		stitchTool.GetComponent<stitchtoolDragSkinSurgery> ().endDrag ();
		stitchTool.GetComponent<BoxCollider2D> ().enabled = false;
		yield return new WaitForSeconds (0.301f);
		if (stitchCount == 11)
		{
			stitchTool.GetComponent<stitchtoolDragSkinSurgery> ().canMove = false;
			Singleton<toolRegulatorBrainPanel>.Instance.takeback (Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
			yield return new WaitForSeconds (1);
			Singleton<toolRegulatorBrainPanel>.Instance.browseTool ();
		}
	}
}
