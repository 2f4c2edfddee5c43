/*
 * When a laserTool-tagged collider enters this trigger while the hint is unfinished, the tool is
 * pinned to this target for about two seconds, then returned to originalParent and released. A
 * static hit counter shared by every instance decides the next step: fading in the cell panel, or
 * swapping the tool tray for the cell joiner.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class laserCollision : MonoBehaviour
{
    public GameObject hint;
    public GameObject originalParent,laserTool,cellPanel;
    public GameObject ParentToBeBoughtInFront;
    public Vector3 collisionPosition;
    static int laserCount=0;

    void Start()
    {
        laserCount= 0;
    }

    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {


        if (other.tag == "laserTool" && !hint.GetComponent<hintItem>().isDone)
        {
            ParentToBeBoughtInFront.transform.SetAsLastSibling();
            Singleton<SoundControlPanel>.Instance.playlaserSound();
            Debug.Log("Robin");
            hint.GetComponent<Image>().enabled = false;
            hint.GetComponent<hintItem>().isDone = true;
            laserTool = other.gameObject;
            laserTool.GetComponent<laserDrag>().canMove = false;
            // Marking the hint done and disabling this collider keep the same target from being
            // lasered twice.
            GetComponent<BoxCollider2D>().enabled = false;
            laserTool.transform.SetParent(this.transform);
            laserTool.transform.localPosition = collisionPosition;

            StartCoroutine(moveBack());
        }
    }


    IEnumerator moveBack()
    {
        laserCount++;
        print("laser count is : "+ laserCount);
        yield return new WaitForSeconds(1.98f);
        Singleton<SoundControlPanel>.Instance.stoplaserSound();
        laserTool.transform.SetParent(originalParent.transform);
        laserTool.GetComponent<laserDrag>().canMove = true;
        laserTool.GetComponent<laserDrag>().endDrag();
        yield return new WaitForSeconds(0.301f);
        // For example, the fifth hit makes laserCount 5, which fades in the cell panel instead of
        // returning the tray and activating the cell joiner.
        if (laserCount>4)
        {
            Singleton<Fade>.Instance.fadePrep();
            Singleton<Fade>.Instance.fadeIn(cellPanel,true);
        }
        else
         {
            Singleton<toolRegulatorPanel>.Instance.takeback(Singleton<toolRegulatorPanel>.Instance.panelTray);
            yield return new WaitForSeconds(0.7f);
            Singleton<toolRegulatorPanel>.Instance.activateTool(Singleton<toolRegulatorPanel>.Instance.cellJoiner);
        }
    }

    
}
