/*
 * Runs one stitch point of a chin-surgery step. When an object tagged "stitchTool" enters its
 * trigger, it snaps the tool onto itself, locks dragging and disables both colliders, then plays a
 * poke-and-return tween and the stitch sound. It also shows its own image, hands the tool back to
 * originalParent and ends the drag. All stitch points share one static counter, and whichever
 * point's coroutine sees four takes back the tool tray and opens tool browsing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class stitchtoolCollisionChinSurgery : MonoBehaviour
{

    public GameObject originalParent;	//图片原本的父级
    public GameObject hint;
    public Vector3 collisionPosition;		//这个object位置
    public Vector3 stitchPokePosition;		//缝合停顿的位置
    private GameObject stitchTool;			//碰撞到的对象
    /// <summary>
    /// Static, so every stitch point shares one count and the fourth stitch on any of them ends
    /// this step. Start resets it, so a level played again starts from zero.
    /// </summary>
    static int stitchCount = 0;			//碰撞次数


    void Start()
    {
        stitchCount = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }
    #region 碰撞检测

    //碰撞检测
    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "stitchTool")
        {
            stitchTool = other.gameObject;  //赋值碰撞对象
            // Hides the hint and marks it done so it stops prompting once this point is stitched.
            hint.GetComponent<Image>().enabled = false;
            hint.GetComponent<hintItem>().isDone = true;
            stitchTool.transform.SetParent(transform);
            stitchTool.transform.localPosition = collisionPosition;
            stitchTool.GetComponent<stitchtoolDragChinSurgery>().canMove = false;

            // This point's collider is never re-enabled here, so each point adds to the counter at
            // most once.
            GetComponent<BoxCollider2D>().enabled = false;
            stitchTool.GetComponent<BoxCollider2D>().enabled = false;

            stitchCount++;
            StartCoroutine(stitch());
        }
    }
    IEnumerator stitch()
    {
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(stitchTool, iTween.Hash("position", stitchPokePosition, "time", 1f, "islocal", true));  //第一次戳下去
        // The return tween starts 0.2 s into the 1 s poke tween, so the poke never reaches its
        // full time.
        yield return new WaitForSeconds(0.2f);   //0.2秒后回到原来位置
        iTween.MoveTo(stitchTool, iTween.Hash("position", collisionPosition, "time", 1f, "islocal", true));
        Singleton<SoundControlPanel>.Instance.playstitchSound();
        this.GetComponent<Image>().enabled = true;

        yield return new WaitForSeconds(0.85f);

        stitchTool.transform.SetParent(originalParent.transform);
        stitchTool.GetComponent<stitchtoolDragChinSurgery>().canMove = true;
        // endDrag is called directly because no real drag ended; the tool's collider stays off
        // afterward.
        stitchTool.GetComponent<stitchtoolDragChinSurgery>().endDrag(); //手动忽悠这个组建的执行
        stitchTool.GetComponent<BoxCollider2D>().enabled = false;

        yield return new WaitForSeconds(0.301f);
        // The check runs after about 1.45 s of waits, so stitches finished meanwhile on other
        // points also count.
        if (stitchCount == 4)
        {
            stitchTool.GetComponent<stitchtoolDragChinSurgery>().canMove = false;
            toolRegulatorBrainPanel.Instance.takeback(toolRegulatorBrainPanel.Instance.panelTray);
            yield return new WaitForSeconds(0.43f);
            toolRegulatorBrainPanel.Instance.browseTool();

        }
    }
    #endregion
}
