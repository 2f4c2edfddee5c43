using UnityEngine;

/// <summary>
/// Data on each bandage target. bandageNumber indexes the bandage tool's ListOfBools (0 to 4).
/// collisionPosition and tweenDestination are local positions.
/// </summary>
public class bandageCollisionInformation : MonoBehaviour {

	public Vector3 tweenDestination;
	public Vector3 collisionPosition;
	public int bandageNumber;
	public GameObject hint;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
