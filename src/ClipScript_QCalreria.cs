/*
 * Snaps each of two clips onto its own target collider when it is dragged there, and moves the
 * surgery tool sequence on. The object named Clip1 reacts only to ClipCollider, and Clip2 reacts
 * only to ClipCollider2. Each clip parents itself to the collider at SetPos, drops its tag and
 * draws in front on the MidGround layer. Clip2 also tweens the knee and both clips into a closing
 * pose after a delay.
 */
using UnityEngine;
using System.Collections;

public class ClipScript_QCalreria : MonoBehaviour 
{


	public Vector3 SetPos;
	public ParticleSystem sparkle;
	bool triggered;

	public GameObject openKnee, clip1, clip2;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnTriggerEnter2D(Collider2D other)
	{	
		if (other.gameObject.name == "ClipCollider" && gameObject.name == "Clip1")
		{
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
			// Disabling the target collider means the same slot cannot fire this trigger again.
			other.enabled = false;
			transform.SetParent(other.gameObject.transform);
			transform.localPosition = SetPos;
			tag = "Untagged";
			other.gameObject.transform.GetChild(0).gameObject.SetActive(false);

			KneeSurgeryManager_Calreria.mg.NextTool();


			gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "MidGround";
			gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sortingOrder = 9;

		}

		if (other.gameObject.name == "ClipCollider2" && gameObject.name == "Clip2")
		{
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
			other.enabled = false;
			transform.SetParent(other.gameObject.transform);
			transform.localPosition = SetPos;
			tag = "Untagged";
            // startanim waits 0.7s, so the closing tweens start after the delayed NextTool has
            // already fired at 0.5s.
            StartCoroutine(startanim());
			other.gameObject.transform.GetChild(0).gameObject.SetActive(false);

            gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "MidGround";
            gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sortingOrder = 9;
            KneeSurgeryManager_Calreria.mg.Invoke("NextTool", 0.5f);


		}

	}

	/// <summary>
	/// Scales openKnee to (1,1,1) over 0.5s while clip1 and this clip slide to fixed local
	/// positions, this clip faster at 0.35s.
	/// </summary>
	IEnumerator startanim(){
		yield return new WaitForSeconds (0.7f);

		iTween.ScaleTo(openKnee, iTween.Hash("scale",new Vector3(1,1,1),"time",0.5f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(clip1, iTween.Hash("position",new Vector3(-4.19f,-2.28f,1),"time",0.5f,"islocal",true,"easetype", iTween.EaseType.linear));
		iTween.MoveTo(gameObject, iTween.Hash("position",new Vector3(3.25f,1.96f,1),"time",0.35f,"islocal",true,"easetype", iTween.EaseType.linear));
	}
}
