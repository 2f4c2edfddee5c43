/*
 * Runs the oxygen mask step. When a collider tagged oxygenTool enters the trigger, the mask is
 * frozen, parented here at collisionPosition and scaled to 1.4. oxygenGas then plays with its
 * sound for two seconds, after which the mask goes back to originalParent and its drag script
 * returns it. Finally ToolRegulator switches tool. Both colliders are disabled on contact, so the
 * sequence starts once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class oxygenMaskCollideChin : MonoBehaviour {

    public ParticleSystem oxygenGas;
    public Vector3 collisionPosition;
    public GameObject originalParent;
    public Image Hint;

    private GameObject oxygenMask;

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

        if (other.tag == "oxygenTool")
        {
            Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
            oxygenMask = other.gameObject;
            Hint.enabled = false;
            Hint.gameObject.GetComponent<hintItem>().isDone = true;
            oxygenMask.GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<BoxCollider2D>().enabled = false;
            this.oxygenMask.GetComponent<oxygenMaskDragChin>().canMove = false;
            this.oxygenMask.transform.SetParent(this.transform);
            this.oxygenMask.transform.localPosition = collisionPosition;
            StartCoroutine(moveback());
        }

    }

    IEnumerator moveback()
    {
        iTween.ScaleTo(oxygenMask, iTween.Hash("scale", Vector3.one * 1.4f, "islocal", true));
        yield return new WaitForSeconds(0.5f);
        oxygenGas.Play();
        Singleton<SoundControlPanel>.Instance.playOxygenMaskSound();
        yield return new WaitForSeconds(2f);
        oxygenGas.Stop();
        oxygenMask.transform.SetParent(originalParent.transform);
        yield return new WaitForSeconds(0.1f);
        // canMove is reset before endDrag because endDrag does nothing while it is false. The
        // 0.296 s wait then outlasts the 0.295 s return tween.
        this.oxygenMask.GetComponent<oxygenMaskDragChin>().canMove = true;
        this.oxygenMask.GetComponent<oxygenMaskDragChin>().endDrag();
        yield return new WaitForSeconds(0.296f);
        Singleton<ToolRegulator>.Instance.SwitchTool();
    }


}
