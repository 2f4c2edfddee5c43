/*
 * Runs the marking step when a collider tagged "marker" enters. The marker is locked at
 * collisionPosition under this object, and markerDraw then runs a timed sequence. The Animator is
 * enabled, switched to the MarkingDraw controller and later disabled. The marker is then returned
 * through markerDrag.endDrag, the brain panel takes back its tray and tool browsing starts again.
 * Added up, the waits come to 0.5 + 1 + 2.35 + 0.35 + 0.301 + 1 = 5.501 s.
 */
using UnityEngine;
using System.Collections;

public class markerCollision : MonoBehaviour {
    public Vector3 collisionPosition;
    public RuntimeAnimatorController MarkingDraw;
    public GameObject originalParent;
    public GameObject markerHint;

    GameObject marker;
    Animator thisAnim;

	void Start () {
        thisAnim = GetComponent<Animator>();
    }

	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "marker")
        {
            Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
            marker = other.gameObject;
			markerHint.GetComponent<UnityEngine.UI.Image>().enabled = false;
			markerHint.GetComponent<hintItem>().isDone = true;

			// Both colliders are turned off so the sequence can only start once per contact.
			marker.GetComponent<BoxCollider2D>().enabled = false;
			GetComponent<BoxCollider2D>().enabled = false;

            marker.transform.SetParent(this.transform);
            marker.transform.localPosition = collisionPosition;

            marker.GetComponent<markerDrag>().canMove = false;
			StartCoroutine(markerDraw());
        }
    }

    IEnumerator markerDraw()
    {
        yield return new WaitForSeconds(0.5f);
        // The Animator first runs its current controller for 1 s, and only then is MarkingDraw
        // swapped in.
        thisAnim.enabled = true;

		yield return new WaitForSeconds(1f);
        thisAnim.runtimeAnimatorController = MarkingDraw;

		yield return new WaitForSeconds(2.35f);
        thisAnim.enabled = false;

		yield return new WaitForSeconds(0.35f);
        // canMove is restored before endDrag, because endDrag ignores the call while it is false.
        marker.transform.SetParent(originalParent.transform);
        marker.GetComponent<markerDrag>().canMove = true;
        marker.GetComponent<markerDrag>().endDrag();

		yield return new WaitForSeconds(0.301f);
		// 0.301 s is just past endDrag's 0.3 s tweens.
		Singleton<toolRegulatorBrainPanel>.Instance.takeback(Singleton<toolRegulatorBrainPanel>.Instance.panelTray);

        yield return new WaitForSeconds(1f);
        Singleton<toolRegulatorBrainPanel>.Instance.browseTool();

    }
}
