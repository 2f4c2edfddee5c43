/*
 * Runs the drilling step when the drill's trigger meets a collider tagged "screwFit". The drill is
 * locked over that screw, which spins while the drill pulses in scale, and control is then handed
 * back to drillDrag. A hit counter decides how each pass ends: on the seventh hit the drill goes
 * home and the cleanskinHolder slides with its position tween. The static drillDrag.hasDrilled
 * flag is set here so that, between screws, drillDrag.endDrag only undoes the rotation and leaves
 * the drill in place.
 */
using UnityEngine;
using System.Collections;

public class drillCollision : MonoBehaviour {
    public GameObject originalParent;
    public GameObject cleanskinHolder;
    public Vector3 screwPosition;

    GameObject screw;

    /// <summary>
    /// Only Start sets this back to zero, so across screws it keeps growing and the finishing
    /// branch runs on the seventh hit.
    /// </summary>
    int drillCount;

    // Use this for initialization
    void Start () {
        drillCount = 0;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "screwFit")
        {
            drillCount++;
            // Static flag that drillDrag.endDrag and drillDrag.reset read; while it is true,
            // endDrag leaves the drill where it is.
            drillDrag.hasDrilled = true;
            GetComponent<drillDrag>().canMove = false;
            screw = other.gameObject;

			GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
			screw.GetComponent<screwCollision>().drillingHint.GetComponent<UnityEngine.UI.Image>().enabled = false;
			screw.GetComponent<screwCollision>().drillingHint.GetComponent<hintItem>().isDone = true;

            // Turning off the screw's collider stops the same screw from being counted a second
            // time.
            screw.GetComponent<BoxCollider2D>().enabled = false;

            // Parenting to the screw first makes screwPosition an offset in the screw's local
            // space; reparenting afterwards keeps the resulting world position.
            transform.SetParent(screw.transform);
            transform.localPosition = screwPosition;
            transform.SetParent(originalParent.transform);

            StartCoroutine(drillMachine());
        }
    }

    IEnumerator drillMachine()
    {

        // The drill waits 0.7 s before the screw spins, and the spin lasts 0.4 s.
        yield return new WaitForSeconds(0.7f);
        screw.GetComponent<TweenRotation>().enabled = true;
        Singleton<SoundControlPanel>.Instance.playDrillSound();

        GetComponent<TweenScale>().enabled = true;

        yield return new WaitForSeconds(0.4f);
        screw.GetComponent<TweenRotation>().enabled = false;
        Singleton<SoundControlPanel>.Instance.stopDrillSound();

        GetComponent<TweenScale>().enabled = false;
        // Disabling the TweenScale stops it partway through its pulse, so the scale is set back to
        // one by hand.
        transform.localScale = Vector3.one;

        // Both branches set canMove before calling endDrag, because endDrag ignores the call while
        // canMove is false.
        if(drillCount == 7)
        {
            transform.SetParent(originalParent.transform);
            // Clearing hasDrilled before endDrag makes it tween the drill back to
            // stationaryPosition instead of only rotating it.
            drillDrag.hasDrilled = false;
            GetComponent<drillDrag>().canMove = true;
            GetComponent<drillDrag>().endDrag();

            // 0.301 s lets endDrag's 0.3 s tweens finish before the holder starts moving.
            yield return new WaitForSeconds(0.301f);
            cleanskinHolder.GetComponent<TweenPosition>().enabled = true;
            cleanskinHolder.GetComponent<TweenPosition>().PlayForward();

            yield return new WaitForSeconds(0.301f);
            cleanskinHolder.GetComponent<TweenPosition>().enabled = false;
        }
        else
        {
            GetComponent<drillDrag>().canMove = true;
            GetComponent<drillDrag>().endDrag();
        }

    }
}
