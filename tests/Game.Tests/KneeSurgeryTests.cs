// The knee surgery as a player plays it: the pre-op on ToolRegulator's tray (UI tools dragged with
// beginDrag/Drag/endDrag), then the sprite half that the injection's fade shows
// (KneeSurgeryManager_Calreria, tools moved by mouse down/drag/up), to the final popup.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Level 0 is built in code: a UI tray of five tools, then a sprite scene of ten tools under a root
/// that starts inactive. The tests drive both halves through their drag methods.
/// </summary>
public class KneeSurgeryTests : SurgeryTest
{
    const int Level = 0;
    readonly GameObject tray, root;
    readonly Component mask, stethoscope, tweezer, cotton, syringe;
    readonly GameObject face, chest, dish, blood, ampule, knee;
    readonly GameObject[] pieces, targets, tools;
    readonly GameObject bone1, patti;
    readonly ToolRegulator regulator;

    public KneeSurgeryTests() : base(Level)
    {
        tray = Make("Tray", Canvas);
        Slide(tray);
        // The regulator gets only the tray here. Its trayTools are filled at the end of the UI
        // half, once the tools exist.
        regulator = Add<ToolRegulator>(Make("ToolRegulator"), r => r.Tray = tray);
        Add<scrollManager>(Make("ScrollManager"), s => s.scrolling = Add<ScrollRect>(Make("ScrollView", Canvas)));
        Add<EyeBlink>(Make("EyeBlink"), e => { e.eyeHalfClose = Img("EyeHalf", Canvas, enabled: false); e.eyeFullClose = Img("EyeFull", Canvas, enabled: false); });
        root = Make("KneeSurgerySPRITEGameobject", active: false);

        // UI half: five tray tools, their targets and hints.
        face = Target("Face", -300, 600, out GameObject faceHint);
        mask = Tool<oxygenMaskDragNoseSurgery>("OxygenMask", "oxygenTool", faceHint);
        Add<oxygenMaskCollideKneeSurgery>(face, c => { c.oxygenGas = Add<ParticleSystem>(Make("Gas", face)); c.originalParent = tray; c.Hint = Hinted(faceHint); });

        chest = Target("Chest", 300, 600, out GameObject chestHint);
        stethoscope = Tool<stethoscopeDrag>("Stethoscope", "stethoscopeTool", chestHint);
        GameObject ecg = Make("ECGMachine", Canvas);
        Slide(ecg);
        Add<stethoscopeCollisionKneeSurgery>(chest, c =>
        {
            c.greenbeat = Slide(Make("GreenBeat", ecg));
            c.bluebeat = Slide(Make("BlueBeat", ecg));
            c.ECGMachine = ecg; c.originalParent = tray; c.Hint = Hinted(chestHint);
        });

        // The junk dish is 80 wide, while the other targets use the default of 40.
        dish = Target("JunkDish", 0, 250, out GameObject dishHint, 80);
        Slide(dish);
        Add<junkCollisionScriptKnee>(dish, j => { j.nail = Make("Nail", active: false); j.plant = Make("Plant", active: false); j.spike = Make("Spike", active: false); j.hint = dishHint; });
        pieces = new GameObject[9];
        var pieceHints = new GameObject[9];
        // The pieces are placed at x = -200 + 50i, from -200 to 200. i % 3 picks the script:
        // pieces 0, 3 and 6 are nails, pieces 1, 4 and 7 are plants, and pieces 2, 5 and 8 are
        // spikes.
        for (int i = 0; i < 9; i++)
        {
            pieces[i] = Target("Junk" + i, -200 + 50 * i, 500, out pieceHints[i]);
            GameObject hint = pieceHints[i];
            if (i % 3 == 0) Add<nailCollisionKneeSurgery>(pieces[i], p => { p.hint = hint; p.junkHolder = dish; });
            else if (i % 3 == 1) Add<plantCollisionKneeSurgery>(pieces[i], p => { p.hint = hint; p.junkHolder = dish; });
            else Add<spikeCollisionKneeSurgery>(pieces[i], p => { p.hint = hint; p.junkHolder = dish; });
        }
        // The tweezer's first hint list holds all nine piece hints and its second list holds the
        // dish hint. Its junkHolder is set through a cast because Tool returns a Component.
        tweezer = Tool<tweezerDragKneeSurgeryCommon>("Tweezer", "tweezer", pieceHints);
        ((tweezerDragKneeSurgeryCommon)tweezer).junkHolder = dish;
        tweezer.GetComponent<HintController>().hints2 = new[] { dishHint };

        blood = Target("Blood", -300, 800, out GameObject bloodHint);
        cotton = Tool<cottonDragNoseSurgery>("Cotton", "cotton", bloodHint);
        ampule = Target("Ampule", 300, 250, out GameObject ampuleHint);
        Slide(ampule);
        // The cotton's blood image is created as a child of the cotton tool. The ampule is handed
        // over so that blood collision has a reference to it.
        Add<cottonCollisionKneeSurgery>(blood, c => { c.cottonBlood = Img("CottonBlood", cotton.gameObject).gameObject; c.cottonbloodhint = bloodHint; c.injectionAmpule = ampule; });

        knee = Target("Knee", 0, 800, out GameObject kneeHint);
        syringe = Tool<injectionDrag>("Syringe", "injectionTool", ampuleHint);
        syringe.GetComponent<HintController>().hints2 = new[] { kneeHint };
        Add<injectionCollision>(ampule, c => { c.originalParent = tray; c.injectionFillImages = Imgs("Fill"); c.Hint = Hinted(ampuleHint); });
        // The knee's collision gets the sprite root as its panel. The main test expects that root
        // to be active after the inject tap.
        Add<injectionPrickCollisionKneeSurgery>(knee, c => { c.originalParent = tray; c.NoseSurgeryPanel = root; c.injectionEmptyingImages = Imgs("Empty"); c.Hint = Hinted(kneeHint); });
        // The regulator's tools are in play order: mask, stethoscope, tweezer, cotton, syringe.
        // The tweezer is at index 2.
        regulator.trayTools = new[] { mask, stethoscope, tweezer, cotton, syringe }.Select(t => t.gameObject).ToArray();

        // Sprite half, inactive under its root until the injection's fade shows it.
        root.transform.position = new Vector3(0, -1000, 0);
        GameObject toolParent = Spr("ToolParent", root, 7, 0);
        bone1 = Spr("Bone1", root, 40, 40);
        patti = Spr("PattiImage", root, 130, 50);
        string[] names = { "MarkerCollider", "KnifeCollider", "ClipCollider", "ClipCollider2", "MarkerCollider1", "MarkerCollider1",
            "CutterCollider", "CutterCollider", "CircularBoneCollider", "BoneCollider1", "SmallBoneCollider", "PattiCollider" };
        // Targets sit at x = 20 + 10i, from 20 to 130. MarkerCollider gets 15 children and every
        // other target gets 2. Targets 5, 7 and 9 start inactive, and they are the second
        // colliders given to the second marker, the cutter and the pliers.
        targets = names.Select((n, i) => SpriteTarget(n, 20 + 10 * i, n == "MarkerCollider" ? 15 : 2, i != 5 && i != 7 && i != 9)).ToArray();
        // Each tool gets a "Moving" child, and that child gets an "Inner" child. The drag script
        // starts with an empty hint list.
        tools = new[] { "Marker", "Knife", "Clip1", "Clip2", "Marker2", "1", "piler", "piler1", "CircularBone", "Patti" }.Select(n =>
        {
            GameObject t = Spr(n, toolParent, 0, 0, collider: true, active: false);
            Spr("Moving", t, 0, 0, active: false);
            Spr("Inner", t.transform.GetChild(0).gameObject, 0, 0);
            Add<Tool_Drag_Calreria>(t, d => d.hints = new GameObject[0]);
            return t;
        }).ToArray();
        Add<KneeSurgeryManager_Calreria>(Make("KneeSurgeryManager", root), m => { m.tools = tools; m.toolParent = toolParent; });
        GameObject openKnee = Spr("OpenKnee", root, 0, 40), bone2 = Spr("Bone2", root, 50, 40);
        GameObject piece1 = Spr("Bone1CutPiece", root, 40, 50, active: false), piece2 = Spr("Bone2CutPiece", root, 50, 50, active: false);
        ParticleSystem sparkle = Add<ParticleSystem>(Make("Sparkle", root));
        Add<Marker_Calreria>(tools[0], m => m.sparkle = sparkle);
        Add<Knife_Calreria>(tools[1], k => { k.sparkle = sparkle; k.markerImg = Spr("MarkerImg", root, 0, 30); });
        // Skip(2).Take(2) selects tools[2] and tools[3]. Both clip scripts are given tools[2] as
        // clip1.
        foreach (GameObject clip in tools.Skip(2).Take(2))
            Add<ClipScript_QCalreria>(clip, c => { c.sparkle = sparkle; c.openKnee = openKnee; c.clip1 = tools[2]; });
        Add<Marker2_Calreria>(tools[4], m => { m.sparkle = sparkle; m.secondCollider = targets[5]; });
        Add<CutterScript_Calreria>(tools[5], c =>
        {
            c.sparkle = sparkle; c.secondCollider = targets[7]; c.bone1 = bone1; c.bone2 = bone2; c.bone1CutPiece = piece1; c.bone2CutPiece = piece2;
            c.marker1 = Spr("Marker1", root, 40, 30); c.marker2 = Spr("Marker2", root, 50, 30); c.bone1cut = new Sprite(); c.bone2cut = new Sprite();
        });
        for (int i = 0; i < 2; i++)
        {
            bool first = i == 0;
            // The pliers differ only in their settings. tools[6] takes piece2 with
            // onSecondCollider true, and tools[7] takes piece1 with it false. Both share target 9
            // as the second collider.
            Add<piler_Calreria>(tools[6 + i], p => { p.sparkles = sparkle; p.bone = first ? piece2 : piece1; p.clip2 = tools[3]; p.secondcollider = targets[9]; p.onSecondCollider = first; });
        }
        Add<CircularBone_Calreria>(tools[8], c => { c.sparkle = sparkle; c.knee = openKnee; c.blood = Spr("KneeBlood", root, 0, 45); c.clip1 = tools[2]; c.clip2 = tools[3]; });
        GameObject bg = Spr("BG", root, 0, 0);
        Add<tweenBGAtStart>(bg, b => { b.BG = bg; b.destination = new Vector3(0, 5, 0); });
        Add<Patti_Calreria>(tools[9], p => { p.patti = patti; p.pattiTray = Spr("PattiTray", toolParent, 0, 0); p.parentBG = bg; p.KneeSurgerySPRITEGameobject = root; });
    }

