/*
 * Follows the cutter's two-pass flow without any bone changes. Each hit on MarkerCollider1 locks
 * the marker on, plays the collider's animation and stops the manager's pulse. One second later,
 * the first pass reveals secondCollider and re-enables dragging. The second pass plays the sparkle
 * and sends the tool back.
 */
using UnityEngine;

public class Marker2_Calreria : MonoBehaviour 
{
	public ParticleSystem sparkle;
	public Vector3 SetPos;
	GameObject parentObj;
	int count;
	public GameObject secondCollider;


	// Use this for initialization
	void Start () 
	{
		parentObj = transform.parent.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D other)
	{	
		if (other.gameObject.name == "MarkerCollider1")
		{
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
			transform.SetParent(other.gameObject.transform);
			transform.localPosition = SetPos;
			tag = "Untagged";

			other.GetComponent<Animation>().enabled = true;
			other.gameObject.GetComponent<Animation>().Play();

			other.transform.GetChild(0).gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
			other.enabled = false;

			Invoke("back", 1f);
			KneeSurgeryManager_Calreria.mg.StopAnim();
			count++;
		}
	}

	void back()
	{
		//second cut
		if(count == 2)
		{
			
				GetComponent<Tool_Drag_Calreria>().Invoke("MoveBack",0.5f);
				
				sparkle.Play();
		}
		//first cut
		else
		{
				secondCollider.SetActive(true);
				tag = "move";
				// Reparenting to the object cached in Start frees the marker so it can be dragged
				// to the second collider.
				transform.SetParent(parentObj.transform);
				
				GetComponent<Tool_Drag_Calreria>().OnMouseUp();
		}
		
	}
}
