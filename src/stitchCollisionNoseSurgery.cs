/*
 * Runs a stitching step over a chain of stitch points, one instance per point, which share a
 * static count of stitches made. Each contact with the stitch tool locks the tool on this point,
 * animates a poke, and sets the stitch image to the sprite for the current count. It then enables
 * the next point's collider and releases the tool. After the eighth stitch it returns the tool and
 * asks the brain-panel tool regulator to take back its tray and browse to another tool.
 */
using UnityEngine;
using System.Collections;

public class stitchCollisionNoseSurgery : MonoBehaviour 
	{
	/// <summary>
	/// Static, so all points share it; it indexes both stitchSprites and colliderArray with values
	/// 0 to 7, so both arrays need at least eight entries.
	/// </summary>
	static int collisionCount;
	public Vector3 collisionPosition;
	public Vector3 stitchPokePosition;
	public GameObject stitchParent;
	public GameObject hint;
	public GameObject originalParent;
	public UnityEngine.UI.Image scalpelCutImage;
	GameObject stitchTool;
		// Use this for initialization
		void Start () 
			{
				// Each instance's Start resets the shared count and enables point 0's collider, so
				// the first stitch always begins there.
				collisionCount = 0;
				stitchParent.GetComponent<stitchcollisionDataNoseSurgery> ().colliderArray [collisionCount].enabled = true;
			
			}
	
		// Update is called once per frame
		void Update () 
			{
	
			}

	void OnTriggerEnter2D(Collider2D other)
		{

				if (other.tag == "stitch") {
						stitchTool = other.gameObject;

						stitchTool.GetComponent<stitchtoolDragNoseSurgery>().canMove = false;
						stitchTool.GetComponent<BoxCollider2D>().enabled = false;
						stitchTool.transform.SetParent(transform);
						stitchTool.transform.localPosition = collisionPosition;

			hint.GetComponent<UnityEngine.UI.Image> ().enabled = false;
			hint.GetComponent<hintItem>().isDone = true;
						GetComponent<BoxCollider2D>().enabled = false;
						// Only the first stitch hides the scalpel cut and shows the stitch image;
						// later stitches only change its sprite.
						if(collisionCount==0)
							{
						scalpelCutImage.enabled = false;
						stitchParent.GetComponent<UnityEngine.UI.Image>().enabled = true;
							}
						StartCoroutine(stitch());
				}


		}

	IEnumerator  stitch()
		{

		iTween.MoveTo(stitchTool,iTween.Hash("position",stitchPokePosition,"time",0.5F,"islocal",true));
		yield return new WaitForSeconds(0.55F);
		iTween.MoveTo(stitchTool,iTween.Hash("position",collisionPosition,"time",0.5F,"islocal",true));
		Singleton<SoundControlPanel>.Instance.playstitchSound();
		stitchParent.GetComponent<UnityEngine.UI.Image>().sprite = stitchParent.GetComponent<stitchcollisionDataNoseSurgery>().stitchSprites[collisionCount];

		yield return new WaitForSeconds(0.67F);
				// The count rises after the sprite swap, so the first stitch shows sprite 0 and
				// then enables collider 1.
				collisionCount++;
		yield return new WaitForSeconds(0.01F);
		// Example: the eighth stitch shows sprite 7 and raises the count to 8, which ends the step
		// instead of enabling a ninth collider.
		if (collisionCount > 7)
		{
			StartCoroutine(nextTool());
		}
		else
		{
				stitchParent.GetComponent<stitchcollisionDataNoseSurgery>().colliderArray[collisionCount].enabled = true; //activate next one
				// The next point's hint is reached through that point's own component, so each
				// point needs its hint field set.
				stitchParent.GetComponent<stitchcollisionDataNoseSurgery>().colliderArray[collisionCount].GetComponent<stitchCollisionNoseSurgery>().hint.GetComponent<hintItem>().isDone = false;
				stitchTool.transform.SetParent(originalParent.transform);
				stitchTool.GetComponent<stitchtoolDragNoseSurgery>().canMove = true;
				stitchTool.GetComponent<stitchtoolDragNoseSurgery>().endDrag();
		}
		}
	/// <summary>
	/// The 0.301 s wait outlasts the 0.295 s return tween that endDrag starts, so the tool is back
	/// at rest before the tray is taken back.
	/// </summary>
	IEnumerator nextTool()
		{
		yield return new WaitForSeconds(0.1F);
		stitchTool.transform.SetParent(originalParent.transform);
			stitchTool.GetComponent<stitchtoolDragNoseSurgery>().canMove = true;
			stitchTool.GetComponent<stitchtoolDragNoseSurgery>().endDrag();
		yield return new WaitForSeconds(0.301F);
				Singleton<toolRegulatorBrainPanel>.Instance.takeback(Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
				yield return new WaitForSeconds(0.3F);
				Singleton<toolRegulatorBrainPanel>.Instance.browseTool();
		}
	}
