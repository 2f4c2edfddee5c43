/*
 * Fades a blood Image into the cotton's cottonBlood Image by 0.1 alpha each time an object tagged
 * "cotton" enters this trigger, and plays the tissue sound unless it is already playing. Once the
 * blood alpha is below 0.1, the next entry disables both colliders and the hint image and starts
 * nextTool. nextTool marks the hint done, snaps the colors to fully wiped, sends the cotton home
 * and locks it, returns the tools to the tray and, one second later, asks for the next tool.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class cottonCollisionSkinSurgery : MonoBehaviour {
	
	public GameObject cottonBlood, cottonbloodhint;
	Color cottonColor, bloodColor;
	GameObject cotton;
	
	void Start () {
	}
	
	void Update () {

	}
	
	void OnTriggerEnter2D( Collider2D other ) {
		if ( other.tag == "cotton" ) {
			cotton = other.gameObject;
            if (!Singleton<SoundControlPanel>.Instance._tissueSound.isPlaying)
            {
				Singleton<SoundControlPanel>.Instance.playTissueSound();
			}
			cottonColor = cottonBlood.GetComponent<Image>().color;
			bloodColor = GetComponent<Image>().color;
			if( bloodColor.a < 0.1f ) {
				other.GetComponent<BoxCollider2D>().enabled = false;
				GetComponent<BoxCollider2D>().enabled = false;
				cottonbloodhint.GetComponent<Image>().enabled = false;
				StartCoroutine( nextTool() );
			} else {
				cleanBlood();
			}
		}
	}

    void cleanBlood()
    {        
        // cottonColor and bloodColor are the copies read in OnTriggerEnter2D; Color is a struct,
        // so the change shows only once each copy is assigned back to its Image.
        cottonColor.a += 0.1f;
        bloodColor.a -= 0.1f;
        cottonBlood.GetComponent<Image>().color = cottonColor;
        GetComponent<Image>().color = bloodColor;
    }

    IEnumerator nextTool () {
		yield return new WaitForSeconds(0.1f);
		cottonbloodhint.GetComponent<hintItem>().isDone = true;
		cottonColor.a = 1.0f;
		bloodColor.a = 0.0f;
		cottonBlood.GetComponent<Image>().color = cottonColor;
		GetComponent<Image>().color = bloodColor;
		yield return new WaitForSeconds(0.2f);
		cotton.GetComponent<cottonDragSkinSurgery>().endDrag();
		yield return new WaitForSeconds(0.301f);
		cotton.GetComponent<cottonDragSkinSurgery>().canMove = false;
		yield return new WaitForSeconds(0.3f);
		Singleton<toolRegulatorBrainPanel>.Instance.takeback(tweenTarget : Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
		yield return new WaitForSeconds(1.0f);
		Singleton<toolRegulatorBrainPanel>.Instance.browseTool();
    }
}
