/*
 * Receives a bandage carried by the scissor tool. When a scissor with a bandage in its left or
 * right hold enters this trigger, the bandage image appears here, the scissor sprite is reset and
 * its second hint set is shown. bandageCount is static, shared by every put target and reset in
 * Start. The second put sends the scissor and the bandage holder back and asks
 * toolRegulatorBrainPanel for the next tool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class scissorPutCollisionNoseSurgery : MonoBehaviour
{

	public GameObject bandageHolder;
	public GameObject scissorChild;
	public Sprite scissorOriginalSprite;
	private GameObject scissor;
	private static int bandageCount;

	void Start()
	{
		bandageCount = 0;
	}

	// Update is called once per frame
	void Update()
	{
		
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// Each block clears the static isHoldingBandage before the next test, so one trigger entry
		// counts at most one bandage.
		if (other.tag=="scissor" && other.GetComponent<scissorDragNoseSurgery>().holdingLeft == true && scissorDragNoseSurgery.isHoldingBandage==true)
		{
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
			scissor = other.gameObject;
			scissor.GetComponent<scissorDragNoseSurgery>().holdingLeft = false;
			scissorDragNoseSurgery.isHoldingBandage = false;
			scissorChild.GetComponent<Image>().sprite = scissorOriginalSprite;
			GetComponent<Image>().enabled = true;
			// With its collider off, each put target counts only once, so reaching 2 takes two
			// different targets.
			GetComponent<BoxCollider2D>().enabled = false;
			scissor.GetComponent<scissorDragNoseSurgery>().GetComponent<HintController>().EnableHint(scissor.GetComponent<scissorDragNoseSurgery>().GetComponent<HintController>().hints2);
			bandageCount++;
			print(bandageCount);
		}

		if (other.tag=="scissor" && other.GetComponent<scissorDragNoseSurgery>().holdingRight==true && scissorDragNoseSurgery.isHoldingBandage==true)
		{
			Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
			scissor = other.gameObject;
			scissorDragNoseSurgery.isHoldingBandage = false;
			other.GetComponent<scissorDragNoseSurgery>().holdingRight = false;
			scissorChild.GetComponent<Image>().sprite = scissorOriginalSprite;
			GetComponent<Image>().enabled = true;
			GetComponent<BoxCollider2D>().enabled = false;
			scissor.GetComponent<scissorDragNoseSurgery>().GetComponent<HintController>().EnableHint(scissor.GetComponent<scissorDragNoseSurgery>().GetComponent<HintController>().hints2);
			bandageCount++;
			print(bandageCount);
		}

		if(bandageCount==2)
		{
			scissor.GetComponent<BoxCollider2D>().enabled = false;
			scissor.GetComponent<scissorDragNoseSurgery>().endDrag();
			StartCoroutine(sendBack());
		}
	}

	IEnumerator sendBack()
	{
		yield return new WaitForSeconds(0.3f);
		bandageHolder.GetComponent<TweenPosition>().enabled=true;
		bandageHolder.GetComponent<TweenPosition>().PlayReverse();
		// The tray is taken back at once while the holder tween runs, and the next tool is browsed
		// one second later.
		Singleton<toolRegulatorBrainPanel>.Instance.takeback(Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
		yield return new WaitForSeconds(1f);
		Singleton<toolRegulatorBrainPanel>.Instance.browseTool();
		
	}
}
