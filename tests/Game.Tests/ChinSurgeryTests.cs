// The chin surgery: the pre-op on ToolRegulator, then the surgery panel on toolRegulatorBrainPanel,
// each tool dragged onto its target, to the final popup.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Builds the chin scene, records each player move as an action, and plays them, once or across a
/// replay.
/// </summary>
public class ChinSurgeryTests : SurgeryTest
{
    const int Level = 3;
    /// <summary>
    /// The panel tray's x; tool children made at TrayX start on the tray.
    /// </summary>
    const float TrayX = -200;

    /// <summary>
    /// bandage is kept so the stitch fact can check it is still inactive.
    /// </summary>
    GameObject panel, bandage;
    toolRegulatorBrainPanel reg;
    /// <summary>
    /// moves is replaced by each Build; firstStitch is the index of the first of the four stitch
    /// moves.
    /// </summary>
    List<Action> moves;
    int firstStitch;

    public ChinSurgeryTests() : base(Level) { }

    [Fact]
    public void PlaysToTheFinalPopupAndAgainWhenReplayedInTheSameRun()
    {
        // After the popup, tapping loadSelectionScreen and replaying must allow a second full play
        // in the same run.
        Play(Build());
        AssertEnded();
        Tap(FindPopup(), "loadSelectionScreen");
        Replay();
        Play(Build());
        AssertEnded();
    }

    [Fact]
    public void StitchesOfALeftPlayDoNotCountAgainAndTheStepWaitsForTheFourth()
    {
        // Take(firstStitch + 2) plays up to two stitches before the player leaves.
        Play(Build().Take(firstStitch + 2));
        SceneManager.LoadScene("SelectionScreen");
        Engine.Step();
        Replay();
        // On the rebuilt scene three stitches are played; after 3 s the bandage must still be
        // inactive.
        Play(Build().Take(firstStitch + 3));
        Engine.Run(3);
        Assert.False(bandage.activeSelf);
        // moves here is the list of the second Build, so the skip leaves the fourth stitch onward.
        Play(moves.Skip(firstStitch + 3));
        AssertEnded();
    }

    /// <summary>The selection screen starts the level again: its scene is loaded and built anew.</summary>
    void Replay()
    {
        // Sets the level the selection screen would pass, loads Scene3, steps once, rebuilds the
        // base's common objects and clears the ad requests recorded so far.
        selectionManager.gameplayNumber = Level;
        SceneManager.LoadScene("Scene" + Level);
        Engine.Step();
        BuildCommon();
        ConsoliAds.Requests.Clear();
    }

    void Play(IEnumerable<Action> steps)
    {
        foreach (Action step in steps) step();
    }

