/*
 * Seats a dragged "screw" in this slot, shows the seated screw image and counts placements in a
 * static collisionCount shared by all slots. retainScrew waits for the screw's return. After the
 * first placement it shows the tray screw again. After the second it withdraws the screw holder
 * and enables the screwColliders and the drill's raycasts.
 */
using UnityEngine;
using System.Collections;

public class screwCollisionScriptChinSurgery : MonoBehaviour {

public UnityEngine.UI.Image drillImage;
public UnityEngine.UI.Image childScrewImage;
public GameObject screwHolder;
public GameObject screwHint;
public GameObject drillingHint;
public BoxCollider2D[] screwColliders;
GameObject screw;
static int collisionCount;

	// Use this for initialization
	void Start () {
		collisionCount = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "screw")
		{
			Singleton <SoundControlPanel> .Instance.playToolCollisionSound();
			screw = other.gameObject;
			this.screwHint.GetComponent<UnityEngine.UI.Image>().enabled = false;
			this.screwHint.GetComponent<hintItem>().isDone = true;
			screw.GetComponent<UnityEngine.UI.Image>().enabled = false;
			screw.GetComponent<screwDragChinSurgery>().endDrag();
			childScrewImage.enabled = true;
			this.GetComponent<BoxCollider2D>().enabled = false;
			collisionCount += 1;
			StartCoroutine (retainScrew());
		}
	}

	IEnumerator retainScrew()
	{
		// 0.301 seconds is just past the screw's 0.295-second return tween and 0.3-second reset.
		yield return new WaitForSeconds(0.301f);
		if (collisionCount < 2)
		{
			screw.GetComponent<UnityEngine.UI.Image>().enabled = true;
		}
		else
		{
			screwHolder.GetComponent<TweenPosition>().enabled = true;
			screwHolder.GetComponent<TweenPosition>().PlayReverse();
			yield return new WaitForSeconds(0.1f);
			enableColliders();
			drillImage.raycastTarget = true;
		}
	}

	void enableColliders()
	{
		for (int i = 0; i < screwColliders.Length; i ++)
		{
			screwColliders[i].enabled = true;
		}
	}
}
