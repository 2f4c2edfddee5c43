/*
 * When the cleaning tool's trigger meets an object tagged innerskin, marks the step's hint done,
 * fades the knee cut out over one second and locks the tool onto that object at collisionPosition.
 * It then slides the tool holder away and asks toolRegulatorBrainPanel for the next tool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class cleanskinCollisionSkinSurgery : MonoBehaviour
{

	public GameObject cleanskinHolder;
	public GameObject cleanskinHint;
	public Vector3 collisionPosition;
	public Image kneeCutImage;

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
		if (other.tag == "innerskin") 
		{
			Singleton<SoundControlPanel> .Instance.playToolCollisionSound ();
			cleanskinHint.GetComponent<Image> ().enabled = false;
			cleanskinHint.GetComponent<hintItem> ().isDone = true;
			kneeCutImage.CrossFadeAlpha (0, 1, false);
			GetComponent<BoxCollider2D> ().enabled = false;
			GetComponent<cleanskinDragSkinSurgery> ().canMove = false;
			transform.SetParent (other.transform);


			transform.localPosition = collisionPosition;
			StartCoroutine (enableStitchTool ());
		}

    }

	IEnumerator enableStitchTool ()
	{
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", Vector3.one, "islocal", true));
		yield return new WaitForSeconds (0.5f);
		cleanskinHolder.GetComponent<TweenPosition> ().enabled = true;
		cleanskinHolder.GetComponent<TweenPosition> ().PlayReverse ();
		// The next tool is requested 1.1 s after the holder's TweenPosition starts playing in
		// reverse.
		yield return new WaitForSeconds (1.1f);
		Singleton<toolRegulatorBrainPanel>.Instance.browseTool();
	}
}
