/*
 * Drag handling for the tweezer in knee surgery, using a static tweezerBusy flag shared by all
 * instances. When the tweezer is not busy, a drag swaps the resting image for the drag image. When
 * it is busy, the images are left as they are and a second hint set is used. Starting a drag also
 * plays the junk holder's position tween forward. Four methods set the drag image's sprite to
 * plant, spike, nail or normal and resize it to that sprite's native size.
 */
using UnityEngine;
using System.Collections;

public class tweezerDragKneeSurgeryCommon : MonoBehaviour 
	{
	public GameObject junkHolder;
		/// <summary>
		/// Static, so every instance reads the same value, and each instance's Start resets it to
		/// false.
		/// </summary>
		public	static bool tweezerBusy;
		public	Vector3 stationaryPosition;
		UnityEngine.UI.Image thisImage;
		public	UnityEngine.UI.Image dragImage;
		public  Sprite plantSprite;
		public	Sprite spikeSprite;
		public	Sprite nailSprite;
		public	Sprite normalSprite;
		public	bool canMove;
		bool hasBegun;
		// Use this for initialization
		void Start () 
		{
		tweezerBusy = false;
			thisImage = GetComponent < UnityEngine.UI.Image >() ;
			canMove = true;
		}
	
		// Update is called once per frame
		void Update () 
		{
		
		}
	
	
	
		public void beginDrag()
		{
		if (canMove && Singleton<ToolRegulator> .Instance.tweenScaleComplete) {
						junkHolder.GetComponent<TweenPosition> ().enabled = true;
						junkHolder.GetComponent<TweenPosition> ().PlayForward ();
                        Singleton<SoundControlPanel>.Instance.playToolPickupSound();
						// While busy, the visible images are not swapped, so whatever the drag
						// image currently shows stays in view.
						if (!tweezerBusy) {
								thisImage.enabled = false;
								dragImage.enabled = true; 
						}
						thisImage.raycastTarget = false;
						dragImage.raycastTarget = false;
						hasBegun = true;
						GetComponent<BoxCollider2D> ().enabled = true;
			// Set hints2 goes with the busy state and hints otherwise. endDrag chooses the same
			// way, so if tweezerBusy changes mid-drag, the set that is disabled differs from the
			// one enabled.
			if(tweezerBusy)
			{
			GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints2);
			}
			else
			{
				GetComponent<HintController>().EnableHint(GetComponent<HintController>().hints);
			}
				}
		}
	
		public void Drag()
		{
				if(canMove && hasBegun)
				{
						transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
				}
		
		
		}
		
		public void endDrag()
		{
		if (canMove && hasBegun) {		
			GetComponent<BoxCollider2D>().enabled = false;
			hasBegun = false;
					iTween.MoveTo(this.gameObject, iTween.Hash("position", stationaryPosition, "islocal", true, "time", 0.295F));
				if(tweezerBusy)
				{
				GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints2);
				}
				else
				{
					GetComponent<HintController>().DisableHint(GetComponent<HintController>().hints);
				}
					StartCoroutine (reset ());
			}
		}

		IEnumerator reset()
		{
				yield return new WaitForSeconds(0.3F);
				// While busy, the images stay as they are after the tool returns to rest.
				if(!tweezerBusy)
				{
				thisImage.enabled = true;
				dragImage.enabled = false;
				}
				// Raycasts return 0.4 s after release, later than the 0.295 s return tween.
				yield return new WaitForSeconds(0.1F);
					thisImage.raycastTarget = true;
					dragImage.raycastTarget = true;
	}
	public void spikeImage()
	{
		dragImage.sprite = spikeSprite;
		dragImage.SetNativeSize ();
	}
	public void plantImage()
	{
		dragImage.sprite = plantSprite;
		dragImage.SetNativeSize ();
	}
	public void nailImage()
	{
		dragImage.sprite = nailSprite;
		dragImage.SetNativeSize ();
	}
	public void normalImage()
	{
		dragImage.sprite = normalSprite;
		dragImage.SetNativeSize ();
	}
}