    /// <summary>A target found by its name, with the children the tools hide (each holding a sprite).</summary>
    GameObject SpriteTarget(string name, float x, int children, bool active)
    {
        // Each target gets an Animation component. Every child is a "Part" object holding an
        // "Inner" sprite.
        GameObject go = Spr(name, root, x, 50, collider: true, active: active);
        Add<Animation>(go);
        for (int i = 0; i < children; i++) Spr("Inner", Spr("Part" + i, go, 0, 0), 0, 0);
        return go;
    }

    /// <summary>A tray tool: an inactive Image with its drag script, a drag image, a collider off and the hints it shows.</summary>
    Component Tool<T>(string name, string tag, params GameObject[] hints) where T : Component
    {
        // The tool is built inactive, with its collider off, at the tray's origin.
        GameObject go = Box(name, tray, 0, 0, tag: tag, colliderOn: false, active: false);
        Add<HintController>(go, h => h.hints = hints);
        Image drag = Img(name + "Drag", go, enabled: false);
        T script = Add<T>(go);
        // The drag image is written to dragImage and secondImage only when T declares them,
        // because ?. skips a missing field.
        foreach (string field in new[] { "dragImage", "secondImage" })
            typeof(T).GetField(field)?.SetValue(script, drag);
        // This has no ?., so T must declare a public stationaryPosition field. It receives the
        // tool's local position at this point.
        typeof(T).GetField("stationaryPosition").SetValue(script, go.transform.localPosition);
        return script;
    }

