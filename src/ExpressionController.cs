/*
 * Switches face overlay Images on a character. Each expression method enables one Image and
 * records it as currentExpression, and NormalFace hides only that last recorded Image, so showing
 * two expressions in a row without NormalFace leaves the first one visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExpressionController : Singleton<ExpressionController>

{
    public Image Happy;
    public Image Smile;
    public Image Pain;
    public Image thermometerFace;

    private Image currentExpression;

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void HappyFace()
    {

        Happy.enabled = true;
        currentExpression = Happy;

    }
    public void PainFace()
    {
         Pain.enabled = true;
         currentExpression = Pain;
    }
    public void SmileFace()
    {

        Smile.enabled = true;
        currentExpression = Smile;
    }
    public void NormalFace()
    {
        // Stays null until some expression has been shown, so an early call does nothing.
        if (currentExpression)
        {
            currentExpression.enabled = false;
        }
    }
    public void ThermometerFace()
    {
        thermometerFace.enabled = true;
        currentExpression = thermometerFace;
    }
}
