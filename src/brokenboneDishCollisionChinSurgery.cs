/*
 * Takes the cracked bone piece when it touches this dish and locks it there. It then slides the
 * dish back with its TweenPosition and moves the tool panel on to the next tool.
 */
using UnityEngine;
using System.Collections;

public class brokenboneDishCollisionChinSurgery : MonoBehaviour {
	public Vector3 collisionPosition;
	public GameObject hint;
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "brokenbone"){
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound();

			other.transform.SetParent(transform);
			other.transform.localPosition = collisionPosition;
			hint.GetComponent<UnityEngine.UI.Image>().enabled = false;
			hint.GetComponent<hintItem>().isDone = true;
			other.GetComponent<crackedboneDragChinSurgery>().canMove = false;
			// Both colliders go off so the piece can't trigger the dish twice.
			other.GetComponent<BoxCollider2D>().enabled = false;
			GetComponent<BoxCollider2D>().enabled = false;
			StartCoroutine(sendback());
		}
	}
	
	IEnumerator sendback(){
		yield return new WaitForSeconds(0.1f);
		GetComponent<TweenPosition>().enabled = true;
		GetComponent<TweenPosition>().PlayReverse();
		Singleton<toolRegulatorBrainPanel>.Instance.takeback(Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
		// Gives the reversed slide and the tray takeback 0.4s before browseTool is called.
		yield return new WaitForSeconds(0.4f);
		
		Singleton<toolRegulatorBrainPanel>.Instance.browseTool();
	}
	
	
}
