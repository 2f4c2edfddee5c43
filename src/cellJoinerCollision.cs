/*
 * Marks a bottom cell as picked up when the celljoiner tool enters its trigger, and hands the tool
 * on to the matching top cell.
 */
using UnityEngine;
using UnityEngine.UI;

public class cellJoinerCollision : MonoBehaviour {

	public Image hint;
	public Image cellJoinerHoldingCellImage;
	public Image correspondentHint;
	public GameObject cellJoinerTool;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "celljoiner") 
		{
			Singleton<SoundControlPanel> .Instance.playCellPickupSound ();
			GetComponent<BoxCollider2D> ().enabled = false;
			// The tool takes this cell's tag, which celljoinerTopCollision compares with its own
			// tag to find the matching top.
			other.tag = tag;
			hint.enabled = false;
			hint.gameObject.GetComponent<hintItem> ().isDone = true;
			correspondentHint.gameObject.GetComponent<hintItem> ().isDone = false;
			cellJoinerTool.GetComponent<HintController> ().DisableHint (cellJoinerTool.GetComponent<HintController> ().hints);
			cellJoinerDrag.hasCollidedWithBottom = true;
			other.gameObject.GetComponent<HintController>().EnableHint(other.gameObject.GetComponent<HintController>().hints2);
		}
	}
}
