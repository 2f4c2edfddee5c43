/*
 * Holds a public isDone flag; Start and Update are empty.
 */
using UnityEngine;

public class hintItem : MonoBehaviour {

    public bool isDone;

	void Start () {
	
	}
	
	void Update () {
	
	}
}
