/*
 * Handles the marker tool landing on this object. A collider tagged marker entering the trigger
 * locks the marker here. A timed coroutine then plays the drawing animation, hands the marker back
 * to originalParent and its drag script, and asks toolRegulatorBrainPanel to take back the tray
 * and browse the next tool. Both colliders are disabled on contact, so the sequence starts once
 * per contact.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class markerCollisionChinSurgery : MonoBehaviour {

    public Vector3 collisionPosition;
    public RuntimeAnimatorController MarkingDraw;
    public GameObject originalParent;
    public GameObject markerHint;

    private Animator thisAnim;
    private GameObject marker;

    // Use this for initialization
    void Start()
    {
        thisAnim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "marker")
        {
            Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
            marker = other.gameObject;
            markerHint.GetComponent<Image>().enabled = false;
            markerHint.GetComponent<hintItem>().isDone = true;
            this.marker.GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<BoxCollider2D>().enabled = false;
            this.marker.transform.SetParent(this.transform);
            this.marker.transform.localPosition = this.collisionPosition;
            // With canMove false, the drag script ignores pointer events while the marker is held
            // here.
            this.marker.GetComponent<markerDragChinSurgery>().canMove = false;
            StartCoroutine(this.markerDraw());
        }

    }

    IEnumerator markerDraw()
    {
        yield return new WaitForSeconds(0.2f);
        thisAnim.enabled = true;
        yield return new WaitForSeconds(1f);
        // The animator is switched to MarkingDraw only after it has run for one second.
        this.thisAnim.runtimeAnimatorController = MarkingDraw;
        yield return new WaitForSeconds(1.1f);
        this.thisAnim.enabled = false;
        yield return new WaitForSeconds(0.35f);
        this.marker.transform.SetParent(this.originalParent.transform);
        // canMove must be true before endDrag, because endDrag does nothing otherwise. hasBegun is
        // still set, because any endDrag that came while canMove was false returned early.
        this.marker.GetComponent<markerDragChinSurgery>().canMove = true;
        this.marker.GetComponent<markerDragChinSurgery>().endDrag();
        yield return new WaitForSeconds(0.301f);
        Singleton<toolRegulatorBrainPanel>.Instance.takeback(Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
        yield return new WaitForSeconds(1f);
        Singleton<toolRegulatorBrainPanel>.Instance.browseTool();
    }

}
