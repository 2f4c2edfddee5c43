/*
 * Snaps this object onto the collider named SmallBoneCollider when it enters that trigger, then
 * plays a timed iTween animation of the clips and knee. The trigger handler does the setup once
 * and starts closeCut. closeCut runs three half-second stages and then hands control back to
 * KneeSurgeryManager_Calreria.mg.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CircularBone_Calreria : MonoBehaviour
{
    public Vector3 SetPos;
    public ParticleSystem sparkle;
    public GameObject knee;
    public GameObject blood;
    public GameObject clip1, clip2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "SmallBoneCollider")
        {
            // Disabling the other collider stops a second contact from repeating the attach and
            // restarting the animation.
            other.enabled = false;
            other.transform.GetChild(0).gameObject.SetActive(false);
            
            transform.SetParent(other.gameObject.transform);
            transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "MidGround";
            transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sortingOrder = 14;
            blood.SetActive(false);
            // This runs after SetParent, so SetPos is applied in the new parent's local space.
            transform.localPosition = SetPos;
            tag = "Untagged";

            StartCoroutine(closeCut());
        }
    }
    IEnumerator closeCut()
    {
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(clip2, iTween.Hash("position", new Vector3(2.33f, 0.33f, 1f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(clip1, iTween.Hash("position", new Vector3(-2.61f, -1.11f, 1f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        // Runs at the same time as both clip moves: over 0.5 s the knee's local x scale goes to 0
        // while y and z stay at 1.
        iTween.ScaleTo(knee, iTween.Hash("scale", new Vector3(0f, 1, 1f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(clip1, iTween.Hash("x", 9, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(clip2, iTween.Hash("x", -9, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        // This runs 1.5 s after the trigger, and NextTool is invoked by name 1 s later.
        KneeSurgeryManager_Calreria.mg.trayBack();
        KneeSurgeryManager_Calreria.mg.Invoke("NextTool", 1f);
    }
}