    /// <summary>A target on the canvas with its hint.</summary>
    GameObject Target(string name, float x, float y, out GameObject hint, float size = 40)
    {
        // The hint is made on the canvas, not under its target.
        hint = Hint(name + "Hint", Canvas);
        return Box(name, Canvas, x, y, size);
    }

    static Image Hinted(GameObject hint) { return hint.GetComponent<Image>(); }

    /// <summary>
    /// This builds three disabled canvas images named name0, name1 and name2, used as the syringe's
    /// fill and emptying frames.
    /// </summary>
    Image[] Imgs(string name) { return Enumerable.Range(0, 3).Select(i => Img(name + i, Canvas, enabled: false)).ToArray(); }

    /// <summary>A sprite at a local position, with a small trigger collider when asked.</summary>
    static GameObject Spr(string name, GameObject parent, float x, float y, bool collider = false, bool active = true)
    {
        GameObject go = Make(name, parent);
        go.transform.localPosition = new Vector3(x, y, 0);
        Add<SpriteRenderer>(go);
        if (collider) Add<BoxCollider2D>(go, c => c.size = new Vector2(2, 2));
        // The object is activated or deactivated only after its components have been added.
        go.SetActive(active);
        return go;
    }

    /// <summary>The player's drag through several targets in turn without letting go, as a tweezer carries a piece to the dish.</summary>
    static void DragThrough(Component drag, params GameObject[] targets)
    {
        // For each target, the pointer moves in five equal steps from where the tool stood when
        // that leg began. For example, from (0, 0) to (100, 50) it visits (20, 10), (40, 20) and
        // so on up to (100, 50). The drag ends only after the last target.
        Call(drag, "beginDrag");
        foreach (GameObject target in targets)
        {
            Vector3 from = drag.transform.position;
            for (int i = 1; i <= 5; i++)
            {
                Vector3 to = target.transform.position;
                Move(drag, new Vector3(from.x + (to.x - from.x) * i / 5, from.y + (to.y - from.y) * i / 5, 0));
            }
        }
        Call(drag, "endDrag");
        Engine.Step();
    }

