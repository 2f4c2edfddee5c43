/*
 * Drives a drag-to-trim tool that follows the pointer while held and stamps circle objects under
 * circleParent to paint the trimmed area while it is over a MaskImage trigger. Each entry into a
 * MaskCollider trigger raises count. Once count reaches collidersCount, dragging stops and
 * FadeInOutE fades the mask sprite, hands off to the hair trimming controller, hides the masking
 * objects and takes back the tool tray. canBegin is set in Start and cleared at the finish, so the
 * finish sequence starts once. canDraw also switches the hair particle and laser sound on entering
 * and leaving a MaskImage.
 */
using UnityEngine;

public class TrimmerTool : MonoBehaviour
{
    BoxCollider2D _boxCollider2D;
    public bool canMove;
    public bool canBegin;

    public GameObject circleGO;
    public GameObject circleParent;
    public bool canDraw;
    public Vector2 currentPos;
    Vector2 previousPos;

    SpriteRenderer srOfTool;

    public int count;

    Fade _fade;
    public GameObject bgForMasking;
    public GameObject bottomGOForMasking;
    public GameObject maskingParentGO;
    public GameObject hairParticle;

    TweenScale _tweenScale;

    public int collidersCount;
    public GameObject maskHairGO;

    SpriteRenderer srOfmaskHairGO;
    // Start is called before the first frame update
    void Start()
    {
        canBegin = true;
        _boxCollider2D = GetComponent<BoxCollider2D>();
        srOfTool = GetComponent<SpriteRenderer>();
        _fade = FindObjectOfType<Fade>();
        _tweenScale = GetComponent<TweenScale>();
        srOfmaskHairGO = maskHairGO.GetComponent<SpriteRenderer>();

        Singleton<SoundControlPanel>.Instance.stoplaserSound();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnMouseDown()
    {
        _boxCollider2D.enabled = true;
        print(canBegin);
        if (canBegin)
        {
            canMove = true;
            // The scale tween stays off while the tool is held, and OnMouseUp turns it back on.
            _tweenScale.enabled = false;
        }
    }

    public void OnMouseDrag()
    {
        // Once count reaches collidersCount, a drag neither moves the tool nor draws.
        if(count< collidersCount)
        {
            if (canMove)
            {
                // Places the tool at the pointer, projected 10 units in front of the main camera.
                gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
            }

            // Draws only if the tool moved since the last stamp, because DrawImage records
            // currentPos.
            if (currentPos.x != transform.position.x || currentPos.y != transform.position.y)
            {
                if (canDraw && canMove)
                {
                    DrawImage();
                }
            }
        }        
    }

    public void OnMouseUp()
    {
        Singleton<SoundControlPanel>.Instance.stoplaserSound();
        _tweenScale.enabled = true;
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0f, 0f, 0f), "time", .25f, "islocal", true));
        // FadeInOutE also runs this after the finish, but the count check in OnMouseDrag still
        // blocks moving.
        canMove = true;
        Debug.Log("onmouseup called");
    }



    /// <summary>
    /// Snaps the tool back, lowers the mask sprite's alpha from 1 by 0.05 every 0.05 s over 20
    /// steps (about 1 s to near 0), waits about 0.36 s, starts the controller's fade, and about 1.6
    /// s later hides the masking objects and runs the post-trim transition.
    /// </summary>
    System.Collections.IEnumerator FadeInOutE()
    {
        OnMouseUp();
        Singleton<SoundControlPanel>.Instance.stoplaserSound();
        float f = 1;
        for (int i = 0; i < 20; i++)
        {
            f -= 0.05f;
            srOfmaskHairGO.color = new Color(1, 1, 1, f);
            yield return new WaitForSeconds(0.05f);
        }

        yield return new WaitForSeconds(0.256f);

        yield return new WaitForSeconds(0.1f);
        Singleton<hairTrimmingController>.Instance.Fadeprep();
        Singleton<hairTrimmingController>.Instance.FadeIn();
        Singleton<SoundControlPanel>.Instance.stoplaserSound();          //stopping sound here

        yield return new WaitForSeconds(1.601f);
        bgForMasking.SetActive(false);
        bottomGOForMasking.SetActive(false);
        maskingParentGO.SetActive(false);

        Singleton<toolRegulatorBrainPanel>.Instance.takeback(Singleton<toolRegulatorBrainPanel>.Instance.panelTray);
        Singleton<hairTrimmingController>.Instance.CustomfunctionforPostTrimTransition();
    }
    /// <summary>
    /// Called from both OnMouseDrag and OnTriggerStay2D. It stamps one circleGO copy 0.7 units
    /// above the tool at z 0, so a tool that has not moved adds nothing.
    /// </summary>
    void DrawImage()
    {
        if (currentPos.x != transform.position.x || currentPos.y != transform.position.y)
        {
            GameObject g = Instantiate(circleGO);
            g.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 0.7f, 0);
            currentPos = transform.position;
            // Setting parent keeps the world position that was just assigned.
            g.transform.parent = circleParent.transform;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        print("trimmer colliding" + other.name);
        if (other.gameObject.tag == "MaskImage")
        {
            // The laser sound starts only when it is not already playing, so overlapping triggers
            // do not restart it.
            if(!Singleton<SoundControlPanel>.Instance._laserSound.isPlaying)
            {
                Singleton<SoundControlPanel>.Instance.playlaserSound();
            }
            canDraw = true;
            hairParticle.SetActive(true);
        }

        if(other.gameObject.tag== "MaskCollider")
        {
            if (!Singleton<SoundControlPanel>.Instance._laserSound.isPlaying)
            {
                Singleton<SoundControlPanel>.Instance.playlaserSound();
            }
            Debug.Log("mask collider");
            // Every entry counts, so entering the same MaskCollider again adds again.
            count = count + 1;

        }

        // Same as count >= collidersCount. With collidersCount at 0, the first trigger of any tag
        // finishes trimming. canBegin goes false here, so later triggers do not finish it again.
        if(count > (collidersCount - 1) && canBegin)
        {
            canMove = false;
            canBegin = false;
            if (hairParticle.activeInHierarchy)
            {
                hairParticle.SetActive(false);
            }
            Debug.Log("Trimmed");
            StartCoroutine(FadeInOutE());
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "MaskImage")
        {
            // Only leaving a MaskImage stops sound and drawing; leaving a MaskCollider changes
            // nothing.
            Singleton<SoundControlPanel>.Instance.stoplaserSound();
            canDraw = false;
            hairParticle.SetActive(false);
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        print("can draw above " + canDraw);
        // This fires for any touching trigger, so stamping goes on between drag events while
        // canDraw holds.
        if (canDraw)
        {
            print("can draw nin");
            DrawImage();
        }
    }
}
