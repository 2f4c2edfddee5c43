/*
 * Runs the piodine pouring step. When the jar's collider, tagged piodine, enters this trigger, the
 * jar is parented here, tilted and given the tilted sprite. Meanwhile pourImage fills and drains
 * and the paste image grows. The jar then rights itself and returns to originalParent, and its
 * drag script, found on the collider's parent, returns it. The paste fades, and
 * toolRegulatorBrainPanel takes back the tray and browses the next tool.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class piodineCollisionChinSurgery : MonoBehaviour {

    public GameObject originalParent;
    public GameObject piodineHint;
    public Vector3 collisionPosition;
    public Image pourImage;
    public Image piodinepasteImage;
    public Image piodineTiltJarImage;
    public Image piodineOriginalJarImage;
    public float piodineRotation;

    private GameObject piodine;
    private GameObject piodineParent;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "piodine")
        {
            Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
            piodine = other.gameObject;
            piodineHint.GetComponent<Image>().enabled = false;
            piodineHint.GetComponent<hintItem>().isDone = true;
            // The drag script sits on the parent of the colliding object, so that parent is kept
            // for the later canMove and endDrag calls.
            piodineParent = other.transform.parent.gameObject;
            // Moving this object last among its siblings draws it above them in the UI.
            transform.SetAsLastSibling();
            GetComponent<BoxCollider2D>().enabled = false;
            piodine.GetComponent<BoxCollider2D>().enabled = false;
            this.piodineParent.GetComponent<piodineDragChinSurgery>().canMove = false;
            piodine.transform.SetParent(transform);
            piodine.transform.localPosition = collisionPosition;
            StartCoroutine(this.pourPiodine());
        }

    }

    IEnumerator pourPiodine()
    {
        iTween.RotateTo(piodine, iTween.Hash("z", piodineRotation, "islocal", true,"time",1f));
        yield return new WaitForSeconds(0.11f);
        piodine.GetComponent<Image>().sprite = piodineTiltJarImage.sprite;
        piodine.GetComponent<Image>().SetNativeSize();
        yield return new WaitForSeconds(0.21f);
        iTween.ScaleTo(piodinepasteImage.gameObject,iTween.Hash("scale",Vector3.one,"islocal",true,"time",6f));
        // Eleven steps of 0.1, one every 0.065 s, take fillAmount to its cap of 1 in about 0.7 s.
        // The drain loop then takes it back down to 0 the same way.
        for (int i = 0; i < 11; i++)
        {
            pourImage.fillAmount += 0.1f;
            yield return new WaitForSeconds(0.065f);
        }

        for(int i = 0; i<11; i++)
        {
            pourImage.fillOrigin = 0;
            pourImage.fillAmount -= 0.1f;
            yield return new WaitForSeconds(0.065f);
        }

        iTween.RotateTo(piodine, iTween.Hash("z", 0, "islocal", true, "time", 1f));
        yield return new WaitForSeconds(0.051f);
        piodine.GetComponent<Image>().sprite = piodineOriginalJarImage.sprite;
        piodine.GetComponent<Image>().SetNativeSize();
        piodine.transform.SetParent(originalParent.transform);

        yield return new WaitForSeconds(1.01f);
        // canMove goes true so that endDrag runs, then back to false 1.1 s later, so this script
        // no longer lets the jar be picked up.
        this.piodineParent.GetComponent<piodineDragChinSurgery>().canMove = true;
        this.piodineParent.GetComponent<piodineDragChinSurgery>().endDrag();
        piodinepasteImage.CrossFadeAlpha(0f,1f,false);
        yield return new WaitForSeconds(1.1f);
        this.piodineParent.GetComponent<piodineDragChinSurgery>().canMove = false;
        Singleton<toolRegulatorBrainPanel>.Instance.takeback(Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
        yield return new WaitForSeconds(0.43f);
        Singleton<toolRegulatorBrainPanel>.Instance.browseTool();
    }

}
