/*
 * Runs a two-pass cut with one cutter tool. Each time the tool hits a CutterCollider, it locks
 * onto it, plays the collider's animation and applies that cut a second later. The first pass
 * swaps bone2 to its cut sprite, reveals secondCollider and hands the tool back to dragging. The
 * second pass swaps bone1 and sends the tool home.
 */
using UnityEngine;

public class CutterScript_Calreria : MonoBehaviour 
{
	public ParticleSystem sparkle;
	public Vector3 SetPos;
	GameObject parentObj;
	int count;
	public GameObject secondCollider,bone1,bone2,bone2CutPiece,bone1CutPiece,marker1,marker2;
	public Sprite bone2cut,bone1cut;

	// Use this for initialization
	void Start () 
	{
		// Cached so that after the first cut the tool can be returned to its original parent and
		// dragged again.
		parentObj = transform.parent.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D other)
	{	
		if (other.gameObject.name == "CutterCollider")
		{
			
				transform.SetParent(other.gameObject.transform);
				transform.localPosition = SetPos;
				tag = "Untagged";

				other.GetComponent<Animation>().enabled = true;
				other.gameObject.GetComponent<Animation>().Play();

				other.transform.GetChild(0).gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
				other.enabled = false;

				Invoke("back", 1f);
				KneeSurgeryManager_Calreria.mg.StopAnim();
				// back reads count one second later: a value of 1 takes the first-cut branch and 2
				// takes the second.
				count++;

			
		}
	}

	void back()
	{
		//second cut
		if(count == 2)
		{
				Singleton<SoundControlPanel>.Instance.stoplaserSound();
				marker1.SetActive(false);
				bone1.GetComponent<SpriteRenderer>().sprite = bone1cut;
				bone1CutPiece.SetActive(true);
				

				GetComponent<Tool_Drag_Calreria>().Invoke("MoveBack",0.5f);

				bone1.transform.localPosition = new Vector3 (0.04f,1.07f,1);

				
				sparkle.Play();
		}
		//first cut
		else
		{
				Singleton<SoundControlPanel>.Instance.stoplaserSound();
				secondCollider.SetActive(true);
				tag = "move";
				transform.SetParent(parentObj.transform);
				
				GetComponent<Tool_Drag_Calreria>().OnMouseUp();

				marker2.SetActive(false);
				bone2.GetComponent<SpriteRenderer>().sprite = bone2cut;
				bone2CutPiece.SetActive(true);

				
		}

		
	}
}
