/*
 * Runs the right clip step. When a collider tagged clipRight enters, the clip is frozen and
 * parented here at collisionPosition. The wound and its mask are then shown and widened while both
 * clips tween outward over 7.5 s. After two seconds the widening stops, and
 * toolRegulatorBrainPanel takes back the tray and browses the next tool.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class rightclipCollisionChinSurgery : MonoBehaviour {

    public GameObject hint;
    public Vector3 collisionPosition;
    public Vector3 rightClipDestination;
    public Vector3 leftClipDestination;
    public GameObject leftClipOverallObject;
    public RectTransform wound;
    public RectTransform woundMask;

    private GameObject rightClip;
    private RectTransform injury;
    private RectTransform injuryMask; 
    // Use this for initialization
    void Start()
    {
        // rightClip starts as this object and is replaced by the colliding clip on contact.
        rightClip = gameObject;
    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "clipRight")
        {
            Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
            rightClip = other.gameObject;
            hint.GetComponent<Image>().enabled = false;
            hint.GetComponent<hintItem>().isDone = true;

            rightClip.GetComponent<Image>().raycastTarget = false;
            // The clip's drag script is looked up through the clip's parents.
            rightClip.GetComponentInParent<clipDragChinSurgery>().canMove = false;
            rightClip.transform.SetParent(transform);
            rightClip.transform.localPosition = collisionPosition;

            StartCoroutine(this.nextTool());
        }

    }

    IEnumerator nextTool()
    {
        yield return new WaitForSeconds(0.2f);
        wound.gameObject.SetActive(true);
        woundMask.gameObject.SetActive(true);
        // openWound fires at once and then every 0.2 s until it is cancelled 2 s later, about ten
        // times in all. Each call widens wound and woundMask by 33 units after a 0.1 s delay, so
        // both grow by roughly 330.
        InvokeRepeating("openWound",0,0.2f);
        iTween.MoveTo(rightClip,iTween.Hash("position",rightClipDestination,"islocal",true,"time",7.5f));
        iTween.MoveTo(leftClipOverallObject, iTween.Hash("position", leftClipDestination, "islocal", true, "time", 7.5f));
        yield return new WaitForSeconds(2f);
        CancelInvoke("openWound");
        Singleton<toolRegulatorBrainPanel>.Instance.takeback(Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
        yield return new WaitForSeconds(0.5f);
        Singleton<toolRegulatorBrainPanel>.Instance.browseTool();
    }

    public void openWound()
    {
        StartCoroutine(OPEN());
    }

    IEnumerator OPEN()
    {
        yield return new WaitForSeconds(0.1f);
        wound.sizeDelta = new Vector2(wound.sizeDelta.x+33,wound.sizeDelta.y);
        woundMask.sizeDelta = new Vector2(woundMask.sizeDelta.x + 33, woundMask.sizeDelta.y);
    }
       
}
