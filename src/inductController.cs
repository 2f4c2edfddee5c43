/*
 * Slides objects in or out by playing their TweenPosition forward or in reverse, turning the tween
 * off 2.5 seconds after a reverse, and shows the Tools entries one at a time in array order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class inductController : Singleton<inductController> {
    public GameObject[] Tools;
    int index = 0;
    GameObject currentObject;
    void Start () 
    {
        index = 0;

    }

    public void Induct(GameObject tobeInducted)
    {
        tobeInducted.GetComponent<TweenPosition>().enabled = true;
        tobeInducted.GetComponent<TweenPosition>().PlayForward();
    }

    public void takeback(GameObject tobereturned)
    {
        tobereturned.GetComponent<TweenPosition>().enabled = true;
        tobereturned.GetComponent<TweenPosition>().PlayReverse();
        StartCoroutine(delayTweenPositionDisable(tobereturned));
    }

    IEnumerator delayTweenPositionDisable(GameObject tobereturned) {
        yield return new WaitForSeconds(2.5f);
        tobereturned.GetComponent<TweenPosition>().enabled = false;
    }

    public void nextToolEnable()
    {
        // On the first call no tool is shown yet, so only the newly chosen tool is activated.
        if (currentObject)
        {
            currentObject.SetActive(false);
        }
        Tools[index].SetActive(true);
        currentObject = Tools[index];

        index++;
    }
}
