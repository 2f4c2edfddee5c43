/*
 * Places the knife on KnifeCollider when it is dragged there, plays the collider's animation and
 * hides its second child. After 0.5s it hides markerImg and plays the sparkle, then
 * Tool_Drag_Calreria's MoveBack sends the tool back another 0.5s later.
 */
using UnityEngine;

public class Knife_Calreria : MonoBehaviour {

	public ParticleSystem sparkle;
	public Vector3 SetPos;
	
	public GameObject markerImg;
	

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D other)
	{	
		if (other.gameObject.name == "KnifeCollider")
		{
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
			transform.SetParent(other.gameObject.transform);
			transform.localPosition = SetPos;
			tag = "Untagged";

			other.GetComponent<Animation>().enabled = true;
			other.gameObject.GetComponent<Animation>().Play();

			other.transform.GetChild(1).gameObject.SetActive(false);
			other.enabled = false;

			Invoke("back", 0.5f);
			
		}
	}

	void back()
	{
		GetComponent<Tool_Drag_Calreria>().Invoke("MoveBack",0.5f);
		markerImg.SetActive(false);
		sparkle.Play();
	}
}
