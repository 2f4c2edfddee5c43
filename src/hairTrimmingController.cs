/*
 * Singleton that shows and hides the hair-trimming objects and fades an image on the renderer
 * canvas. Fadeprep has to run before FadeIn: it activates the image and sets its alpha to zero at
 * once, and FadeIn then brings it to full over 1.6 s. FadeOut fades the image back out over 1.6 s
 * and deactivates it 1.65 s later. The post-trim transition waits 0.1 s, then stops the laser
 * sound, fades out, hides the hair on the original canvas and asks the brain panel to browse
 * tools.
 */
using UnityEngine;
using System.Collections;

public class hairTrimmingController : Singleton<hairTrimmingController>
{
    public GameObject HairMaskingParent;
    public GameObject BottomTool;
    public GameObject MaskingBG;
    public GameObject FadeImageFromRendererCanvas;
    public GameObject hairImageFromOriginalCanvas;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void activateHairTrimStuff()
    {
        HairMaskingParent.SetActive(true);
        BottomTool.SetActive(true);
        MaskingBG.SetActive(true);
    }

    public void deactivateHairTrimStuff()
    {
        HairMaskingParent.SetActive(false);
        BottomTool.SetActive(false);
        MaskingBG.SetActive(false);
    }

    public void Fadeprep()
    {
        FadeImageFromRendererCanvas.SetActive(true);
        // A duration of zero applies the alpha straight away, so the FadeIn that follows starts
        // from fully transparent.
        FadeImageFromRendererCanvas.GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0.0f, 0.0f, false);
    }

    public void FadeIn()
    {
        FadeImageFromRendererCanvas.GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(1.0f, 1.6f, false);

    }

    public void FadeOut()
    {
        FadeImageFromRendererCanvas.GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0.0f, 1.6f, false);
        StartCoroutine(fadeDelay());

    }

    public void disableHairInOriginalCanvas()
    {
        hairImageFromOriginalCanvas.SetActive(false);
    }

    public void CustomfunctionforPostTrimTransition()
    {
        // The steps run in a coroutine so they start after the 0.1 s wait instead of within this
        // call.
        StartCoroutine(transition());
    }


    IEnumerator transition()
    {
        yield return new WaitForSeconds(0.1f);
        Singleton<SoundControlPanel>.Instance.stoplaserSound();
        // These calls go through the singleton instance, while the coroutine itself runs on
        // whichever object started it.
        Singleton<hairTrimmingController>.Instance.FadeOut();
        Singleton<hairTrimmingController>.Instance.disableHairInOriginalCanvas();
        Singleton<toolRegulatorBrainPanel>.Instance.browseTool();
    }

    IEnumerator fadeDelay()
    {
        // 1.65 s is a little longer than the 1.6 s fade, so the object is turned off only after it
        // is fully transparent.
        yield return new WaitForSeconds(1.65f);
        FadeImageFromRendererCanvas.SetActive(false);
    }

}
