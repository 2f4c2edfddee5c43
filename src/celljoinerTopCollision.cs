/*
 * Attaches a cell to a top slot once the joiner tool, already carrying a bottom cell, enters that
 * slot's trigger. Each of the five branches matches one tag pair: the tool's bottom tag with this
 * slot's top tag. Every branch does the same steps: lock the tool, show and scale up the tower
 * image, finish the hint, clear the shared flag and retag the tool. backToTray then sends the tool
 * back and hands over to the laser through toolRegulatorPanel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class celljoinerTopCollision : MonoBehaviour {
	
	public Image cellTowerImage;
	public Image hint;
	public Vector3 originalSize;
	public GameObject laserTool;
	public GameObject hintLaser;
	private GameObject celljoinerTool;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		// The branches are plain ifs, but each clears hasCollidedWithBottom, so at most one runs
		// per trigger. For example, a tool tagged bottomfrontleft entering topfrontleft runs the
		// third branch, and the later branches then fail their first test.
		if (cellJoinerDrag.hasCollidedWithBottom && other.tag == "bottombackleft" && tag=="topbackleft") 
		{			
			Singleton<SoundControlPanel> .Instance.playCellAttachSound ();
			// Marking the laser hint as not done lets HintController show it for the next tool.
			hintLaser.GetComponent<hintItem> ().isDone = false;
			GetComponent<BoxCollider2D> ().enabled = false;
			celljoinerTool=other.gameObject;
			// Setting canMove false stops Drag from moving the tool while it is being attached.
			celljoinerTool.gameObject.GetComponent<cellJoinerDrag> ().canMove = false;
			cellTowerImage.gameObject.SetActive (true);
			iTween.ScaleTo (cellTowerImage.gameObject, iTween.Hash ("scale", Vector3.one, "islocal", true));
			hint.enabled = false;
			hint.gameObject.GetComponent<hintItem> ().isDone = true;
			// Clearing the flag makes cellJoinerDrag show its first hint set again on the next
			// pick-up.
			cellJoinerDrag.hasCollidedWithBottom = false;
			// Restoring the celljoiner tag lets the tool trigger another bottom cell.
			other.tag = "celljoiner";
			StartCoroutine (backToTray());
		}
		if (cellJoinerDrag.hasCollidedWithBottom && other.tag == "bottombackright" && tag=="topbackright") 
		{			
			Singleton<SoundControlPanel> .Instance.playCellAttachSound ();
			hintLaser.GetComponent<hintItem> ().isDone = false;
			GetComponent<BoxCollider2D> ().enabled = false;
			celljoinerTool=other.gameObject;
			celljoinerTool.gameObject.GetComponent<cellJoinerDrag> ().canMove = false;
			cellTowerImage.gameObject.SetActive (true);
			iTween.ScaleTo (cellTowerImage.gameObject, iTween.Hash ("scale", Vector3.one, "islocal", true));
			hint.enabled = false;
			hint.gameObject.GetComponent<hintItem> ().isDone = true;
			cellJoinerDrag.hasCollidedWithBottom = false;
			other.tag = "celljoiner";
			StartCoroutine (backToTray());
		}
		if (cellJoinerDrag.hasCollidedWithBottom && other.tag == "bottomfrontleft" && tag=="topfrontleft") 
		{			
			Singleton<SoundControlPanel> .Instance.playCellAttachSound ();
			hintLaser.GetComponent<hintItem> ().isDone = false;
			GetComponent<BoxCollider2D> ().enabled = false;
			celljoinerTool=other.gameObject;
			celljoinerTool.gameObject.GetComponent<cellJoinerDrag> ().canMove = false;
			cellTowerImage.gameObject.SetActive (true);
			iTween.ScaleTo (cellTowerImage.gameObject, iTween.Hash ("scale", Vector3.one, "islocal", true));
			hint.enabled = false;
			hint.gameObject.GetComponent<hintItem> ().isDone = true;
			cellJoinerDrag.hasCollidedWithBottom = false;
			other.tag = "celljoiner";
			StartCoroutine (backToTray());
		}
		if (cellJoinerDrag.hasCollidedWithBottom && other.tag == "bottomfrontright" && tag=="topfrontright") 
		{			
			Singleton<SoundControlPanel> .Instance.playCellAttachSound ();
			hintLaser.GetComponent<hintItem> ().isDone = false;
			GetComponent<BoxCollider2D> ().enabled = false;
			celljoinerTool=other.gameObject;
			celljoinerTool.gameObject.GetComponent<cellJoinerDrag> ().canMove = false;
			cellTowerImage.gameObject.SetActive (true);
			iTween.ScaleTo (cellTowerImage.gameObject, iTween.Hash ("scale", Vector3.one, "islocal", true));
			hint.enabled = false;
			hint.gameObject.GetComponent<hintItem> ().isDone = true;
			cellJoinerDrag.hasCollidedWithBottom = false;
			other.tag = "celljoiner";
			StartCoroutine (backToTray());
		}
		if (cellJoinerDrag.hasCollidedWithBottom && other.tag == "midcellbottom" && tag == "midcelltop") 
		{			
			Singleton<SoundControlPanel> .Instance.playCellAttachSound ();
			hintLaser.GetComponent<hintItem> ().isDone = false;
			GetComponent<BoxCollider2D> ().enabled = false;
			celljoinerTool=other.gameObject;
			celljoinerTool.gameObject.GetComponent<cellJoinerDrag> ().canMove = false;
			cellTowerImage.gameObject.SetActive (true);
			iTween.ScaleTo (cellTowerImage.gameObject, iTween.Hash ("scale", Vector3.one, "islocal", true));
			hint.enabled = false;
			hint.gameObject.GetComponent<hintItem> ().isDone = true;
			cellJoinerDrag.hasCollidedWithBottom = false;
			other.tag = "celljoiner";
			StartCoroutine (backToTray());
		}
	}
	IEnumerator backToTray()
	{
		yield return new WaitForSeconds (0.01f);
		// canMove is raised again because endDrag does nothing while it is false.
		celljoinerTool.gameObject.GetComponent<cellJoinerDrag> ().canMove = true;
		celljoinerTool.gameObject.GetComponent<cellJoinerDrag> ().endDrag ();
		// 0.301s is just past the 0.295s return tween that endDrag starts.
		yield return new WaitForSeconds (0.301f);
		Singleton<toolRegulatorPanel>.Instance.takeback(Singleton<toolRegulatorPanel>.Instance.panelTray);
		yield return new WaitForSeconds (0.35f);
		// The laser is activated only after the tray has started sliding back.
		Singleton<toolRegulatorPanel>.Instance.activateTool (Singleton<toolRegulatorPanel>.Instance.laser);
	}
}
