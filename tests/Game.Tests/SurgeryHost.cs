// What every surgery scene holds (camera, services, Fade, PopupManager, FinalScreenManager) and
// how a player drags and taps, shared by the surgery tests.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public abstract class SurgeryTest : HostTest
{
    protected readonly GameObject Canvas;
    protected readonly PopupManager Popup;

    /// <summary>The scene's shared objects; the level is the one the selection screen started.</summary>
    protected SurgeryTest(int level)
    {
        Engine.SceneNames = Scenes.BuildOrder;
        MyUtils.SetBool(MyConstants.SOUND, true);
        MyUtils.SetBool(MyConstants.MUSIC, true);
        MakeServices();
        BuildCommon();
        selectionManager.gameplayNumber = level;
        Canvas = Make("Canvas");
        Popup = FindPopup();
    }

    /// <summary>Builds the scene's shared objects again, as loading the level again would.</summary>
    protected static void BuildCommon()
    {
        GameObject camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        Add<Camera>(camera);
        Add<Fade>(Make("Fade"), f => f.fadeImage = Img("FadeImage", null, active: false).gameObject);
        Add<PopupManager>(Make("PopupManager"), p =>
        {
            p.PopUp = Img("PopUp", null, active: false);
            p.PopUp.transform.localScale = Vector3.zero;
            p.transparentBG = Img("TransparentBG", null, active: false);
        });
        Add<FinalScreenManager>(Make("FinalScreenManager"));
    }

    protected static PopupManager FindPopup() { return Object.FindObjectOfType<PopupManager>(); }

    /// <summary>An object with an Image at a world position.</summary>
    protected static Image Img(string name, GameObject parent, float x = 0, float y = 0, bool active = true, bool enabled = true)
    {
        GameObject go = Make(name, parent);
        go.transform.position = new Vector3(x, y, 0);
        Image image = Add<Image>(go, i => i.enabled = enabled);
        go.SetActive(active);
        return image;
    }

    /// <summary>An Image with a trigger collider of the given size (a tool or a target), tagged when a tag is given.</summary>
    protected static GameObject Box(string name, GameObject parent, float x, float y, float size = 40, string tag = null, bool colliderOn = true, bool active = true)
    {
        GameObject go = Img(name, parent, x, y).gameObject;
        if (tag != null) go.tag = tag;
        Add<BoxCollider2D>(go, c => { c.size = new Vector2(size, size); c.enabled = colliderOn; });
        go.SetActive(active);
        return go;
    }

    /// <summary>An empty object at a world position.</summary>
    protected static GameObject At(string name, GameObject parent, float x, float y)
    {
        GameObject go = Make(name, parent);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>Steps the clock until the game gets where the player waits for it; fails if it never does.</summary>
    protected static void RunUntil(System.Func<bool> done, float limit = 30)
    {
        for (float t = 0; !done(); t += 0.02f)
        {
            Assert.True(t < limit, "the game waits for something the player cannot do");
            Engine.Step();
        }
    }

    /// <summary>A hint marker: a hidden Image with a hintItem.</summary>
    protected static GameObject Hint(string name, GameObject parent = null)
    {
        GameObject go = Img(name, parent, enabled: false).gameObject;
        Add<hintItem>(go);
        return go;
    }

    /// <summary>A holder that slides in (PlayForward) and back (PlayReverse), stopped at its start.</summary>
    protected static TweenPosition Slide(GameObject go, float duration = 0.3f)
    {
        return Add<TweenPosition>(go, t =>
        {
            t.from = go.transform.localPosition;
            t.to = new Vector3(t.from.x, t.from.y + 100, t.from.z);
            t.duration = duration;
            t.enabled = false;
        });
    }

    static void Call(Component script, string method)
    {
        script.GetType().GetMethod(method).Invoke(script, null);
    }

    /// <summary>A tap on a button or tool wired to a method of the script.</summary>
    protected static void Tap(Component script, string method)
    {
        Call(script, method);
        Engine.Step();
    }

    /// <summary>
    /// The player's drag: begins on the tool, moves the pointer onto the target, calling Drag as
    /// it goes until the stand-in's physics sees the overlap, then releases.
    /// </summary>
    protected static void DragOnto(Component dragScript, GameObject target, float dx = 0, float dy = 0)
    {
        Call(dragScript, "beginDrag");
        Vector3 from = dragScript.transform.position, to = target.transform.position;
        for (int i = 1; i <= 5; i++)
        {
            Input.mousePosition = new Vector3(from.x + (to.x + dx - from.x) * i / 5, from.y + (to.y + dy - from.y) * i / 5, 0);
            Call(dragScript, "Drag");
            Engine.Step();
        }
        if (dragScript.GetType().GetMethod("endDrag") != null) Call(dragScript, "endDrag");
        Engine.Step();
    }

    /// <summary>A sprite tool moved with the mouse: pressed over it, dragged onto the target, released.</summary>
    protected static void MouseDragOnto(GameObject tool, GameObject target)
    {
        Input.mousePosition = tool.transform.position;
        Engine.MouseButton = true;
        Engine.Step();
        Input.mousePosition = target.transform.position;
        Engine.Step();
        Engine.Step();
        Engine.MouseButton = false;
        Engine.Step();
    }

    /// <summary>What the player sees at the end: the final popup, the success ad, the next level unlocked.</summary>
    protected void AssertLevelEnded(int level)
    {
        PopupManager popup = FindPopup();
        Assert.True(popup.PopUp.gameObject.activeInHierarchy);
        Assert.Equal(1f, popup.PopUp.transform.localScale.x, 3);
        Assert.Contains(("interstitial", 4), ConsoliAds.Requests);
        Assert.True(MyUtils.GetBool("gameplay-" + (level + 1)));
        Assert.True(FindPopup().transparentBG.enabled);
    }
}