    void AssertEnded()
    {
        // Waits for the popup, then 1.5 s more before the level and error checks.
        RunUntil(() => FindPopup().PopUp.gameObject.activeSelf);
        Engine.Run(1.5f);
        AssertLevelEnded(Level);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>The player drags a tool once it is shown and takes touches, and the panel's pulse is over.</summary>
    void Use(Component drag, Component target)
    {
        Image image = drag.GetComponent<Image>();
        // Outside the panel, the regulator's pulse is not waited on; inside, it is.
        RunUntil(() => drag.gameObject.activeInHierarchy && image.raycastTarget && (!panel.activeInHierarchy || reg.tweenScaleComplete));
        DragOnto(drag, target.gameObject);
    }

    /// <summary>
    /// The wait and drag are deferred, so each runs when played, in the order of moves.
    /// </summary>
    void Move(Component drag, Component target) { moves.Add(() => Use(drag, target)); }

    /// <summary>A tool at its parent's place, hidden, collider off, with its hints, home position and drag image.</summary>
    static T Tool<T>(string name, GameObject parent, string tag, params GameObject[] hints) where T : MonoBehaviour
    {
        Vector3 at = parent.transform.position;
        GameObject go = Box(name, parent, at.x, at.y, tag: tag, colliderOn: false, active: false);
        Add<HintController>(go, h => h.hints = hints);
        T drag = Add<T>(go);
        // Every drag type used must have a public stationaryPosition field; a null FieldInfo would
        // make this call throw.
        typeof(T).GetField("stationaryPosition").SetValue(drag, go.transform.localPosition);
        FieldInfo image = typeof(T).GetField("dragImage");
        // Only a dragImage field of type Image is filled; the piodine jar's is set by hand
        // afterwards.
        if (image != null && image.FieldType == typeof(Image)) image.SetValue(drag, Img(name + "Drag", go, at.x, at.y, enabled: false));
        return drag;
    }

    static T Target<T>(string name, GameObject parent, float x, float y, Action<T> set, string tag = null) where T : Component
    {
        return Add(Box(name, parent, x, y, tag: tag), set);
    }

    static GameObject Sliding(string name, GameObject parent, float x, float y)
    {
        GameObject go = Img(name, parent, x, y).gameObject;
        Slide(go);
        return go;
    }

    /// <summary>
    /// Adds a behaviour and disables it.
    /// </summary>
    static T Off<T>(GameObject go) where T : Behaviour { return Add<T>(go, b => b.enabled = false); }

    /// <summary>The chin scene's objects with the fields the editor would set; returns the player's moves.</summary>
    List<Action> Build()
    {
        moves = new List<Action>();
        GameObject pre = Make("PreOp"), tray = Sliding("Tray", pre, 0, 0);
        // The panel starts inactive; the thermometer's collision is handed it as its succeeding
        // panel.
        panel = Make("ChinSurgeryPanel", null, active: false);
        Add<ExpressionController>(Make("Expressions", pre), e => e.thermometerFace = Img("ThermometerFace", pre, enabled: false));

        GameObject h = Hint("OxygenHint", pre);
        var mask = Tool<oxygenMaskDragChin>("OxygenMask", tray, "oxygenTool", h);
        Move(mask, Target<oxygenMaskCollideChin>("Mouth", pre, 600, 300, c =>
        {
            c.oxygenGas = Add<ParticleSystem>(Make("Gas", pre));
            c.originalParent = tray;
            c.Hint = h.GetComponent<Image>();
        }));
        h = Hint("StethoscopeHint", pre);
        var stethoscope = Tool<stethoscopeDragChin>("Stethoscope", tray, "stethoscopeTool", h);
        Move(stethoscope, Target<stethoscopeCollisionChin>("Chest", pre, 600, 150, c =>
        {
            c.greenbeat = Off<TweenPosition>(Make("GreenBeat", pre));
            c.bluebeat = Off<TweenPosition>(Make("BlueBeat", pre));
            c.ECGMachine = Sliding("ECG", pre, 300, 500);
            c.originalParent = tray;
            c.Hint = h.GetComponent<Image>();
        }));
        h = Hint("ThermometerHint", pre);
        var thermometer = Tool<thermometerDragChin>("Thermometer", tray, "thermometerTool", h);
        Move(thermometer, Target<thermometerCollideChin>("Armpit", pre, 600, 0, c =>
        {
            c.thermometerCounterDisplay = Sliding("Display", pre, 300, 600);
            c.thermometerReading = Add<Text>(Make("Reading", c.thermometerCounterDisplay));
            c.succeedingPanel = panel;
            c.originalParent = tray;
            c.Hint = h.GetComponent<Image>();
        }));
        // The pre-op tool order is mask, stethoscope, thermometer, matching the first three moves.
        Add<ToolRegulator>(pre, r => { r.Tray = tray; r.trayTools = new[] { mask.gameObject, stethoscope.gameObject, thermometer.gameObject }; });

        GameObject ptray = Sliding("PanelTray", panel, TrayX, 0);
        // The regulator sits on the panel itself; its tool array is set at the end of Build.
        reg = Add<toolRegulatorBrainPanel>(panel, r => r.panelTray = ptray);

        // Scissor: cut the old bandage, then carry each half to a place on the holder.
        GameObject hb = Hint("BandageHint", panel), hl = Hint("LeftHalfHint", panel), hr = Hint("RightHalfHint", panel);
        var scissor = Tool<scissorDragChinSurgery>("Scissor", ptray, "scissor", hb);
        scissor.GetComponent<HintController>().hints2 = new[] { hl, hr };
        // One blade image serves as every scissorChild and as the cut's open, close and target
        // images.
        Image blade = scissor.dragImage;
        GameObject holder = Make("BandageHolder", panel);
        var halves = new List<Component>();
        // Left half at y 250, right at y 100, each tagged with its own name and inactive.
        foreach (var (half, hint, y) in new[] { ("bandageLeft", hl, 250f), ("bandageRight", hr, 100f) })
        {
            halves.Add(Target<scissorCollisionChinSurgery>(half, panel, 400, y, c => { c.hint = hint; c.scissorChild = blade.gameObject; }, half));
            halves.Last().gameObject.SetActive(false);
        }
        // Two places on the holder at y 300 and 150, images off; the holder slides once they
        // exist.
        var places = new[] { 300f, 150f }.Select(y => Target<scissorPutCollisionChinSurgery>("BandagePlace", holder, 550, y, c =>
        {
            c.bandageHolder = holder;
            c.scissorChild = blade.gameObject;
            c.GetComponent<Image>().enabled = false;
        })).ToList();
        Slide(holder);
        Move(scissor, Target<scissorCutCollisionChinSurgery>("OldBandage", panel, 400, 400, c =>
        {
            c.originalParent = ptray;
            c.bandageHolder = holder;
            c.bandageLeft = halves[0].gameObject;
            c.bandageRight = halves[1].gameObject;
            c.hintMainBandage = hb;
            c.targetScissorChild = c.scissorOpen = c.scissorClose = blade;
            c.scissorDestinationPosition = new Vector3(0, -20, 0);
        }));
        // Moves go left half, left place, right half, right place.
        for (int i = 0; i < 2; i++) { Move(scissor, halves[i]); Move(scissor, places[i]); }

        h = Hint("MarkerHint", panel);
        var marker = Tool<markerDragChinSurgery>("Marker", ptray, "marker", h);
        var line = Target<markerCollisionChinSurgery>("MarkLine", panel, 700, 400, c => { c.originalParent = ptray; c.markerHint = h; });
        Off<Animator>(line.gameObject);
        Move(marker, line);

        // Piodine: the jar holds the script; its direct child is dragged and carries the tag.
        h = Hint("PiodineHint", panel);
        var jar = Tool<piodineDragChinSurgery>("PiodineJar", ptray, null, h);
        jar.dragImage = Box("Piodine", jar.gameObject, TrayX, 0, tag: "piodine", colliderOn: false, active: false);
        jar.capImage = Img("Cap", jar.gameObject, TrayX, 0, enabled: false).gameObject;
        Move(jar, Target<piodineCollisionChinSurgery>("ChinSkin", panel, 700, 250, c =>
        {
            c.originalParent = jar.gameObject;
            c.piodineHint = h;
            c.pourImage = Img("Pour", panel, enabled: false);
            c.piodinepasteImage = Img("Paste", panel);
            c.piodineTiltJarImage = c.piodineOriginalJarImage = Img("JarSprite", panel, enabled: false);
            c.piodineRotation = 30;
        }));

        // Scalpel: pinned on the wound, then pulled down along it until the cut is done.
        h = Hint("ScalpelHint", panel);
        var scalpel = Tool<scalpelDragChinSurgery>("Scalpel", ptray, "scalpel", h);
        var wound = Target<scalpelWoundCollisionChinSurgery>("Cut", panel, 700, 100, c =>
        {
            c.scalpelHint = h;
            c.originalParent = ptray;
            c.GetComponent<Image>().fillAmount = 0;
        });
        // The scalpel move taps scalpelDrag until the wound's ptrEnable turns off.
        moves.Add(() =>
        {
            Use(scalpel, wound);
            RunUntil(() => wound.ptrEnable);
            while (wound.ptrEnable) Tap(wound, "scalpelDrag");
        });

        // Clips: the tray icon drags its left clip, then its right one, which opens the wound.
        GameObject hcl = Hint("LeftClipHint", panel), hcr = Hint("RightClipHint", panel);
        var clips = Tool<clipDragChinSurgery>("Clips", ptray, null, hcl);
        clips.GetComponent<HintController>().hints2 = new[] { hcr };
        // Two clip children tagged clipLeft and clipRight, images off.
        clips.dragClips = new[] { "clipLeft", "clipRight" }.Select(t => Box(t, clips.gameObject, TrayX, 0, tag: t, colliderOn: false)).ToArray();
        foreach (GameObject c in clips.dragClips) c.GetComponent<Image>().enabled = false;
        RectTransform openWound = Add<RectTransform>(Make("Wound", panel, active: false));
        RectTransform woundMask = Add<RectTransform>(Make("WoundMask", panel, active: false));
        var left = Target<leftclipCollisionChinSurgery>("LeftClipPlace", panel, 850, 400, c => c.hint = hcl);
        var right = Target<rightclipCollisionChinSurgery>("RightClipPlace", panel, 850, 250, c =>
        {
            c.hint = hcr;
            c.rightClipDestination = new Vector3(20, 0, 0);
            c.leftClipOverallObject = left.gameObject;
            // The left clip is sent to (830, 400), 20 left of its place at (850, 400).
            c.leftClipDestination = new Vector3(830, 400, 0);
            c.wound = openWound;
            c.woundMask = woundMask;
        });
        Move(clips, left);
        Move(clips, right);

        // Cutter: cuts the bone along the marking; the broken piece then goes to the dish.
        h = Hint("CutterHint", panel);
        GameObject hd = Hint("DishHint", panel);
        var cutter = Tool<cutterDragChinSurgery>("Cutter", ptray, "cutter", h);
        cutter.fan2 = Img("Fan2", cutter.gameObject, TrayX, 0, enabled: false);
        cutter.fan3 = Img("Fan3", cutter.gameObject, TrayX, 0, enabled: false);
        var bone = Tool<crackedboneDragChinSurgery>("BrokenBone", Img("Chin", panel, 1000, 340).gameObject, "brokenbone", hd);
        // Tool leaves the bone inactive, so it is shown here, under the chin image.
        bone.gameObject.SetActive(true);
        var dish = Target<brokenboneDishCollisionChinSurgery>("Dish", panel, 1000, 100, c => c.hint = hd);
        Slide(dish.gameObject);
        var bonecut = Target<cutterCollisionChinSurgery>("BoneCut", panel, 1000, 400, c =>
        {
            c.originalParent = ptray;
            c.cutterHint = h;
            c.brokenBonePiece = bone.gameObject;
            c.brokenBoneHolder = dish.gameObject;
            c.markingImage = Img("Marking", panel);
        });
        Off<Animator>(bonecut.gameObject);
        Move(cutter, bonecut);
        // The bone move waits until the bone can move and the dish has fully slid.
        moves.Add(() =>
        {
            RunUntil(() => bone.canMove && dish.GetComponent<TweenPosition>().factor >= 1);
            Use(bone, dish);
        });

        // Plates; the small one brings in the screws, and the two screws unlock the drill.
        h = Hint("PlateHint", panel);
        var plate = Tool<silverplateDragChinSurgery>("SilverPlate", ptray, "silverplate1", h);
        Move(plate, Target<silverplateCollisionChinSurgery>("PlatePlace", panel, 400, -100, c => c.hint = h));
        h = Hint("SmallPlateHint", panel);
        var small = Tool<smallsilverplateDragChinSurgery>("SmallSilverPlate", ptray, "silverplate2", h);
        GameObject screwHolder = Sliding("ScrewHolder", panel, 250, -300);
        GameObject[] screwHints = { Hint("ScrewHint0", panel), Hint("ScrewHint1", panel) };
        GameObject[] drillHints = { Hint("DrillHint0", panel), Hint("DrillHint1", panel) };
        var screw = Tool<screwDragChinSurgery>("Screw", screwHolder, "screw", screwHints);
        screw.gameObject.SetActive(true);
        Image steelplate2 = Img("SteelPlate2", panel, 550, -100, enabled: false);
        Move(small, Target<smallsilverplateCollisionChinSurgery>("SmallPlatePlace", panel, 550, -100, c =>
        {
            c.hint = h;
            c.screwHolder = screwHolder;
            c.screw = screw.gameObject;
            c.steelplate2 = steelplate2;
        }));
        var drill = Tool<drillDragChinSurgery>("Drill", ptray, null, drillHints);
        Off<TweenScale>(drill.gameObject);
        Add<drillCollisionChinSurgery>(drill.gameObject, c =>
        {
            c.originalParent = ptray;
            c.rightClipOverallObject = right.gameObject;
            c.leftClipOverallObject = left.gameObject;
            // Clip destinations equal the two clip places; the expulsion points are 1000 higher.
            c.rightClipDestination = new Vector3(850, 250, 0);
            c.leftClipDestination = new Vector3(850, 400, 0);
            c.rightClipexpulsionPosition = new Vector3(850, 1250, 0);
            c.leftClipexpulsionPosition = new Vector3(850, 1400, 0);
            c.steelplate2 = steelplate2.gameObject;
            c.wound = openWound;
            c.woundMask = woundMask;
        });
        // fits is filled in the loop and shared by both screw collisions; k keeps each pass's
        // index for its setter.
        var fits = new BoxCollider2D[2];
        var slots = new List<Component>();
        for (int i = 0; i < 2; i++)
        {
            int k = i;
            slots.Add(Target<screwCollisionScriptChinSurgery>("ScrewFit" + i, panel, 700 + 150 * i, -100, c =>
            {
                c.drillImage = drill.GetComponent<Image>();
                c.childScrewImage = Img("ChildScrew" + k, c.gameObject, 700 + 150 * k, -100, enabled: false);
                Off<TweenRotation>(c.childScrewImage.gameObject);
                c.screwHolder = screwHolder;
                c.screwHint = screwHints[k];
                c.drillingHint = drillHints[k];
                c.screwColliders = fits;
            }, "screwFit"));
            fits[i] = slots[i].GetComponent<BoxCollider2D>();
        }
        foreach (Component slot in slots)
            moves.Add(() =>
            {
                // Each screw move waits for the screw holder to finish sliding.
                RunUntil(() => screwHolder.GetComponent<TweenPosition>().factor >= 1);
                Use(screw, slot);
            });
        foreach (Component slot in slots) Move(drill, slot);

        // Four stitches in any order, then the clean bandage, which ends the level.
        GameObject[] stitchHints = Enumerable.Range(0, 4).Select(i => Hint("StitchHint" + i, panel)).ToArray();
        var needle = Tool<stitchtoolDragChinSurgery>("StitchTool", ptray, "stitchTool", stitchHints);
        // Set before the stitch moves are added, so moves[firstStitch] to moves[firstStitch + 3]
        // are the four stitches.
        firstStitch = moves.Count;
        for (int i = 0; i < 4; i++)
        {
            int k = i;
            Move(needle, Target<stitchtoolCollisionChinSurgery>("Stitch" + i, panel, 400 + 150 * i, -300, c =>
            {
                c.originalParent = ptray;
                c.hint = stitchHints[k];
                c.stitchPokePosition = new Vector3(0, -10, 0);
                c.GetComponent<Image>().enabled = false;
            }));
        }
        h = Hint("NewBandageHint", panel);
        var band = Tool<bandageDragChinSurgery>("Bandage", ptray, "bandage", h);
        bandage = band.gameObject;
        Move(band, Target<bandageCollisionChinSurgery>("ChinBandage", panel, 1000, -100, c =>
        {
            c.originalParent = ptray;
            c.bandageHint = h;
            c.chinSurgeryPanel = panel;
            c.cleanBandage = Img("CleanBandage", panel);
            c.cleanBandage.fillAmount = 0;
            c.BandagedestinationPosition = new Vector3(0, -20, 0);
        }));

        // Eleven panel tools, in the order their moves were added.
        reg.arrayOfTools = new Component[] { scissor, marker, jar, scalpel, clips, cutter, plate, small, drill, needle, band }
            .Select(c => c.gameObject).ToArray();
        return moves;
    }
}
