/*
 * Receives red bone pieces into this tray. Each collider tagged "boneRed" is parented here at a
 * random x and at y 50, then locked, shrunk to 0.6 scale and counted. The sixth piece closes the
 * trigger and plays this tray's TweenPosition in reverse. After 0.5 s the white bone tray's
 * TweenPosition plays forward.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class boneRedCollision : MonoBehaviour
{
    public GameObject boneWhiteTray;
    public GameObject redboneHint;
    private float random;
    private int count;

    // Use this for initialization
    void Start ()
    {
       
    }
	
	// Update is called once per frame
	void Update ()
    {
	}
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "boneRed")
        {
            Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
            other.transform.SetParent(transform);
            redboneHint.GetComponent<Image>().enabled = false;

            // Random.Range with int arguments leaves out the upper bound, so x is a whole number
            // from -30 to 109.
            random = Random.Range(-30, 110);
            other.transform.localPosition = new Vector3(random, 50, 0);

            other.gameObject.GetComponent<boneredDrag>().canMove = false;
            other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            iTween.ScaleTo(other.gameObject, iTween.Hash("scale", Vector3.one * 0.6f, "islocal", true));
            count++;
            // The count is never reset, so six pieces in total finish this step.
            if (count == 6)
            {
                GetComponent<BoxCollider2D>().enabled = false;
                GetComponent<TweenPosition>().enabled = true;
                GetComponent<TweenPosition>().PlayReverse();
                redboneHint.GetComponent<hintItem>().isDone = false;
                StartCoroutine(introduceBoneWhite());
            }
        }
    }

    IEnumerator introduceBoneWhite()
    {
        yield return new WaitForSeconds(0.5f);
        boneWhiteTray.GetComponent<TweenPosition>().enabled = true;
        boneWhiteTray.GetComponent<TweenPosition>().PlayForward();
    }
}
