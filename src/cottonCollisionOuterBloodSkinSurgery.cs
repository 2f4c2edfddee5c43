/*
 * Wipes a blood overlay off a little at a time each time an object tagged "cotton2" enters this
 * trigger, then closes the step. Each touch plays the tissue sound unless it is already playing,
 * then moves 0.1 of alpha from this object's Image to the cottonBlood Image. Once the blood alpha
 * is below 0.1, the next touch disables both colliders and both hint images and starts nextTool.
 * nextTool marks both hints done, snaps the colors to fully wiped, sends the cotton home and locks
 * it, returns the tools to the tray and plays the cleanskinHolder position tween.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class cottonCollisionOuterBloodSkinSurgery : MonoBehaviour {
	
	public GameObject cottonBlood, cottonbloodhint1, cottonbloodhint2, cleanskinHolder;
	Color cottonColor, bloodColor;
	GameObject cotton;
	
	void Start () {
	}
	
	void Update () {

	}
	
	void OnTriggerEnter2D( Collider2D other ) {
		if ( other.tag == "cotton2" ) {
            if(!Singleton<SoundControlPanel>.Instance._tissueSound.isPlaying)
            {
				Singleton<SoundControlPanel>.Instance.playTissueSound();
			}
			cotton = other.gameObject;
			cottonColor = cottonBlood.GetComponent<Image>().color;
			bloodColor = GetComponent<Image>().color;
			// For example, blood starting at alpha 1.0 loses 0.1 per touch, so after about ten
			// touches it drops under 0.1 and the following touch ends the step instead of wiping.
			if( bloodColor.a < 0.1f ) {
				other.GetComponent<BoxCollider2D>().enabled = false;
				GetComponent<CapsuleCollider2D>().enabled = false;
				cottonbloodhint1.GetComponent<Image>().enabled = false;
				cottonbloodhint2.GetComponent<Image>().enabled = false;
				StartCoroutine( nextTool() );
			} else {
				cleanBlood();
			}
		}
	}

    void cleanBlood()
    {
        cottonColor.a += 0.1f;
        bloodColor.a -= 0.1f;
        cottonBlood.GetComponent<Image>().color = cottonColor;
        GetComponent<Image>().color = bloodColor;
    }

    IEnumerator nextTool () {
		yield return new WaitForSeconds(0.1f);
		cottonbloodhint1.GetComponent<hintItem>().isDone = true;
		cottonbloodhint2.GetComponent<hintItem>().isDone = true;
		cottonColor.a = 1.0f;
		bloodColor.a = 0.0f;
		cottonBlood.GetComponent<Image>().color = cottonColor;
		GetComponent<Image>().color = bloodColor;
		yield return new WaitForSeconds(0.2f);
		// endDrag runs while canMove is still true, because endDrag does nothing once canMove is
		// false; canMove is cleared only after the 0.295 s move home has finished.
		cotton.GetComponent<cottonDragSkinSurgery>().endDrag();
		yield return new WaitForSeconds(0.301f);
		cotton.GetComponent<cottonDragSkinSurgery>().canMove = false;
		yield return new WaitForSeconds(0.3f);
		Singleton<toolRegulatorBrainPanel>.Instance.takeback(tweenTarget : Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
		cleanskinHolder.GetComponent<TweenPosition>().enabled = true;
		cleanskinHolder.GetComponent<TweenPosition>().PlayForward();
    }
}
