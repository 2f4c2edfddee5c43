/*
 * Takes delivery of the steel chunk. When a "plier" enters while plierDrag.hasCollided is true,
 * the flag is cleared and steelChunk is moved here. getout then reverses this object's
 * TweenPosition, drops and locks the plier, takes back the tray and calls browseTool.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class plierCollision : MonoBehaviour 
{
	GameObject plier;

	public GameObject steelChunk;
	public Vector3 collisionPosition;

	// Use this for initialization
	void Start () 
	{
		
	}

	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "plier" && plierDrag.hasCollided) 
		{
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound ();
			// The flag is cleared at once, so a repeated entry cannot run getout twice.
			plierDrag.hasCollided = false;

			plier = other.gameObject;
			steelChunk.transform.SetParent (transform);
			steelChunk.transform.localPosition = collisionPosition;

			StartCoroutine (getout ());
		}
	}

	IEnumerator getout()
	{
		yield return new WaitForSeconds (0.2f);

		GetComponent<TweenPosition>().enabled = true;
		GetComponent<TweenPosition> ().PlayReverse ();
		plier.GetComponent<plierDrag> ().endDrag ();

		yield return new WaitForSeconds (0.301f);
		plier.GetComponent<plierDrag> ().canMove = false;

		yield return new WaitForSeconds (0.2f);
		Singleton<toolRegulatorBrainPanel>.Instance.takeback (Singleton<toolRegulatorBrainPanel>.Instance.panelTray);

		yield return new WaitForSeconds (1.0f);
		Singleton<toolRegulatorBrainPanel>.Instance.browseTool ();
	}

}
