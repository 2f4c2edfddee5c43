/*
 * Serves as the drop spot for the tweezer once it carries skin, so the trigger reacts only while
 * the shared skinGrabbed flag is true. It then shows the placed skin, gives the tweezer back its
 * empty sprite, clears the flag and turns off both colliders so the drop happens once. nextTool
 * then slides this spot away, sends the tweezer home and asks toolRegulatorBrainPanel for the next
 * tool.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class skinCollisionSkinSurgery : MonoBehaviour
{
	public Image skin;
	public Image tweezerWithoutSkinImage;
	public GameObject tweezerPutHint;

	GameObject tweezer;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "tweezer")
		{
			if (tweezerDragSkinSurgery.skinGrabbed)
			{
				Singleton<SoundControlPanel>.Instance.playToolCollisionSound ();
				tweezer = other.gameObject;
				tweezerPutHint.GetComponent<Image> ().enabled = false;
				tweezerPutHint.GetComponent<hintItem> ().isDone = true;

				tweezer.GetComponent<tweezerDragSkinSurgery>().dragImage.sprite = tweezerWithoutSkinImage.sprite;
				tweezerDragSkinSurgery.skinGrabbed = false;
				GetComponent<BoxCollider2D> ().enabled = false;
				tweezer.GetComponent<BoxCollider2D> ().enabled = false;
				skin.enabled = true;
				tweezer.GetComponent<tweezerDragSkinSurgery> ().canMove = false;
				StartCoroutine (nextTool ());
			}

		}
	}
	IEnumerator nextTool ()
	{
		yield return new WaitForSeconds (0.3f);
		GetComponent<TweenPosition> ().enabled = true;
		GetComponent<TweenPosition> ().PlayReverse ();
		yield return new WaitForSeconds (0.1f);
		// endDrag acts only while canMove is true, so the tweezer is unlocked just long enough to
		// return home. It is locked again after its 0.295 second tween and the 0.3 second image
		// reset.
		tweezer.GetComponent<tweezerDragSkinSurgery> ().canMove = true;
		tweezer.GetComponent<tweezerDragSkinSurgery> ().endDrag ();
		yield return new WaitForSeconds (0.301f);
		tweezer.GetComponent<tweezerDragSkinSurgery> ().canMove = false;
		Singleton<toolRegulatorBrainPanel>.Instance.takeback (Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
		yield return new WaitForSeconds (0.5f);
		Singleton<toolRegulatorBrainPanel>.Instance.browseTool();
	}
}
