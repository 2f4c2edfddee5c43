/*
 * Lets the player drag a sprite tool while it is tagged "move". A press hides the tray icon, shows
 * the child sprite raised to the front, turns on the hints and rotates the tool. A release rotates
 * it back, tweens it home to retPos and re-enables it 0.5 s later. The manager's animation is
 * paused for the drag and restarted afterwards. MoveBack handles a tool that has been retagged
 * "Untagged", as piler_Calreria does on a hit: it returns the tool to its first parent and asks
 * the manager for ToolExit.
 */
using UnityEngine;


public class Tool_Drag_Calreria : MonoBehaviour
{
    /// <summary>
    /// begin is true from a press until its release. endDrag is true from the release until
    /// EnddragOff runs, and blocks new presses and drags while the tool tweens back.
    /// </summary>
    bool begin;
    bool endDrag;

    /// <summary>
    /// The parent captured in Start; MoveBack reattaches the tool to it after a collision has
    /// reparented the tool.
    /// </summary>
    GameObject OldParent;

    GameObject MovingTool;

    public GameObject [] hints;

    SpriteRenderer ToolIcon;

    public Vector3 retPos;

   public float rotate_value;

    public float rotate_back_value;

    float rot;

    /// <summary>
    /// The child sprite's sorting order at Start, restored after a drag lifts it to 100.
    /// </summary>
    int order;

   
   

    // Use this for initialization
    void Start()
    {
        OldParent = this.gameObject.transform.parent.gameObject;
        MovingTool = transform.GetChild(0).gameObject;
        ToolIcon = GetComponent<SpriteRenderer>();
        order = transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sortingOrder;
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnMouseDrag()
    {
        if (tag == "move")
        {
            if (begin && !endDrag)
            {
                // Only x and y follow the pointer; z is kept from the tool's current position.
                this.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x,
                    Camera.main.ScreenToWorldPoint(Input.mousePosition).y, this.transform.position.z);
            }
        }
       
    }
    public void OnMouseDown()
    {
        if (tag == "move")
        {
            if (!endDrag)
            {

                if (this.gameObject.name == "1")
                {
                    Singleton<SoundControlPanel>.Instance.playlaserSound();

                }
                
                Singleton<SoundControlPanel>.Instance.playToolPickupSound();
                begin = true;
                KneeSurgeryManager_Calreria.mg.StopAnim();
                // Lifts the dragged sprite above other sprites. For "piler1", its inner sprite is
                // set to 98 so it sits just below.
                transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sortingOrder = 100;
                if (this.gameObject.name == "piler1")
                {
                    transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sortingOrder = 98;
                }
                for (int i = 0; i < hints.Length; i++)
                {
                    hints[i].SetActive(true);
                }
                
                ToolIcon.enabled = false;
                MovingTool.SetActive(true);
              

                iTween.RotateTo(this.gameObject,
                    iTween.Hash("z",rotate_value,
                    "islocal",true,
                    "time", 0.2f,
                    "easetype", iTween.EaseType.linear));

               

            }
        }
    }
    public void OnMouseUp()
    {
        if (tag == "move")
        {
            if (begin)
            {
                if (!endDrag)
                {

                    if (this.gameObject.name == "1")
                    {
                        Singleton<SoundControlPanel>.Instance.stoplaserSound();

                    }

                    // With the collider off during the return, no new press or trigger can reach
                    // the tool until EnddragOff turns the collider back on.
                    this.gameObject.GetComponent<Collider2D>().enabled = false;
                    transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sortingOrder = order;
                    endDrag = true;
                    begin = false;
                    iTween.RotateTo(this.gameObject,
                      iTween.Hash("z", rotate_back_value,
                     "islocal", true,
                     "time", 0.1f,
                     "easetype", iTween.EaseType.linear));
                 

                    for (int i = 0; i < hints.Length; i++)
                    {
                        hints[i].SetActive(false);
                    }
                    iTween.MoveTo(this.gameObject,
                      iTween.Hash("position", retPos,

                      "time", 0.3f,
                      "islocal", true,
                      "easetype", iTween.EaseType.linear));

                   // The 0.5 s delay outlasts the 0.3 s move and the 0.1 s rotation before the
                   // icon is shown again.
                   Invoke("EnddragOff",0.5f);
                   

                }
        }
        }
    }
    void EnddragOff()
    {
        endDrag = false;
        ToolIcon.enabled = true;
        MovingTool.SetActive(false);
        this.gameObject.GetComponent<Collider2D>().enabled = true;
        KneeSurgeryManager_Calreria.mg.startAnim();
    }
    public void MoveBack()
    {
        // Acts only when the tag is "Untagged"; a tool still tagged "move" is left as it is.
        if (tag == "Untagged")
        {
            for (int i = 0; i < hints.Length; i++)
            {
                hints[i].SetActive(false);
            }
            transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sortingOrder = order;
            begin = false;
            // Reverses the reparenting done on the hit, so that retPos, a local position, is
            // measured in the original parent again.
            this.gameObject.transform.SetParent(OldParent.transform);
            this.gameObject.GetComponent<Collider2D>().enabled = false;
            iTween.RotateTo(this.gameObject,
                     iTween.Hash("z", rotate_back_value,
                     "islocal", true,
                     "time", 0.3f,
                     "easetype", iTween.EaseType.linear));

            ToolIcon.enabled = true;
            MovingTool.SetActive(false);

            iTween.MoveTo(this.gameObject,
                    iTween.Hash("position", retPos,
                    "time", 0.5f,
                    "islocal", true,
                    "easetype", iTween.EaseType.linear));

            // ToolExit runs on the manager 1 s later, after the 0.5 s move back has finished.
            KneeSurgeryManager_Calreria.mg.Invoke("ToolExit", 1);

        }
    }
   
 }
