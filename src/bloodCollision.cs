/*
 * Wipes away blood with a cotton tool. Each time an object tagged "cotton" enters the trigger, the
 * blood Image's alpha drops by 0.1 and the cotton's stain overlay gains 0.1. Once blood alpha is
 * below 0.1, both colliders are turned off. nextTool then marks the hint done, ends the cotton's
 * drag, locks it, and has toolRegulatorBrainPanel take back the tray and browse the next tool.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class bloodCollision : MonoBehaviour
{
    public GameObject cottonBlood;
    public GameObject cottonbloodhint;
    private Color cottonColor;
    private Color bloodColor;
    private GameObject cotton;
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
        if(other.tag == "cotton")
        {
            cotton = other.gameObject;
            // Checking isPlaying keeps repeated touches from restarting the tissue sound while it
            // is still playing.
            if (!Singleton<SoundControlPanel>.Instance._tissueSound.isPlaying)
            {
                Singleton<SoundControlPanel>.Instance.playTissueSound();
            }
            
            cottonColor = cottonBlood.GetComponent<Image>().color;
            bloodColor = GetComponent<Image>().color;

            // Example: if the blood starts at alpha 1, ten wipes bring it to about 0, and the
            // eleventh entry, not the tenth, takes this branch.
            if (bloodColor.a < 0.1f)
            {
                other.GetComponent<BoxCollider2D>().enabled = false;
                GetComponent<BoxCollider2D>().enabled = false;
                cottonbloodhint.GetComponent<Image>().enabled = false;
                StartCoroutine(nextTool());
            }
            else
            {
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
    IEnumerator nextTool()
    {
        yield return new WaitForSeconds(0.1f);
        cottonbloodhint.GetComponent<hintItem>().isDone = true;
        cottonColor.a++;
        bloodColor.a = 0;
        cottonBlood.GetComponent<Image>().color = cottonColor;
        this.GetComponent<Image>().color = bloodColor;
        yield return new WaitForSeconds(0.2f);
        cotton.GetComponent<cottonDrag>().endDrag();
        yield return new WaitForSeconds(0.301f);
        cotton.GetComponent<cottonDrag>().canMove = false;
        yield return new WaitForSeconds(0.3f);
        // The tray is taken back 0.9 s into the coroutine and the next tool is browsed 1 s after
        // that.
        Singleton<toolRegulatorBrainPanel>.Instance.takeback(Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
        yield return new WaitForSeconds(1f);
        Singleton<toolRegulatorBrainPanel>.Instance.browseTool();
     
    }
}
