/*
 * Collects white bone pieces. Each collider tagged "whiteBone" that enters is locked, parented to
 * this object, placed at that piece's boneAttachPosition and scaled to 1. After the sixth piece
 * the hint is marked done and this trigger closes. finish then plays the white bone tray's
 * TweenPosition in reverse and, 0.2 s later, plays the steel plate holder's forward.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class bonePieceCollision : MonoBehaviour
{
    public GameObject boneWhiteTray;
    public GameObject steelplateHolder;
    public GameObject whiteBoneHint;
    int collisionCount;

    // Use this for initialization
    void Start ()
    {
        collisionCount = 0;
    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "whiteBone")
        {
            Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
            // The entering collider is switched off so the same piece cannot be counted twice.
            other.enabled = false;
            whiteBoneHint.GetComponent<Image>().enabled = false;
            other.GetComponent<boneWhiteDrag>().canMove = false;
            other.GetComponent<BoxCollider2D>().enabled = false;
            other.transform.SetParent(transform);
            other.transform.localPosition = other.GetComponent<boneWhiteDrag>().boneAttachPosition;
            iTween.ScaleTo(other.gameObject, iTween.Hash("scale", Vector3.one, "islocal", true));

            collisionCount++;
            // collisionCount is never reset, so six pieces in total end the step, and the trigger
            // closes right after.
            if (collisionCount == 6)
            {
                whiteBoneHint.GetComponent<hintItem>().isDone = true;
                GetComponent<BoxCollider2D>().enabled = false;
                StartCoroutine(finish());
            }
           
        }
    }
    IEnumerator finish()
    {
        
        yield return new WaitForSeconds(1f);
        boneWhiteTray.GetComponent<TweenPosition>().enabled = true;
        boneWhiteTray.GetComponent<TweenPosition>().PlayReverse();
        yield return new WaitForSeconds(0.2f);
        steelplateHolder.GetComponent<TweenPosition>().enabled = true;
        steelplateHolder.GetComponent<TweenPosition>().PlayForward();


    }
}
