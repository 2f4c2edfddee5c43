/*
 * Attaches the left clip to this object when a collider tagged clipLeft enters its trigger. It
 * plays the collision sound, hides the hint and marks it done, sets a static flag on
 * clipDragChinSurgery, and parents the clip here at collisionPosition.
 */
using UnityEngine;
using UnityEngine.UI;

public class leftclipCollisionChinSurgery : MonoBehaviour {

    public GameObject hint;
    public Vector3 collisionPosition;

    private GameObject leftClip;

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

        if (other.tag == "clipLeft")
        {
            Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
            leftClip = other.gameObject;
            hint.GetComponent<Image>().enabled = false;
            hint.GetComponent<hintItem>().isDone = true;
            clipDragChinSurgery.leftClipAttached = true;

            // Turning off raycastTarget keeps the attached clip from taking further pointer input.
            leftClip.GetComponent<Image>().raycastTarget = false;
            leftClip.transform.SetParent(transform);
            leftClip.transform.localPosition = collisionPosition;

        }

    }

}
