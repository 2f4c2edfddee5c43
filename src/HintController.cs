/*
 * Shows or hides a group of hint images, skipping any whose hintItem reports isDone.
 */
using UnityEngine;
using UnityEngine.UI;
public class HintController : MonoBehaviour {

	public GameObject[] hints;
	public GameObject[] hints2;
	public GameObject[] hints3;
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	public void EnableHint(GameObject[] hint)
	{
		for (int i = 0; i < hint.Length; i++) 
		 {
			// Done items are skipped, so a hint that was hidden on completion is not shown again.
			if (!hint [i].GetComponent<hintItem> ().isDone) {
				Debug.Log ("Image Enabled  = " + i);
				hint [i].GetComponent<Image> ().enabled = true;
			}
		 }
	}
	public void DisableHint(GameObject[] hint)
	{
		for (int i = 0; i < hint.Length; i++) 
		{
			if (!hint [i].GetComponent<hintItem> ().isDone) {
				Debug.Log ("Image Disabled = " + i);
				hint [i].GetComponent<Image> ().enabled = false;
			}
		}
	}
}
