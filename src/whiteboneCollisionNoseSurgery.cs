/*
 * Collects white bone pieces dropped on this target. Each contact plays a sound, fixes the piece
 * under this object at the piece's own bonePosition and scales it to one. After the fourth piece
 * it marks the hint done and stops taking contacts. It then tweens the bone tray back and hands
 * control to the brain-panel tool regulator.
 */
using UnityEngine;
using System.Collections;

public class whiteboneCollisionNoseSurgery : MonoBehaviour 
{

	public GameObject boneWhiteTray;
	public	GameObject whiteBoneHint;
	/// <summary>
	/// Per instance, unlike the stitch count; the step ends only when it reaches exactly 4.
	/// </summary>
	int collisionCount;
	// Use this for initialization
	void Start () 
	{
		collisionCount = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "whiteBone") 
		{

			Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
			// The piece's colliders are disabled so the same piece cannot trigger the count again.
			other.enabled = false;
			whiteBoneHint.GetComponent<UnityEngine.UI.Image> ().enabled = false;
			other.GetComponent<whiteboneDragNoseSurgery> ().canMove = false;
			other.GetComponent<BoxCollider2D> ().enabled = false;
			other.transform.SetParent (transform);
			other.transform.localPosition = other.GetComponent<whiteboneDragNoseSurgery>().bonePosition;
			iTween.ScaleTo(other.gameObject,iTween.Hash("scale",Vector3.one,"islocal",true));

			collisionCount ++;
			if (collisionCount == 4) 
			{
				whiteBoneHint.GetComponent<hintItem>().isDone = true;
				GetComponent<BoxCollider2D> ().enabled = false;
				StartCoroutine(finish ());
			}
		}
	}
	IEnumerator finish()
	{
		yield return new WaitForSeconds(0.5F);
		boneWhiteTray.GetComponent<TweenPosition> ().enabled = true;
		boneWhiteTray.GetComponent<TweenPosition> ().PlayReverse ();
		Singleton<toolRegulatorBrainPanel>.Instance.takeback (Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
		// There is a 0.301 s wait after the tray is taken back before the regulator browses to a
		// tool.
		yield return new WaitForSeconds(0.301F);
		Singleton<toolRegulatorBrainPanel>.Instance.browseToolWithoutDeactivatingPrevious ();
	}
}
