using UnityEngine;

/// <summary>
/// This holds inspector data only and has no behaviour of its own.
/// </summary>
public class positionRotationInformationScript : MonoBehaviour 
{
	public GameObject hint;

	public Vector3 rotation;
	public Vector3 position;

	public bool isScale;

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}
}
