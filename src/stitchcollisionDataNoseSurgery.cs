using UnityEngine;

/// <summary>
/// Per-stitch sprites and trigger colliders, both indexed by the shared stitch count. Each needs at
/// least eight entries.
/// </summary>
public class stitchcollisionDataNoseSurgery : MonoBehaviour 
{

	public Sprite[] stitchSprites;
	public BoxCollider2D[] colliderArray;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
