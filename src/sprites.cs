using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds a single sprite reference set in the Inspector; it has no behaviour of its own.
/// </summary>
public class sprites : MonoBehaviour 
{
	public Sprite sprite;


	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
