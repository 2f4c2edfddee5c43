/*
 * Locks the marker onto MarkerCollider, plays the collider's animation, hides the collider's child
 * at index 14 and disables the collider. One second later it plays the sparkle and schedules
 * MoveBack for 0.5s after that.
 */
using UnityEngine;

public class Marker_Calreria : MonoBehaviour 
{
	public ParticleSystem sparkle;
	public Vector3 SetPos;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D other)
	{	
		if (other.gameObject.name == "MarkerCollider")
		{
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
			transform.SetParent(other.gameObject.transform);
			transform.localPosition = SetPos;
			tag = "Untagged";

			other.GetComponent<Animation>().enabled = true;
			other.gameObject.GetComponent<Animation>().Play();

			other.transform.GetChild(14).gameObject.SetActive(false);
			other.enabled = false;

			Invoke("back", 1f);
			
		}
	}

	void back()
	{
		GetComponent<Tool_Drag_Calreria>().Invoke("MoveBack",0.5f);
		sparkle.Play();
	}
}
