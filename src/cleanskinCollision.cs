/*
 * Applies the skin patch when it enters a collider tagged "patient". It hides the brain and
 * head-cut images and the hint, locks itself, becomes a child of the patient at collisionPosition,
 * and moves stitchesParent to the end of the sibling list so it draws over the patch.
 * enableStapler then scales the patch to 1, makes the stapler clickable, slides the holder out,
 * takes back the tray and, 0.45 s later, browses the next tool.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class cleanskinCollision : MonoBehaviour
{
    public GameObject stitchesParent;
    public GameObject cleanskinHolder;
    public GameObject cleanskinHint;

    public Vector3 collisionPosition;


    public Image stapler;
    public Image brainImage;
    public Image headCutImage;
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
        if (other.tag == "patient")
        {

            Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
            brainImage.enabled = false;
            cleanskinHint.GetComponent<Image>().enabled = false;
            cleanskinHint.GetComponent<hintItem>().isDone = true;
            headCutImage.enabled = false;
            // With its own collider off, this step runs only once.
            GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<cleanskinDrag>().canMove = false;
            transform.SetParent(other.transform);
            transform.localPosition = collisionPosition;
            stitchesParent.transform.SetAsLastSibling();
            StartCoroutine(enableStapler());

        }
    }

    IEnumerator enableStapler()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one, "islocal", true));
        yield return new WaitForSeconds(0.5f);
        stapler.raycastTarget = true;
        cleanskinHolder.GetComponent<TweenPosition>().enabled = true;
        cleanskinHolder.GetComponent<TweenPosition>().PlayReverse();

        Singleton<toolRegulatorBrainPanel>.Instance.takeback(Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
        yield return new WaitForSeconds(0.45f);
        Singleton<toolRegulatorBrainPanel>.Instance.browseTool();


    }




}
