// The nose surgery played as a player plays it: the pre-op (oxygen mask, stethoscope, the syringe
// filled at the ampule and injected at the nose), then the surgery panel from the scissor to the
// piodine, up to the final popup.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NoseSurgeryTests : SurgeryTest
{
    /// <summary>
    /// The level number is passed to the base fixture and is checked at the end by
    /// AssertLevelEnded.
    /// </summary>
    const int Level = 4;
    /// <summary>
    /// These scene objects are kept from Build so the tests can drop tools on them and assert on
    /// them. zones are the two tray spots for the bandage halves, slots the five screw holes, and
    /// points the eight stitch points.
    /// </summary>
    GameObject panel, face, chest, ampule, nose, cut, left, right, markerSpot, scalpelSpot, blood, openerSpot, dish, boneSpot;
    GameObject plateSpot, piodineSpot, stitchParent;
    GameObject[] zones, slots, points;
    /// <summary>
    /// These are the drag scripts of the tools the tests move, listed in the order the surgery uses
    /// them.
    /// </summary>
    oxygenMaskDragNoseSurgery oxygen;
    stethoscopeDrag stethoscope;
    injectionDrag syringe;
    scissorDragNoseSurgery scissor;
    markerDragNoseSurgery marker;
    scalpelDragNoseSurgery scalpel;
    cottonDragNoseSurgery cotton;
    openerDrag opener;
    bloodyBoneDragNoseSurgery[] redBones;
    whiteboneDragNoseSurgery[] whiteBones;
    noseplateDragNoseSurgery noseplate;
    screwDragNoseSurgery screw;
    drillDragNoseSurgery drill;
    stitchtoolDragNoseSurgery stitch;
    piodineDragNoseSurgery piodine;
    toolRegulatorBrainPanel regulator;

    /// <summary>
    /// Each test gets a freshly built scene: the base receives the level, then Build wires the
    /// pre-op and the surgery panel.
    /// </summary>
    public NoseSurgeryTests() : base(Level) { Build(); }

    /// <summary>
    /// A tool at rest in its tray: an Image with its trigger collider off, its hints, and its drag
    /// script resting where it stands, with a hidden drag image when the script has one.
    /// </summary>
    static T Tool<T>(string name, GameObject tray, float x, float y, string tag, bool active, params GameObject[] hints) where T : Component
    {
        GameObject go = Box(name, tray, x, y, tag: tag, colliderOn: false, active: active);
        Add<HintController>(go, h => { h.hints = hints; h.hints2 = new GameObject[0]; });
        return Add<T>(go, t =>
        {
            // Reflection lets one helper serve every tool type. stationaryPosition is set only
            // when T declares a public field of that name, so the rest point is where the tool was
            // placed; for the scissor that is (-600, -500).
            typeof(T).GetField("stationaryPosition")?.SetValue(t, go.transform.localPosition);
            FieldInfo drag = typeof(T).GetField("dragImage");
            // dragImage is filled only when the field exists and is typed Image. The piodine's
            // dragImage holds a GameObject, so it is skipped here and set by hand in Build.
            if (drag != null && drag.FieldType == typeof(Image)) drag.SetValue(t, Img(name + " held", go, x, y, enabled: false));
        });
    }

    /// <summary>A target with its trigger collider on and its collision script.</summary>
    static GameObject Spot<T>(string name, GameObject parent, float x, float y, Action<T> set, string tag = null) where T : Component
    {
        GameObject go = Box(name, parent, x, y, tag: tag);
        // set wires the collision script's references before any test step runs.
        Add(go, set);
        return go;
    }

    static Image Im(GameObject go) { return go.GetComponent<Image>(); }
    /// <summary>
    /// These two-image frame sequences serve the syringe filling and emptying; each call makes
    /// fresh images under parent.
    /// </summary>
    static Image[] Frames(string name, GameObject parent) { return new[] { Img(name + "1", parent), Img(name + "2", parent) }; }

    void Build()
    {
        // Only one EyeBlink is added here. The first test reads its eyeFullClose through
        // FindObjectOfType after the pre-op.
        Add<scrollManager>(Make("Scroll", Canvas), s => s.scrolling = Add<ScrollRect>(s.gameObject));
        Add<EyeBlink>(Make("Eyes", Canvas), e =>
        {
            e.eyeHalfClose = Img("HalfClosed", e.gameObject, enabled: false);
            e.eyeFullClose = Img("Closed", e.gameObject, enabled: false);
        });

        // The surgery panel, hidden until the injection fades it in; its tools wait in panelTray.
        panel = Make("NoseSurgeryPanel", Canvas, active: false);
        Add<EyeBlinkPanel>(panel, e => e.panelEye = Img("PanelEye", panel, enabled: false));
        GameObject ptray = At("PanelTray", panel, 0, -500);
        Slide(ptray);
        // h holds eleven hints, indexed in split order: 0 bandage, 1 left, 2 right, 3 marker, 4
        // scalpel, 5 blood, 6 opener, 7 red, 8 white, 9 plate, 10 piodine. Every later h[i] lookup
        // relies on this order.
        GameObject[] h = "bandage left right marker scalpel blood opener red white plate piodine".Split(' ')
            .Select(n => Hint(n + " hint")).ToArray();
        Image scalpelCut = Img("ScalpelCut", panel, enabled: false);
        GameObject noseCut = Img("NoseCut", panel, active: false).gameObject;
        RectTransform woundSize = Add<RectTransform>(Make("NoseWound", panel));

        GameObject bandage = Make("BandageParent", panel), holder = At("BandageHolder", panel, -850, -250);
        Slide(holder);
        scissor = Tool<scissorDragNoseSurgery>("Scissor", ptray, -600, -500, "scissor", false, h[0]);
        // The scissor's first hint is the whole bandage; hints2 holds the two halves it moves
        // after the cut.
        scissor.GetComponent<HintController>().hints2 = new[] { h[1], h[2] };
        Image blades = Img("Blades", scissor.gameObject, -600, -500);
        // Both halves start inactive and are tagged with their side name, bandageLeft or
        // bandageRight.
        GameObject Half(string side, float x, GameObject hint)
        {
            GameObject half = Box(side, bandage, x, 250, tag: side, active: false);
            Add<scissorCollisionNoseSurgery>(half, c =>
            {
                c.hint = hint; c.scissorChild = blades.gameObject; c.scissorHoldingBandageSprite = new Sprite();
            });
            return half;
        }
        left = Half("bandageLeft", -700, h[1]);
        right = Half("bandageRight", -500, h[2]);
        // The cut spot references the tray, the holder, both halves and the blades, so it is built
        // after the halves.
        cut = Spot<scissorCutCollisionNoseSurgery>("Bandage", bandage, -600, 100, c =>
        {
            c.originalParent = ptray; c.bandageHolder = holder; c.bandageLeft = left; c.bandageRight = right; c.bandageMainHint = h[0];
            c.targetScissorChild = blades; c.scissorOpen = Img("Open", panel); c.scissorClose = Img("Closed", panel);
            c.scissorDestinationPosition = new Vector3(100, 0, 0);
        });
        // Two tray spots sit 60 units apart under the holder, with their images hidden. The test
        // drops the left half on zones[0] and the right half on zones[1].
        zones = new[] { -880f, -820f }.Select(x => Spot<scissorPutCollisionNoseSurgery>("Tray spot", holder, x, -250, c =>
        {
            c.bandageHolder = holder; c.scissorChild = blades.gameObject; c.scissorOriginalSprite = new Sprite();
            Im(c.gameObject).enabled = false;
        })).ToArray();

        marker = Tool<markerDragNoseSurgery>("Marker", ptray, -400, -500, "marker", false, h[3]);
        markerSpot = Spot<markerCollisionNoseSurgery>("MarkerLine", panel, -400, 100, c =>
        {
            c.markerHint = h[3]; c.originalParent = ptray; c.markerImage = Im(marker.gameObject); c.markerchildImage = marker.dragImage;
            // The marker line image starts empty (fillAmount 0). Stroke calls its drag callback
            // while canDrag is true.
            Im(c.gameObject).fillAmount = 0;
        });
        scalpel = Tool<scalpelDragNoseSurgery>("Scalpel", ptray, -300, -500, "scalpel", false, h[4]);
        scalpelSpot = Spot<scalpelCollisionNoseSurgery>("ScalpelLine", panel, -300, 100, c =>
        {
            c.scalpelHint = h[4]; c.originalParent = ptray; c.noseCutHiddenGameObject = noseCut; c.scalpelImage = Im(scalpel.gameObject);
            // The scalpel line takes the marker line's image, so markerSpot has to exist first. It
            // too starts empty.
            c.scalpelchildImage = scalpel.dragImage; c.markerImage = Im(markerSpot); Im(c.gameObject).fillAmount = 0;
        });
        Add<NostrilbloodController>(Make("Nostril", panel), n =>
        {
            // The nostril blood starts at scale zero at (0, 60), and its destination is (0, -100).
            n.nostrilBlood = Img("NostrilBlood", panel, 0, 60).gameObject; n.nostrilBlood.transform.localScale = Vector3.zero;
            n.startingPostion = n.nostrilBlood.transform.localPosition; n.destination = new Vector3(0, -100, 0);
        });

        // The drill comes after the screws; the cotton and the stitches refer to it, so it is made first.
        GameObject[] drillHints = Enumerable.Range(0, 5).Select(i => Hint("drill hint " + i)).ToArray();
        // The drill has no tag and one hint per screw slot; drillHints[i] is given to slot i
        // further down.
        drill = Tool<drillDragNoseSurgery>("Drill", ptray, 200, -500, null, false, drillHints);
        Add<TweenScale>(drill.gameObject, t =>
        {
            // The pulse is set up disabled: a PingPong tween to 1.1 scale lasting 0.1 s.
            t.to = new Vector3(1.1f, 1.1f, 1); t.style = UITweener.Style.PingPong; t.duration = 0.1f; t.enabled = false;
        });
        cotton = Tool<cottonDragNoseSurgery>("Cotton", ptray, -200, -500, "cotton", false, h[5]);
        cotton.secondImage = Img("CottonBlood", cotton.gameObject, -200, -500);
        // The blood-stained cotton image starts fully transparent, with alpha 0.
        cotton.secondImage.color = new Color(1, 0, 0, 0);
        blood = Spot<cottonCollisionNoseSurgery>("Blood", panel, -200, 100, c =>
        {
            c.cottonBlood = cotton.secondImage.gameObject; c.cottonbloodhint = h[5]; c.drill = drill.gameObject;
        });

        // The opener spreads the wound; four bloody bones go to the dish, four white bones into the nose.
        opener = Tool<openerDrag>("Opener", ptray, 0, -500, "opener", false, h[6]);
        opener.images = new[] { Im(opener.gameObject) };
        GameObject leftTong = Make("LeftTong", opener.gameObject), rightTong = Make("RightTong", opener.gameObject);
        GameObject whiteHolder = At("WhiteBones", panel, 400, -300), bottomBlood = Make("BottomBlood", panel), mask = Make("BoneMask", panel);
        Slide(whiteHolder);
        // bottomBlood starts at scale zero.
        bottomBlood.transform.localScale = Vector3.zero;
        dish = Box("Dish", panel, 200, -250);
        Slide(dish);
        Add<bloodybonesCollisionNoseSurgery>(dish, c => { c.hint = h[7]; c.whitebonesHolder = whiteHolder; });
        openerSpot = Spot<openerCollision>("WoundSpot", panel, 0, 100, c =>
        {
            c.leftTong = leftTong; c.rightTong = rightTong; c.bottomBlood = bottomBlood; c.bloodyboneHolder = dish; c.hint = h[6];
            c.bandageParent = bandage; c.cutImage = Im(noseCut); c.noseWound = woundSize;
        });
        // The four red bones sit active under the mask at x -60, -20, 20 and 60 with y 200, tagged
        // boneRed. Each is then given the mask and the panel as its two parents.
        redBones = Enumerable.Range(0, 4)
            .Select(i => Tool<bloodyBoneDragNoseSurgery>("RedBone" + i, mask, -60 + 40 * i, 200, "boneRed", true, h[7])).ToArray();
        foreach (var bone in redBones) { bone.maskParent = mask; bone.outerParent = panel; }
        whiteBones = Enumerable.Range(0, 4)
            .Select(i => Tool<whiteboneDragNoseSurgery>("WhiteBone" + i, whiteHolder, 340 + 40 * i, -300, "whiteBone", true, h[8])).ToArray();
        // The white bones rest in their tray at x 340 to 460. Each carries a bonePosition of x -60
        // + 40i, giving -60, -20, 20 and 60, the same offsets the red bones started at.
        for (int i = 0; i < 4; i++) whiteBones[i].bonePosition = new Vector3(-60 + 40 * i, 0, 0);
        boneSpot = Spot<whiteboneCollisionNoseSurgery>("NoseBones", panel, 0, 150, c => { c.boneWhiteTray = whiteHolder; c.whiteBoneHint = h[8]; });

        // The nose plate, five screws in their slots, the drill on each screw.
        GameObject screwHolder = At("ScrewHolder", panel, 500, -300);
        Slide(screwHolder);
        noseplate = Tool<noseplateDragNoseSurgery>("NosePlate", ptray, 100, -500, "noseplate", false, h[9]);
        plateSpot = Spot<noseplateCollisionNoseSurgery>("PlateSpot", panel, 0, 200, c => { c.noseplateHint = h[9]; c.screwHolder = screwHolder; });
        GameObject[] screwHints = Enumerable.Range(0, 5).Select(i => Hint("screw hint " + i)).ToArray();
        // One screw tool serves all five slots, and it is active from the start inside the screw
        // holder.
        screw = Tool<screwDragNoseSurgery>("Screw", screwHolder, 500, -300, "screw", true, screwHints);
        // The five slots are tagged screwFit and sit at y 300 with x -200, -100, 0, 100 and 200.
        // Each gets its own screw hint, its own drilling hint, and a hidden screwed image whose
        // tween turns it to 360 once enabled.
        slots = Enumerable.Range(0, 5).Select(i => Spot<screwCollisionNoseSurgery>("Slot" + i, panel, -200 + 100 * i, 300, c =>
        {
            c.screwHolder = screwHolder; c.screwHint = screwHints[i]; c.drillingHint = drillHints[i];
            c.childScrew = Img("Screwed" + i, c.gameObject, -200 + 100 * i, 300, enabled: false).gameObject;
            Add<TweenRotation>(c.childScrew, t => { t.to = new Vector3(0, 0, 360); t.enabled = false; });
        }, "screwFit")).ToArray();
        BoxCollider2D[] slotColliders = slots.Select(s => s.GetComponent<BoxCollider2D>()).ToArray();
        // Every slot script receives the same array of all five slot colliders.
        foreach (GameObject slot in slots) slot.GetComponent<screwCollisionNoseSurgery>().screwColliders = slotColliders;
        // The drill's collision script sits on the drill itself. It references the opener, the
        // tongs, the scalpel cut and the wound size.
        Add<drillCollisionNoseSurgery>(drill.gameObject, c =>
        {
            c.originalParent = ptray; c.openerTool = opener.gameObject; c.leftTong = leftTong; c.rightTong = rightTong;
            c.scalpelCutImage = scalpelCut; c.noseWound = woundSize;
        });

        // Eight stitches, open one at a time in their order.
        GameObject[] stitchHints = Enumerable.Range(0, 8).Select(i => Hint("stitch hint " + i)).ToArray();
        stitch = Tool<stitchtoolDragNoseSurgery>("StitchTool", ptray, 300, -500, "stitch", false, stitchHints);
        stitchParent = Img("Stitches", panel, enabled: false).gameObject;
        // The eight points sit at y 400 with x from -350 to 350 in steps of 100. Only point 0
        // starts with its collider on, and every hint except the first starts marked done.
        points = Enumerable.Range(0, 8).Select(i => Spot<stitchCollisionNoseSurgery>("Stitch" + i, panel, -350 + 100 * i, 400, c =>
        {
            c.stitchParent = stitchParent; c.hint = stitchHints[i]; c.originalParent = ptray; c.scalpelCutImage = scalpelCut;
            c.stitchPokePosition = new Vector3(0, -10, 0);
            c.GetComponent<BoxCollider2D>().enabled = i == 0;
            stitchHints[i].GetComponent<hintItem>().isDone = i > 0;
        })).ToArray();
        // stitchSprites and colliderArray are built from points in the same order, so index i of
        // each belongs to point i. The second test compares stitchSprites[0] with the parent
        // image.
        Add<stitchcollisionDataNoseSurgery>(stitchParent, d =>
        {
            d.stitchSprites = points.Select(p => new Sprite()).ToArray();
            d.colliderArray = points.Select(p => p.GetComponent<BoxCollider2D>()).ToArray();
        });

        // The piodine jar: its pouring child carries the tag and the collider.
        piodine = Tool<piodineDragNoseSurgery>("Piodine", ptray, 400, -500, null, false, h[10]);
        // The pour child, not the jar, carries the piodine tag and a collider. It starts inactive
        // with its collider off.
        piodine.dragImage = Box("PiodinePour", piodine.gameObject, 400, -500, tag: "piodine", colliderOn: false, active: false);
        piodine.capImage = Img("Cap", piodine.gameObject, 400, -480, enabled: false).gameObject;
        // This overwrites the (400, -500) that Tool's reflection stored, putting the jar's rest
        // point at zero.
        piodine.stationaryPosition = Vector3.zero;
        piodine.capstationaryPosition = piodine.capImage.transform.localPosition;
        piodine.capPosition = new Vector3(40, 20, 0);
        piodineSpot = Spot<piodineCollisionNoseSurgery>("PiodineSpot", panel, 0, 500, c =>
        {
            c.originalParent = piodine.gameObject; c.piodineHint = h[10]; c.NoseSurgeryPanel = panel; c.piodineRotation = 40;
            c.pourImage = Img("Pour", panel); c.pourImage.fillAmount = 0; c.piodinepasteImage = Img("Paste", panel);
            c.piodinepasteImage.transform.localScale = Vector3.zero; c.piodineTiltJarImage = Img("Tilted", panel, enabled: false);
            c.piodineOriginalJarImage = Img("Upright", panel, enabled: false); c.swellingImage = Img("Swelling", panel);
        });
        // The regulator lists the nine panel tools in their order of use. The stitch test replaces
        // this array with just the stitch tool and the piodine.
        regulator = Add<toolRegulatorBrainPanel>(Make("PanelRegulator", panel), r =>
        {
            r.panelTray = ptray;
            r.arrayOfTools = new Component[] { scissor, marker, scalpel, cotton, opener, noseplate, drill, stitch, piodine }
                .Select(t => t.gameObject).ToArray();
        });

        // The pre-op: oxygen mask, stethoscope and syringe come one by one from the tray.
        GameObject pre = Make("PreOp", Canvas), tray = At("Tray", pre, 0, -500), ecg = Make("ECG", pre);
        Slide(tray);
        Slide(ecg);
        // p is indexed 0 face, 1 chest, 2 ampule, 3 nose.
        GameObject[] p = "face chest ampule nose".Split(' ').Select(n => Hint(n + " hint")).ToArray();
        oxygen = Tool<oxygenMaskDragNoseSurgery>("OxygenMask", tray, -300, -500, "oxygenTool", false, p[0]);
        stethoscope = Tool<stethoscopeDrag>("Stethoscope", tray, -100, -500, "stethoscopeTool", false, p[1]);
        syringe = Tool<injectionDrag>("Syringe", tray, 100, -500, "injectionTool", false, p[2]);
        // The syringe's second hint points at the nose, the target after filling at the ampule.
        syringe.GetComponent<HintController>().hints2 = new[] { p[3] };
        syringe.injectionDragRotation = new Vector3(0, 0, 45);
        Add<ToolRegulator>(Make("ToolRegulator", pre), r =>
        {
            // The pre-op tray tools are given in order: oxygen mask, stethoscope, syringe.
            r.Tray = tray; r.trayTools = new[] { oxygen.gameObject, stethoscope.gameObject, syringe.gameObject };
        });
        face = Spot<oxygenMaskCollideNoseSurgery>("Face", pre, -300, 0, c =>
        {
            c.isScrollingSingletonPresentInScene = true; c.Hint = Im(p[0]); c.originalParent = tray;
            c.oxygenGas = Add<ParticleSystem>(Make("Gas", pre));
        });
        // The ampule is built before the chest because the stethoscope spot takes it as
        // injectionAmpule.
        ampule = Spot<injectionCollision>("Ampule", pre, 300, -300, c =>
        {
            c.originalParent = tray; c.Hint = Im(p[2]); c.injectionFillImages = Frames("Filling", pre);
        });
        Slide(ampule);
        chest = Spot<stethoscopeCollisionNoseSurgery>("Chest", pre, -100, 0, c =>
        {
            c.greenbeat = Add<TweenPosition>(Make("GreenBeat", ecg), t => t.enabled = false);
            c.bluebeat = Add<TweenPosition>(Make("BlueBeat", ecg), t => t.enabled = false);
            c.ECGMachine = ecg; c.originalParent = tray; c.injectionAmpule = ampule; c.Hint = Im(p[1]);
        });
        nose = Spot<injectionPrickCollisionNoseSurgery>("Nose", pre, 100, 0, c =>
        {
            // The nose spot holds the surgery panel, which the first test expects active once the
            // pre-op ends.
            c.originalParent = tray; c.NoseSurgeryPanel = panel; c.Hint = Im(p[3]); c.injectionEmptyingImages = Frames("Emptying", pre);
            c.collisionRotation = new Vector3(0, 0, 30);
        });
    }

    /// <summary>The pre-op as a player plays it, up to the surgery panel's first tool ready to take.</summary>
    void PlayPreOp()
    {
        // The waits are the time each step takes before the next tool can be taken. siphon and
        // inject are invoked by name through Tap, each 0.6 s after the syringe lands.
        Engine.Run(2.2f);
        DragOnto(oxygen, face);
        Engine.Run(6.6f);
        DragOnto(stethoscope, chest);
        Engine.Run(7.8f);
        DragOnto(syringe, ampule);
        Engine.Run(0.6f);
        Tap(ampule.GetComponent<injectionCollision>(), "siphon");
        Engine.Run(3.6f);
        DragOnto(syringe, nose);
        Engine.Run(0.6f);
        Tap(nose.GetComponent<injectionPrickCollisionNoseSurgery>(), "inject");
        Engine.Run(6f);
    }

    /// <summary>The pinned marker or scalpel dragged down its line: each drag event calls the line's callback until the line is drawn.</summary>
    static void Stroke(Component line, string callback, Func<bool> drawing)
    {
        Engine.Run(0.8f);
        // The loop is capped at 40 calls and stops as soon as drawing() reports false.
        for (int i = 0; i < 40 && drawing(); i++) Tap(line, callback);
    }

    [Fact]
    public void NoseSurgeryPlaysFromTheOxygenMaskToTheFinalPopup()
    {
        PlayPreOp();
        Assert.True(panel.activeSelf);
        Assert.True(UnityEngine.Object.FindObjectOfType<EyeBlink>().eyeFullClose.enabled);

        // The scissor cuts the old bandage, then carries each half to the tray.
        DragOnto(scissor, cut);
        Engine.Run(6.5f);
        // The halves are carried in this order: left half, its tray spot, right half, its tray
        // spot, 0.5 s apart.
        foreach (GameObject half in new[] { left, zones[0], right, zones[1] })
        {
            DragOnto(scissor, half);
            Engine.Run(0.5f);
        }
        Engine.Run(2.8f);

        // The marker and then the scalpel are drawn down the nose; the cut starts the bleeding.
        DragOnto(marker, markerSpot);
        var line = markerSpot.GetComponent<markerCollisionNoseSurgery>();
        Stroke(line, "markerDrag", () => line.canDrag);
        Engine.Run(3.6f);
        DragOnto(scalpel, scalpelSpot);
        var cutLine = scalpelSpot.GetComponent<scalpelCollisionNoseSurgery>();
        Stroke(cutLine, "scalpelDrag", () => cutLine.canDrag);
        Engine.Run(3.6f);

        // The cotton is rubbed on the blood until it is clean.
        cotton.beginDrag();
        // The pointer alternates each step between the blood spot and 80 units above it, since 80
        // * (i % 2) gives 0, 80, 0 and so on. It stops after 40 steps or once the blood's collider
        // turns off, and the blood must end at alpha 0.
        for (int i = 0; i < 40 && blood.GetComponent<BoxCollider2D>().enabled; i++)
        {
            Input.mousePosition = new Vector3(blood.transform.position.x, blood.transform.position.y + 80 * (i % 2), 0);
            cotton.Drag();
            Engine.Step();
        }
        cotton.endDrag();
        Engine.Run(3.8f);
        Assert.Equal(0f, Im(blood).color.a);

        // The opener spreads the wound: bloody bones out, white bones in, the plate, five screws, the drill.
        DragOnto(opener, openerSpot);
        Engine.Run(3.5f);
        foreach (var bone in redBones) DragOnto(bone, dish);
        Engine.Run(1.5f);
        foreach (var bone in whiteBones) DragOnto(bone, boneSpot);
        Engine.Run(2.8f);
        DragOnto(noseplate, plateSpot);
        Engine.Run(1f);
        // All five screws go in first.
        foreach (GameObject slot in slots)
        {
            DragOnto(screw, slot);
            Engine.Run(0.4f);
        }
        Engine.Run(1.9f);
        // The drill then visits each slot 1.8 s apart, and the opener is hidden once the drilling
        // ends.
        foreach (GameObject slot in slots)
        {
            DragOnto(drill, slot);
            Engine.Run(1.8f);
        }
        Engine.Run(4.4f);
        Assert.False(opener.gameObject.activeSelf);

        // Eight stitches, then the piodine, which ends the level.
        foreach (GameObject point in points)
        {
            DragOnto(stitch, point);
            Engine.Run(1.7f);
        }
        Engine.Run(2.1f);
        DragOnto(piodine, piodineSpot);
        Engine.Run(13f);

        // The level counts as ended only with the panel hidden, the end state asserted, and no
        // errors recorded.
        Assert.False(panel.activeSelf);
        AssertLevelEnded(Level);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void StitchesCountOnlyInTheirOrderAndOnceTheToolIsReady()
    {
        // The panel opens on its stitch step. The tool taken while it still pulses, or put on a
        // point out of turn, makes no stitch.
        regulator.arrayOfTools = new[] { stitch.gameObject, piodine.gameObject };
        // The regulator's list is replaced before the panel becomes active.
        panel.SetActive(true);
        Engine.Run(1f);
        DragOnto(stitch, points[0]);
        Engine.Run(1.7f);
        Assert.False(Im(stitchParent).enabled);
        DragOnto(stitch, points[1]);
        Engine.Run(1.7f);
        Assert.False(Im(stitchParent).enabled);
        // The second try on point 0, made after 4.4 s, counts. Point 2 is then still out of turn,
        // so the parent keeps showing stitchSprites[0].
        DragOnto(stitch, points[0]);
        Engine.Run(1.7f);
        DragOnto(stitch, points[2]);
        Engine.Run(1.7f);
        Assert.Same(stitchParent.GetComponent<stitchcollisionDataNoseSurgery>().stitchSprites[0], Im(stitchParent).sprite);
        Assert.False(piodine.gameObject.activeSelf);

        // The loop starts at 1 and finishes points 1 through 7. The piodine appears within 2.1 s
        // of the eighth stitch.
        for (int i = 1; i < 8; i++)
        {
            DragOnto(stitch, points[i]);
            Engine.Run(1.7f);
        }
        Engine.Run(2.1f);
        Assert.True(piodine.gameObject.activeSelf);
        Assert.Empty(Engine.Errors);
    }
}
