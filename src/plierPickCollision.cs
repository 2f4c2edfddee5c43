/*
 * Lets the plier grab this piece on the first "plier" entry while hasCollided is false. It marks
 * the hint done, sets the shared flag, parents itself to the plier at collisionPosition, and plays
 * steelHolder's TweenPosition forward.
 */
using UnityEngine;
using UnityEngine.UI;

public class plierPickCollision : MonoBehaviour 
{
	GameObject plier;

	public GameObject steelHolder;
	public GameObject steelShrapnelHint;

	public Vector3 collisionPosition;

	// Use this for initialization
	void Start () 
	{
		
	}

	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "plier" && plierDrag.hasCollided == false) 
		{
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound ();

			plier = other.gameObject;

			steelShrapnelHint.GetComponent<Image>().enabled = false;
			steelShrapnelHint.GetComponent<hintItem>().isDone = true;

			// Disabling this collider and setting the flag stop later entries from repeating the
			// grab.
			GetComponent<BoxCollider2D> ().enabled = false;
			plierDrag.hasCollided = true;

			transform.SetParent (other.transform);
			transform.localPosition = collisionPosition;

			steelHolder.GetComponent<TweenPosition>().enabled = true;
			steelHolder.GetComponent<TweenPosition> ().PlayForward ();
		}
	}
}
