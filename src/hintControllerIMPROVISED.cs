/*
 * Shows or hides every hint object in the array it is given, skipping any whose hintItem is marked
 * done so that finished hints keep their state, and logs each index it changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class hintControllerIMPROVISED : MonoBehaviour {
	
	public GameObject[] hints;
	public GameObject[] hints2;
	public GameObject[] hints3;
	public GameObject[] hints4;
	public GameObject[] hints5;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// Every element must have hintItem and Image components; a null array throws.
	/// </summary>
	public void EnableHint(GameObject[] hint) {
		for(int i=0; i<hint.Length; i++) {
			if(hint[i].GetComponent<hintItem>().isDone == false) {
				print("Image Enabled  = " + i);
				hint[i].GetComponent<Image>().enabled = true;
			}
		}
	}
	
	public void DisableHint(GameObject[] hint) {
		for(int i=0; i<hint.Length; i++) {
			if(hint[i].GetComponent<hintItem>().isDone == false) {
				print("Image Disabled = " + i);
				hint[i].GetComponent<Image>().enabled = false;
			}
		}
	}
}
