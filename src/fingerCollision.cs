/*
 * When the finger tool enters this trigger, it is fixed in place on this object and its hint is
 * finished. 0.301s later, ToolRegulator switches to the next tool.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class fingerCollision : MonoBehaviour {
	
	public Vector3 fingerCollisionPosition;
	public GameObject hint;
	private GameObject finger;
	public Image normalFinger;
	
	// Use this for initialization
	void Start () {		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "finger") 
		{
			finger = other.gameObject;
			Singleton<SoundControlPanel> .Instance.playToolCollisionSound ();
			finger.GetComponent <Image>().enabled = false;
			normalFinger.enabled = true;
			// Locks dragging through the fingerDishDrag found on the finger's parent chain.
			finger.GetComponentInParent<fingerDishDrag> ().canMove = false;
			hint.GetComponent<Image> ().enabled = false;			
			hint.GetComponent<hintItem> ().isDone = true;
			// Parenting first makes fingerCollisionPosition a position relative to this object.
			finger.transform.SetParent (transform);
			finger.transform.localPosition = fingerCollisionPosition;			
			StartCoroutine (nextTool());
		}
	}
	IEnumerator nextTool()
	{
		yield return new WaitForSeconds (0.301f);			
		Singleton<ToolRegulator>.Instance.SwitchTool ();
	}
}
