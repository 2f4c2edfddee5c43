/*
 * Handles this tool reaching a bone collider named "CircularBoneCollider" or "BoneCollider1". The
 * tool retags itself "Untagged", disables that collider, pauses the manager's animation, parents
 * itself to the collider at setPos and re-sorts clip2. PlierAnim then shakes the bone, plays
 * sparkles, moves the bone out, calls ToolExit, hides the bone and may enable secondcollider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class piler_Calreria : MonoBehaviour
{

    public ParticleSystem sparkles;

    public bool onSecondCollider;


    public Vector3 setPos;
    public GameObject bone;
    public GameObject clip2;
    public GameObject secondcollider;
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
        if (other.gameObject.name == "CircularBoneCollider" || other.gameObject.name == "BoneCollider1")
        {
            Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
            // Tool_Drag_Calreria's handlers act only on the "move" tag, so this retag stops
            // further dragging and lets MoveBack run.
            tag = "Untagged";
            // Turned off so the same bone collider cannot trigger again.
            other.enabled = false;
            KneeSurgeryManager_Calreria.mg.StopAnim();
            this.transform.SetParent(other.transform);
            other.transform.GetChild(0).gameObject.SetActive(false);
            this.gameObject.transform.localPosition = setPos;
            if (this.gameObject.name == "piler1")
            {
                iTween.RotateTo(this.gameObject,
                      iTween.Hash("z", -174,

                      "time", 0f,
                      "islocal", true,
                      "easetype", iTween.EaseType.linear));
                if (this.gameObject.name == "piler1")
                {
                    this.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sortingOrder = 2;
                }
            }
            clip2.GetComponent<SpriteRenderer>().sortingLayerName = "MidGround";
            clip2.GetComponent<SpriteRenderer>().sortingOrder = 11;
             StartCoroutine(PlierAnim());
            
        }
    }
    IEnumerator  PlierAnim()
    {
        yield return new WaitForSeconds(0.5f);
        // The bone swings to 1.5, -1.5, 1.5 and back to 0 degrees. Each 0.2 s tween starts 0.2 s
        // after the one before, so the sparkles come 1.3 s after contact.
        iTween.RotateTo(bone,
                             iTween.Hash("z",1.5,
                             "time", 0.2f,
                             "islocal", true,
                             "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.2f);
        iTween.RotateTo(bone,
                  iTween.Hash("z",-1.5,
                  "time", 0.2f,
                    "islocal", true,
                  "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.2f);
        iTween.RotateTo(bone,
                iTween.Hash("z", 1.5,
                "time", 0.2f,
                  "islocal", true,
                "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.2f);
        iTween.RotateTo(bone,
              iTween.Hash("z", 0,

              "time", 0.2f,
                "islocal", true,
              "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.2f);
        sparkles.Play();

        // The bone first moves to a fixed local point; 0.5 s later only its x moves, to 8.
        iTween.MoveTo(bone,
                    iTween.Hash("position", new Vector3(1.04f, 1.64f, 1f),

                    "time", 0.2f,
                      "islocal", true,
                    "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(bone,
                   iTween.Hash("x",8,

                   "time", 0.2f,
                     "islocal", true,
                   "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.7f);
        // Runs 2.5 s after contact (0.5 + 0.8 + 0.5 + 0.7 s of waits), once the last 0.2 s move
        // has finished.
        KneeSurgeryManager_Calreria.mg.ToolExit();
        bone.SetActive(false);

        // Set in the Inspector; when true, secondcollider is activated after the bone is hidden,
        // ready for another hit.
        if (onSecondCollider)
        {
            secondcollider.SetActive(true);
        }
       
    }
}