    /// <summary>Wipes: the tool goes on and off the target again and again in one drag.</summary>
    static void Rub(Component drag, GameObject target, int times)
    {
        Call(drag, "beginDrag");
        // The "off" point is 200 units straight above the target.
        Vector3 on = target.transform.position, off = new Vector3(on.x, on.y + 200, 0);
        for (int i = 0; i < times; i++) { Move(drag, on); Move(drag, off); }
        Call(drag, "endDrag");
        Engine.Step();
    }

    static void Move(Component drag, Vector3 pointer)
    {
        // The pointer is set before Drag is called, and one engine step follows each move.
        Input.mousePosition = pointer;
        Call(drag, "Drag");
        Engine.Step();
    }

    /// <summary>
    /// This needs a public method with no parameters and that exact name. Otherwise GetMethod
    /// returns null and the call throws.
    /// </summary>
    static void Call(Component script, string method) { script.GetType().GetMethod(method).Invoke(script, null); }

    [Fact]
    public void KneeSurgeryPlaysFromTheOxygenMaskToTheFinalPopup()
    {
        Engine.Run(2.2f);
        DragOnto(mask, face);
        Engine.Run(7f);
        DragOnto(stethoscope, chest);
        Engine.Run(8f);
        foreach (GameObject piece in pieces)
        {
            DragThrough(tweezer, piece, dish);
            Engine.Run(1f);
        }
        Assert.All(pieces, p => Assert.False(p.GetComponent<Image>().enabled));
        Engine.Run(2.5f);
        Rub(cotton, blood, 11);
        Engine.Run(3f);
        Assert.Equal(0f, blood.GetComponent<Image>().color.a);
        DragOnto(syringe, ampule);
        Engine.Run(0.6f);
        Tap(ampule.GetComponent<injectionCollision>(), "siphon");
        Engine.Run(4f);
        DragOnto(syringe, knee);
        Engine.Run(0.6f);
        Tap(knee.GetComponent<injectionPrickCollisionKneeSurgery>(), "inject");
        Engine.Run(4f);
        // The injection has faded in the sprite half.
        Assert.True(root.activeSelf);

        // Marker, knife, both clips, the second marker and the cutter twice each, both pliers, the bone, the bandage.
        int[] tool = { 0, 1, 2, 3, 4, 4, 5, 5, 6, 7, 8, 9 };
        float[] wait = { 4.3f, 3.8f, 1, 1, 1.7f, 4.3f, 1.7f, 4.3f, 4.3f, 4.3f, 3.6f, 8.5f };
        for (int i = 0; i < tool.Length; i++)
        {
            MouseDragOnto(tools[tool[i]], targets[i]);
            Engine.Run(wait[i]);
        }
        // The cutter has given bone1 its cut sprite, and the bandage image is fully opaque.
        Assert.Same(tools[5].GetComponent<CutterScript_Calreria>().bone1cut, bone1.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(1f, patti.GetComponent<SpriteRenderer>().color.a);
        Assert.False(root.activeSelf);
        AssertLevelEnded(Level);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheTweezerCarriesOnePieceAtATimeAndTheTrayMovesOnAfterTheNinthDrop()
    {
        // The regulator starts from globalLockNo 2. Later in this test it is expected to have the
        // tweezer, index 2 of its tools, as current.
        regulator.globalLockNo = 2;
        Engine.Run(2.2f);
        // A single drag takes only the first piece: piece 0 is hidden and piece 1 stays shown.
        DragThrough(tweezer, pieces[0], pieces[1]);
        Assert.False(pieces[0].GetComponent<Image>().enabled);
        Assert.True(pieces[1].GetComponent<Image>().enabled);
        Engine.Run(1f);
        DragThrough(tweezer, dish);
        Assert.Equal("tweezer", tweezer.tag);
        Engine.Run(1f);
        // With the earlier drop, pieces 0 to 7 make eight drops. The regulator stays on the
        // tweezer until the ninth drop moves it on to the cotton.
        for (int i = 1; i < 8; i++)
        {
            DragThrough(tweezer, pieces[i], dish);
            Engine.Run(1f);
        }
        Engine.Run(2.5f);
        Assert.Same(tweezer.gameObject, regulator.currentObject);
        DragThrough(tweezer, pieces[8], dish);
        Engine.Run(3.2f);
        Assert.Same(cotton.gameObject, regulator.currentObject);
        Assert.True(regulator.tweenScaleComplete);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ASpriteToolDroppedOnAnotherTargetGoesHomeAndStaysUsable()
    {
        // Activating the root directly starts the sprite half without playing the UI half.
        root.SetActive(true);
        Engine.Run(1.2f);
        // Dropped on the knife's target, the marker goes home to its local origin and its tag is
        // "move". The wrong target's collider stays on.
        MouseDragOnto(tools[0], targets[1]);
        Engine.Run(0.6f);
        Assert.Equal("move", tools[0].tag);
        Assert.True(targets[1].GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(Vector3.zero, tools[0].transform.localPosition);
        MouseDragOnto(tools[0], targets[0]);
        // Child 14 exists only because MarkerCollider was given 15 children. It is hidden as soon
        // as the marker is dropped on its own target.
        Assert.False(targets[0].transform.GetChild(14).gameObject.activeSelf);
        Engine.Run(4.3f);
        MouseDragOnto(tools[1], targets[1]);
        Engine.Run(3.8f);
        // Clip1 is dropped first on the second clip's collider, which leaves that collider on.
        // Clip1 is then dropped on its own target, after which the second clip has the "move" tag.
        MouseDragOnto(tools[2], targets[3]);
        Engine.Run(0.6f);
        Assert.True(targets[3].GetComponent<BoxCollider2D>().enabled);
        MouseDragOnto(tools[2], targets[2]);
        Engine.Run(1f);
        Assert.Equal("move", tools[3].tag);
        Assert.Empty(Engine.Errors);
    }
}
