/*
 * Lets the scissor pick up a bandage end. This object is tagged bandageLeft or bandageRight. When
 * a collider tagged scissor enters while the static scissorDragChinSurgery.isHoldingBandage is
 * false, the scissor takes that end. Both tags are handled the same way except for which holding
 * flag is set.
 */
using UnityEngine;
using UnityEngine.UI;
public class scissorCollisionChinSurgery : MonoBehaviour
{
    public Vector3 bandagePositionBetweenScissorLegs;
    public Sprite scissorHoldingBandageSprite;
    public GameObject hint;
    public GameObject scissorChild;
    private GameObject scissor;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnTriggerEnter2D(Collider2D other)
    {

        // The static flag is shared by all instances, so once either end is taken, no bandage
        // piece reacts until something sets it back to false.
        if (other.tag == "scissor" && !scissorDragChinSurgery.isHoldingBandage)
        {


            if (tag == "bandageLeft")
            {
                Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
                scissor = other.gameObject;
                hint.GetComponent<Image>().enabled = false;
                hint.GetComponent<hintItem>().isDone = true;

                scissor.GetComponent<HintController>().DisableHint(scissor.GetComponent<scissorDragChinSurgery>().GetComponent<HintController>().hints2);
                scissorDragChinSurgery.isHoldingBandage = true;
                scissor.GetComponent<scissorDragChinSurgery>().holdingLeft = true;
                GetComponent<BoxCollider2D>().enabled = false;
                // The scissor's child shows the holding sprite, and this bandage piece is
                // deactivated so it cannot trigger again.
                scissorChild.GetComponent<Image>().sprite = scissorHoldingBandageSprite;
                gameObject.SetActive(false);


            }

            if (tag == "bandageRight")
            {
                Singleton<SoundControlPanel>.Instance.playToolCollisionSound();
                scissor = other.gameObject;
                hint.GetComponent<Image>().enabled = false;
                hint.GetComponent<hintItem>().isDone = true;
                scissor.GetComponent<HintController>().DisableHint(scissor.GetComponent<scissorDragChinSurgery>().GetComponent<HintController>().hints2);
                scissorDragChinSurgery.isHoldingBandage = true;
                scissor.GetComponent<scissorDragChinSurgery>().holdingRight = true;
                GetComponent<BoxCollider2D>().enabled = false;
                scissorChild.GetComponent<Image>().sprite = scissorHoldingBandageSprite;
                gameObject.SetActive(false);
            }
        }
    }
}
