/*
 * Runs the scalpel cut. A collider tagged scalpel entering this trigger locks the scalpel here.
 * After one second, scalpelDrag calls start moving it down and filling this wound image. Once the
 * scalpel passes y -310, it goes back to originalParent, its drag script returns it, and
 * toolRegulatorBrainPanel takes back the tray and browses the next tool.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class scalpelWoundCollisionChinSurgery : MonoBehaviour {

    public bool ptrEnable; 
    public GameObject scalpelHint,originalParent;
    public Vector3 collisionPosition;

    private GameObject scalpel;
    private Image wound;
    private int slitCount;

    // Use this for initialization
    void Start()
    {
        wound = GetComponent<Image>(); 
        slitCount = 0;
    }

    // Update is called once per frame
    void Update()
    {
	
    }


    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "scalpel")
        {
            Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
            scalpel = other.gameObject;
            scalpelHint.GetComponent<Image>().enabled = false;
            scalpelHint.GetComponent<hintItem>().isDone = true;
            GetComponent<BoxCollider2D>().enabled = false;
            scalpel.GetComponent<BoxCollider2D>().enabled = false;
            scalpel.GetComponent<scalpelDragChinSurgery>().canMove = false;
            scalpel.transform.SetParent(transform);
            scalpel.transform.localPosition = collisionPosition;
            StartCoroutine(enablePointerDown());
        }

    }

    IEnumerator enablePointerDown()
    {
        yield return new WaitForSeconds(1f);
        this.ptrEnable = true;
        // Turning raycasts back on for dragImage lets it receive pointer input again.
        this.scalpel.GetComponent<scalpelDragChinSurgery>().dragImage.raycastTarget = true;
    }

    public void scalpelDrag()
    {

        if (this.ptrEnable)
        {
            // Each call lowers the scalpel 11 units and adds 0.035 fill. Starting from y 0, it
            // takes 29 calls to pass -310, reaching -319, and by then the fill has hit its cap of
            // 1.
            scalpel.transform.localPosition = new Vector3(scalpel.transform.localPosition.x, scalpel.transform.localPosition.y-11f, scalpel.transform.localPosition.z);
            wound.fillAmount += 0.035f;
            if (scalpel.transform.localPosition.y < -310f)
            {
                scalpel.GetComponent<scalpelDragChinSurgery>().dragImage.raycastTarget = false;
                // With ptrEnable off, further calls do nothing.
                ptrEnable = false;
                StartCoroutine(nextTool());
            }
        }

    }

    IEnumerator nextTool()
    {
        yield return new WaitForSeconds(0.5f);
        this.scalpel.transform.SetParent(this.originalParent.transform);
        this.scalpel.GetComponent<scalpelDragChinSurgery>().canMove = true;
        this.scalpel.GetComponent<scalpelDragChinSurgery>().endDrag();
        yield return new WaitForSeconds(0.301f);
        Singleton<toolRegulatorBrainPanel>.Instance.takeback(Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
        yield return new WaitForSeconds(1f);
        Singleton<toolRegulatorBrainPanel>.Instance.browseTool();
    }


}
