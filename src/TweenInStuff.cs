/*
 * After a 0.7-second delay, eases this object to destination in local space using easeTYPE, then
 * one second later enables its TweenPosition component.
 */
using UnityEngine;
using System.Collections;

public class TweenInStuff : MonoBehaviour
{
	public Vector3 destination;
	public iTween.EaseType easeTYPE;
	
	// Use this for initialization
	void Start () {
		StartCoroutine(moveInStuff());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator moveInStuff()
	{
		yield return new WaitForSeconds (0.7f);
		iTween.MoveTo(gameObject, iTween.Hash("position",destination, "islocal", true, "easetype", easeTYPE));
		yield return new WaitForSeconds (1f);
		GetComponent<TweenPosition>().enabled = true;

	}
}
