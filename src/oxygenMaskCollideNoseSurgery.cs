/*
 * Attaches an object tagged "oxygenTool" to this nose target and runs the oxygen effect. On entry
 * it disables scrolling if needed, marks the hint done, disables both colliders, freezes the mask,
 * parents it here at collisionPosition and plays oxygenGas. moveback plays the mask sound, then
 * after 2 s stops the gas and reparents the mask. After 2 s more it re-enables canMove so endDrag
 * can send the mask home. It then restores scrolling and switches tool through ToolRegulator.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class oxygenMaskCollideNoseSurgery : MonoBehaviour {
	/// <summary>
	/// scrollManager's disableScroll and enableScroll are called only when this is set, so scenes
	/// without that singleton skip both calls.
	/// </summary>
	public bool isScrollingSingletonPresentInScene;
	public Vector3 collisionPosition;
	public Image Hint;
	public GameObject originalParent;
	public ParticleSystem oxygenGas;
	GameObject oxygenMask;
	
	void Start () {
	}
	
	void Update () {
	}
	
	void OnTriggerEnter2D( Collider2D other ) {
		if (other.tag == "oxygenTool") {
			if (isScrollingSingletonPresentInScene) {
				Singleton<scrollManager>.Instance.disableScroll ();
			}
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
			oxygenMask = other.gameObject;
			Hint.enabled = false;
			Hint.gameObject.GetComponent<hintItem>().isDone = true;
			oxygenMask.GetComponent<BoxCollider2D>().enabled = false;
			GetComponent<BoxCollider2D>().enabled = false;
			oxygenMask.GetComponent<oxygenMaskDragNoseSurgery>().canMove = false;
			oxygenMask.transform.SetParent(transform);
			oxygenMask.transform.localPosition = collisionPosition;
			oxygenGas.Play();
			StartCoroutine( moveback() );
		}
	}
	
	IEnumerator moveback() {
		Singleton<SoundControlPanel>.Instance.playOxygenMaskSound ();
		yield return new WaitForSeconds(2.0f);
		oxygenGas.Stop();
		oxygenMask.transform.SetParent(originalParent.transform);
		yield return new WaitForSeconds(2.0f);
		oxygenMask.GetComponent<oxygenMaskDragNoseSurgery>().canMove = true;
		oxygenMask.GetComponent<oxygenMaskDragNoseSurgery>().endDrag();
		yield return new WaitForSeconds(0.296f);
		if (isScrollingSingletonPresentInScene) {
			Singleton<scrollManager>.Instance.enableScroll();
		}
		Singleton<ToolRegulator>.Instance.SwitchTool();
	}
}
