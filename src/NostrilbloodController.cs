/*
 * Repeats a drip animation on nostrilBlood every 10 s, starting 0.5 s after nostrilDrip. Each
 * cycle grows the drop, slides it to destination, shrinks it and puts it back at startingPostion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NostrilbloodController : Singleton<NostrilbloodController>
{
    public GameObject nostrilBlood;

    public Vector3 destination;

    public Vector3 startingPostion;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void nostrilDrip()
    {
        InvokeRepeating("bloodFlow", 0.5f, 10f);
    }

    public void stopNostrilDrip()
    {
        // This cancels only the later cycles; a blood coroutine that is already running still
        // finishes and resets the position.
        CancelInvoke("bloodFlow");
    }

    void bloodFlow()
    {
        StartCoroutine(blood());
    }
    IEnumerator blood()
    {
        iTween.ScaleTo(nostrilBlood, iTween.Hash(
              "scale", Vector3.one,
              "islocal", true,
              "time", 0.7f));
        // One cycle takes about 0.78 + 2 + 0.5 = 3.28 s, well inside the 10 s repeat, so cycles do
        // not overlap.
        yield return new WaitForSeconds(0.78f);
        iTween.MoveTo(nostrilBlood, iTween.Hash(
              "position", destination,
              "islocal", true,
              "time", 1.9f));
        yield return new WaitForSeconds(2f);
        iTween.ScaleTo(nostrilBlood, iTween.Hash(
              "scale", Vector3.zero,
              "islocal", true,
              "time", 0.4f));
        yield return new WaitForSeconds(0.5f);
        nostrilBlood.transform.localPosition = startingPostion;
    }
}
