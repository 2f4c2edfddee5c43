/*
 * Runs the oxygen step when a collider tagged "oxygenTool" enters. The mask is locked at
 * collisionPosition under this object while the gas particles and sound play. After 1.3 s the gas
 * stops and the mask is reparented. After 0.7 s more the sound stops and the mask goes back
 * through oxygenMaskDrag.endDrag. Then 0.296 s later the ToolRegulator switches tool.
 */
using UnityEngine;
using System.Collections;

public class oxygenMaskCollide : MonoBehaviour
{
	public ParticleSystem oxygenGas;
	public Vector3 collisionPosition;
	public GameObject originalParent;
	public UnityEngine.UI.Image Hint;

	GameObject oxygenMask;

	void Start()
	{

	}

	void Update()
	{

	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "oxygenTool")
		{
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
			oxygenMask = other.gameObject;

			Hint.enabled = false;
			Hint.gameObject.GetComponent<hintItem>().isDone = true;

			oxygenMask.GetComponent<BoxCollider2D>().enabled = false;
			// Both colliders are turned off so that one contact runs the sequence only once.
			this.GetComponent<BoxCollider2D>().enabled = false;

			oxygenMask.GetComponent<oxygenMaskDrag>().canMove = false;
			oxygenMask.transform.SetParent(this.transform);
			oxygenMask.transform.localPosition = collisionPosition;

			oxygenGas.Play();
			StartCoroutine(moveback());

		}
	}

	IEnumerator moveback()
	{
		Singleton<SoundControlPanel>.Instance.playOxygenMaskSound();
		yield return new WaitForSeconds(1.3f);
		oxygenGas.Stop();
		oxygenMask.transform.SetParent(originalParent.transform);


		yield return new WaitForSeconds(0.7f);
		Singleton<SoundControlPanel>.Instance.stopOxygenMaskSound();
		// canMove has to be true first, or endDrag does nothing.
		oxygenMask.GetComponent<oxygenMaskDrag>().canMove = true;
		oxygenMask.GetComponent<oxygenMaskDrag>().endDrag();

		// 0.296 s is just past endDrag's 0.295 s move.
		yield return new WaitForSeconds(0.296f);
		Singleton<ToolRegulator>.Instance.SwitchTool();
	}

}
