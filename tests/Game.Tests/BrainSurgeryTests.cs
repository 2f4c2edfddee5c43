// The brain surgery as its scene holds it: the pre-op on ToolRegulator, then the operation in
// BrainSurgeryPanel on toolRegulatorBrainPanel, played as a player drags and taps.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BrainSurgeryTests : SurgeryTest
{
    const int Level = 1;
    /// <summary>
    /// Scene objects that the play methods and facts drag onto or check after Build has wired them;
    /// they are filled once per fact, since each fact calls Build first.
    /// </summary>
    GameObject tray, mask, face, stetho, chest, syringe, ampule, arm, panel, panelTray;
    GameObject scissor, bandage, halfL, halfR, slotL, slotR, trimIcon, trimmer, marker, markTarget, scalpel, cutTarget;
    GameObject cotton, blood, plier, shrapnel, dish, tweezer, flap, skinPlate, redDish, boneHead, steelPlate, plateHead;
    GameObject bandageHolder, whiteTray, plateHolder, skinHolder, screwHolder, screw, drill, cleanSkin, patient, stapler, piodine, wound;
    /// <summary>
    /// brain is built disabled in Build before any stage, so both scalpelCollision and
    /// cleanskinCollision get the same image; pain is checked by the arm fact to stay disabled.
    /// </summary>
    Image brain, pain;
    /// <summary>
    /// Sizes set by the build steps: 3 mask colliders, 6 red and 6 white bones, 7 screw holes and
    /// 13 stitches.
    /// </summary>
    GameObject[] maskColliders, redBones, whiteBones, holes, stitches;
    /// <summary>
    /// The panel's regulator, whose tweenScaleComplete Next waits on before each tool is used.
    /// </summary>
    toolRegulatorBrainPanel regulator;

    /// <summary>
    /// Level 1 goes to the base, and AssertLevelEnded checks the same level at the end of the full
    /// play.
    /// </summary>
    public BrainSurgeryTests() : base(Level) { }

    static Image Im(GameObject go) { return go.GetComponent<Image>(); }

    /// <summary>
    /// Makes an image placed at the parent's world position and parented to it, disabled unless
    /// asked, so a drag image starts exactly over its tool.
    /// </summary>
    static Image Under(GameObject parent, string name, bool enabled = false)
    {
        Vector3 p = parent.transform.position;
        return Img(name, parent, p.x, p.y, enabled: enabled);
    }

    /// <summary>
    /// A parentless, disabled image that carries a new sprite, for fields that take a sprite or an
    /// image to swap in.
    /// </summary>
    static Image Spr(string name)
    {
        Image image = Img(name, null, enabled: false);
        image.sprite = new Sprite();
        return image;
    }

    /// <summary>
    /// hints2 falls back to an empty array, so the HintController's second hint set is never null
    /// when no second set is given.
    /// </summary>
    static GameObject Hinted(GameObject go, GameObject[] hints, GameObject[] hints2 = null)
    {
        Add<HintController>(go, h => { h.hints = hints; h.hints2 = hints2 ?? new GameObject[0]; });
        return go;
    }

    /// <summary>A tray tool: hidden, collider off, resting at local zero under its tray, with its hints.</summary>
    static GameObject Tool(string name, GameObject parent, string tag, GameObject[] hints, GameObject[] hints2 = null)
    {
        Vector3 p = parent.transform.position;
        return Hinted(Box(name, parent, p.x, p.y, tag: tag, colliderOn: false, active: false), hints, hints2);
    }

    /// <summary>
    /// Makes n hints named with a running index, e.g. Hints("PreOpHint", 4) gives PreOpHint0 to
    /// PreOpHint3.
    /// </summary>
    static GameObject[] Hints(string name, int n) { return Enumerable.Range(0, n).Select(i => Hint(name + i)).ToArray(); }

    /// <summary>
    /// Builds the pre-op: the tray with mask, stethoscope and syringe, their targets (face, chest,
    /// ampule, arm) and the ToolRegulator, whose trayTools order is the order ReachSyringe uses
    /// them in.
    /// </summary>
    void BuildPreOp()
    {
        tray = At("Tray", null, 100, 0);
        Slide(tray);
        // Index 0 is the mask hint, 1 the stethoscope hint, 2 the syringe's fill hint and 3 its
        // prick hint.
        GameObject[] hints = Hints("PreOpHint", 4);
        mask = Tool("OxygenMask", tray, "oxygenTool", new[] { hints[0] });
        Add<oxygenMaskDrag>(mask, d => d.dragImage = Under(mask, "MaskDrag"));
        stetho = Tool("Stethoscope", tray, "stethoscopeTool", new[] { hints[1] });
        Add<stethoscopeDrag>(stetho, d => d.dragImage = Under(stetho, "StethoDrag"));
        // The syringe takes two hint sets: hints[2] for the fill, which ampule's collision also
        // gets, and hints[3] as its second set for the prick, which the arm's collision gets.
        syringe = Tool("Syringe", tray, "injectionTool", new[] { hints[2] }, new[] { hints[3] });
        Add<injectionDrag>(syringe, d => d.injectionDragRotation = new Vector3(0, 0, 30));
        face = Box("Face", null, 600, 800);
        Add<oxygenMaskCollide>(face, c => { c.oxygenGas = Add<ParticleSystem>(Make("Gas")); c.originalParent = tray; c.Hint = Im(hints[0]); });
        ampule = Box("Ampule", null, 1000, 200);
        Slide(ampule);
        Add<injectionCollision>(ampule, c => { c.originalParent = tray; c.injectionFillImages = new[] { Spr("Fill0"), Spr("Fill1") }; c.Hint = Im(hints[2]); });
        chest = Box("Chest", null, 600, 500);
        GameObject ecg = Make("ECG");
        Slide(ecg);
        // The stethoscope's collision holds the two beats, the ECG and the ampule, so the chest
        // step is where the ampule becomes reachable.
        Add<stethoscopeCollision>(chest, c => { c.greenbeat = Slide(Make("GreenBeat")); c.bluebeat = Slide(Make("BlueBeat")); c.ECGMachine = ecg;
            c.injectionAmpule = ampule; c.originalParent = tray; c.Hint = Im(hints[1]); });
        arm = Box("Arm", null, 300, 500);
        // The arm is handed panel, so panel must already exist here; Build makes it before calling
        // BuildPreOp, and Inject waits for it to become active.
        Add<injectionPrickCollision>(arm, c => { c.originalParent = tray; c.BrainSurgeryPanel = panel;
            c.injectionEmptyingImages = new[] { Spr("Empty0"), Spr("Empty1") }; c.collisionRotation = new Vector3(0, 0, 90); c.Hint = Im(hints[3]); });
        Add<ToolRegulator>(Make("ToolRegulator"), r => { r.trayTools = new[] { mask, stetho, syringe }; r.Tray = tray; });
        // The pain face starts disabled; the arm fact asserts it is still disabled after an empty
        // syringe reaches the arm.
        pain = Img("Pain", null, enabled: false);
        Add<ExpressionController>(Make("Expressions"), e => e.Pain = pain);
        Add<EyeBlink>(Make("Eyes"), e => { e.eyeHalfClose = Img("EyeHalf", null, enabled: false); e.eyeFullClose = Img("EyeFull", null, enabled: false); });
    }

    /// <summary>
    /// Builds the scissor stage and the hair trimming: cut the bandage, carry each half to its slot
    /// on the sliding holder, then trim.
    /// </summary>
    void BuildScissorAndTrim()
    {
        // Index 0 is the main bandage hint, 1 the left half and 2 the right half.
        GameObject[] hints = Hints("BandageHint", 3);
        scissor = Tool("Scissor", panelTray, "scissor", new[] { hints[0] }, new[] { hints[1], hints[2] });
        Image scissorChild = Under(scissor, "ScissorDrag");
        Add<scissorDragBrianSurgery>(scissor, d => d.dragImage = scissorChild);
        // The holder is kept both as a field, for SlidIn, and as a local that the collision
        // setters capture.
        GameObject holder = bandageHolder = At("BandageHolder", panel, 900, 300);
        Slide(holder);
        slotL = Box("SlotL", holder, 840, 300);
        slotR = Box("SlotR", holder, 960, 300);
        halfL = Box("BandageLeft", panel, 300, 450, tag: "bandageLeft", active: false);
        halfR = Box("BandageRight", panel, 300, 750, tag: "bandageRight", active: false);
        // Pass 0 wires slotL with halfL and pass 1 slotR with halfR; every slot and half shares
        // the scissor's drag child.
        for (int i = 0; i < 2; i++)
        {
            GameObject slot = i == 0 ? slotL : slotR;
            // Slot images start disabled; the scissor fact asserts slotL's stays disabled when the
            // scissor is dropped on it before the bandage is cut.
            Im(slot).enabled = false;
            Add<scissorPutCollision>(slot, c => { c.bandageHolder = holder; c.scissorChild = scissorChild.gameObject; c.scissorOriginalSprite = new Sprite(); });
            Add<scissorCollisionBrainSurgery>(i == 0 ? halfL : halfR, c => { c.hint = hints[i + 1]; c.scissorChild = scissorChild.gameObject; c.scissorHoldingBandageSprite = new Sprite(); });
        }
        bandage = Box("Bandage", panel, 300, 600);
        // The cut collision holds both halves, the holder, the open and close scissor sprites and
        // two offsets: collisionPosition 100 to the left and scissorDestinationPosition 100 to the
        // right.
        Add<scissorCutCollisionBrainSurgery>(bandage, c => { c.originalParent = panelTray; c.bandageHolder = holder; c.bandageLeft = halfL;
            c.bandageRight = halfR; c.bandageMainHint = hints[0]; c.collisionPosition = new Vector3(-100, 0, 0);
            c.scissorDestinationPosition = new Vector3(100, 0, 0); c.targetScissorChild = scissorChild; c.scissorOpen = Spr("Open");
            c.scissorClose = Spr("Close"); });
        // The trimmer icon has no tag and no hints; the trimming itself is done by pressing on
        // trimmer with the mouse in PlayOperation.
        trimIcon = Tool("TrimmerIcon", panelTray, null, new GameObject[0]);

        // The masking parent and its background start inactive, and PlayOperation waits for the
        // masking parent to go inactive again once trimming ends.
        GameObject hair = Make("HairMaskingParent", panel, active: false), bg = Make("MaskingBG", panel, active: false);
        Box("MaskImage", hair, 1200, 600, 300, "MaskImage");
        // Three mask colliders at x 1200 and y 500, 600 and 700; the stroke in PlayOperation from
        // y 200 to 700 at x 1200 crosses each, and collidersCount is set to this length, 3.
        maskColliders = new[] { 500, 600, 700 }.Select(y => Box("MaskCollider" + y, hair, 1200, y, 100, "MaskCollider")).ToArray();
        GameObject maskHair = Make("MaskHair", hair), circleParent = Make("Circles", hair);
        Add<SpriteRenderer>(maskHair);
        // The trimmer starts inactive under its dock at (1200, 200), the point where PlayOperation
        // presses the mouse.
        trimmer = Box("BottomTool", At("TrimmerDock", panel, 1200, 200), 1200, 200, active: false);
        Add<SpriteRenderer>(trimmer);
        Add<TweenScale>(trimmer);
        Add<TrimmerTool>(trimmer, t => { t.circleGO = Make("Circle"); t.circleParent = circleParent; t.maskHairGO = maskHair;
            t.hairParticle = Make("HairParticle", null, active: false); t.bgForMasking = bg; t.bottomGOForMasking = trimmer;
            t.maskingParentGO = hair; t.collidersCount = maskColliders.Length; });
        // The fade overlay starts inactive; PlayOperation asserts its canvas alpha reaches 1 after
        // trimming.
        Add<hairTrimmingController>(Make("HairTrimming", panel), h => { h.HairMaskingParent = hair; h.BottomTool = trimmer; h.MaskingBG = bg;
            h.FadeImageFromRendererCanvas = Img("TrimFade", panel, active: false).gameObject;
            h.hairImageFromOriginalCanvas = Img("Hair", panel).gameObject; });
    }

    /// <summary>
    /// Builds marker, scalpel, cotton and plier stages; index 0 to 3 of the hints follow that
    /// order.
    /// </summary>
    void BuildCutAndClean()
    {
        GameObject[] hints = Hints("CutHint", 4);
        marker = Tool("Marker", panelTray, "marker", new[] { hints[0] });
        Add<markerDrag>(marker, d => d.dragImage = Under(marker, "MarkerDrag"));
        markTarget = Box("MarkTarget", panel, 600, 600);
        // Animators on the targets are added disabled while each collision gets its own
        // controller.
        Add<Animator>(markTarget, a => a.enabled = false);
        Add<markerCollision>(markTarget, c => { c.MarkingDraw = new RuntimeAnimatorController(); c.originalParent = panelTray; c.markerHint = hints[0]; });
        scalpel = Tool("Scalpel", panelTray, "scalpel", new[] { hints[1] });
        Add<scalpelDrag>(scalpel, d => d.dragImage = Under(scalpel, "ScalpelDrag"));
        cutTarget = Box("CutTarget", panel, 650, 600);
        Add<Animator>(cutTarget, a => a.enabled = false);
        Add<scalpelCollision>(cutTarget, c => { c.ScalpelCut = new RuntimeAnimatorController(); c.originalParent = panelTray;
            c.scalpelHint = hints[1]; c.markingImage = Img("Marking", panel); c.brainImage = brain; c.skinInjuryImage = Img("SkinInjury", panel);
            c.skinInjuryCut = Spr("SkinCut"); });
        cotton = Tool("Cotton", panelTray, "cotton", new[] { hints[2] });
        Add<cottonDrag>(cotton, d => d.secondImage = Under(cotton, "CottonBloody"));
        blood = Box("Blood", panel, 600, 650);
        // The bloody cotton image is enabled but fully transparent, alpha 0, so it shows nothing
        // at first.
        Image cottonBlood = Under(cotton, "CottonBlood", true);
        cottonBlood.color = new Color(1, 1, 1, 0);
        Add<bloodCollision>(blood, c => { c.cottonBlood = cottonBlood.gameObject; c.cottonbloodhint = hints[2]; });
        plier = Tool("Plier", panelTray, "plier", new[] { hints[3] });
        // The plier's drag parent starts inactive and holds the two plier images.
        GameObject plierParent = Make("PlierDrag", plier, active: false);
        Add<plierDrag>(plier, d => { d.dragParent = plierParent; d.plierImage1 = Under(plierParent, "Plier1"); d.plierImage2 = Under(plierParent, "Plier2"); });
        dish = Box("Dish", panel, 900, 150);
        Slide(dish);
        shrapnel = Box("Shrapnel", panel, 700, 600);
        // Shrapnel and dish point at each other: the pick collision knows the dish and the dish's
        // collision knows the shrapnel.
        Add<plierPickCollision>(shrapnel, c => { c.steelHolder = dish; c.steelShrapnelHint = hints[3]; });
        Add<plierCollision>(dish, c => c.steelChunk = shrapnel);
    }

    /// <summary>
    /// Builds the bone stages: skin flap with the tweezer, six red bones to the red dish, six white
    /// bones onto the head, then the steel plate.
    /// </summary>
    void BuildBones()
    {
        // Index 0 and 5 form the tweezer's first hint set and 1 its second; 2 goes to red bones, 3
        // to white bones, 4 to the steel plate.
        GameObject[] hints = Hints("BoneHint", 6);
        tweezer = Tool("Tweezer", panelTray, "tweezer", new[] { hints[0], hints[5] }, new[] { hints[1] });
        Add<tweezerDrag>(tweezer, d => d.dragImage = Under(tweezer, "TweezerDrag"));
        redDish = Box("RedBoneDish", panel, 1600, 150);
        skinPlate = Box("SkinPlate", panel, 1400, 150);
        whiteTray = At("WhiteBoneTray", panel, 1600, 400);
        plateHolder = At("SteelPlateHolder", panel, 1400, 400);
        screwHolder = At("ScrewHolder", panel, 800, 100);
        // Four holders slide with the default setting; plateHolder gets 0.2f, as skinHolder does
        // later.
        foreach (GameObject holder in new[] { redDish, skinPlate, whiteTray, screwHolder }) Slide(holder);
        Slide(plateHolder, 0.2f);
        flap = Box("Flap", panel, 500, 700);
        Add<tweezerCollision>(flap, c => { c.tweezerHoldingSkin = Spr("TweezerSkin"); c.skinPlate = skinPlate; c.skinTweezerHint = hints[0]; });
        // Red bones sit at x 450 to 650, 40 apart, y 850; white bones at x 1525 to 1675, 30 apart,
        // under whiteTray; both with colliders off.
        redBones = Enumerable.Range(0, 6).Select(i => Hinted(Box("RedBone" + i, panel, 450 + 40 * i, 850, tag: "boneRed", colliderOn: false), new[] { hints[2] })).ToArray();
        whiteBones = Enumerable.Range(0, 6).Select(i => Hinted(Box("WhiteBone" + i, whiteTray, 1525 + 30 * i, 400, tag: "whiteBone", colliderOn: false), new[] { hints[3] })).ToArray();
        for (int i = 0; i < 6; i++)
        {
            // Red bones start without raycast; skinCollision holds these images, and PlayOperation
            // asserts redBones[0] takes touches once the skin is on its plate.
            Im(redBones[i]).raycastTarget = false;
            Add<boneredDrag>(redBones[i]);
            // The formula spaces attach points 30 apart, from -75 for i = 0 to 75 for i = 5.
            Add<boneWhiteDrag>(whiteBones[i], d => d.boneAttachPosition = new Vector3(-75 + 30 * i, 0, 0));
        }
        Add<skinCollision>(skinPlate, c => { c.redBoneArrayForRaycastEnable = redBones.Select(Im).ToArray(); c.skin = Under(skinPlate, "PlateSkin");
            c.tweezerWithoutSkinImage = Spr("TweezerEmpty"); c.redBoneHolder = redDish; c.tweezerPutHint = hints[1]; });
        Add<boneRedCollision>(redDish, c => { c.boneWhiteTray = whiteTray; c.redboneHint = hints[2]; });
        boneHead = Box("BoneHead", panel, 700, 750);
        Add<bonePieceCollision>(boneHead, c => { c.boneWhiteTray = whiteTray; c.steelplateHolder = plateHolder; c.whiteBoneHint = hints[3]; });
        steelPlate = Hinted(Box("SteelPlate", plateHolder, 1400, 400, tag: "steelPlate", colliderOn: false), new[] { hints[4] });
        Add<steelplateDrag>(steelPlate);
        plateHead = Box("PlateHead", panel, 750, 750);
        // The plate's collision knows screwHolder, which is why PlayOperation waits for
        // screwHolder to slide after the plate step.
        Add<steelPlateCollision>(plateHead, c => { c.steelholder = plateHolder; c.screwHolder = screwHolder; c.steelplateHint = hints[4]; });
    }

    /// <summary>
    /// Builds the closing stages: screws and drilling in seven holes, clean skin, thirteen staples
    /// and piodine.
    /// </summary>
    void BuildClose()
    {
        // Three closing hints (screw, clean skin, piodine), one drill hint per hole and one stitch
        // hint per stitch.
        GameObject[] hints = Hints("CloseHint", 3), drillHints = Hints("DrillHint", 7), stitchHints = Hints("StitchHint", 13);
        drill = Tool("Drill", panelTray, null, drillHints);
        // The drill's scale pulse is added disabled.
        Add<TweenScale>(drill, t => t.enabled = false);
        screw = Hinted(Box("Screw", screwHolder, 800, 100, tag: "screw", colliderOn: false), new[] { hints[0] });
        Add<screwDrag>(screw);
        // Holes at x 500 to 1100, 100 apart, y 900, tagged screwFit; one collider array is shared
        // by all seven screwCollisions.
        holes = Enumerable.Range(0, 7).Select(i => Box("Hole" + i, panel, 500 + 100 * i, 900, tag: "screwFit")).ToArray();
        BoxCollider2D[] holeColliders = holes.Select(h => h.GetComponent<BoxCollider2D>()).ToArray();
        for (int i = 0; i < 7; i++)
        {
            // Hole images start disabled; the full play asserts every one is enabled at the end.
            Im(holes[i]).enabled = false;
            Add<TweenRotation>(holes[i], t => t.enabled = false);
            Add<screwCollision>(holes[i], c => { c.drillImage = Im(drill); c.screwHolder = screwHolder; c.screwHint = hints[0]; c.drillingHint = drillHints[i]; c.screwColliders = holeColliders; });
        }
        GameObject stitchesParent = Make("Stitches", panel);
        skinHolder = At("CleanSkinHolder", panel, 1700, 700);
        Slide(skinHolder, 0.2f);
        Add<drillDrag>(drill, d => d.dragImage = Under(drill, "DrillDrag"));
        Add<drillCollision>(drill, c => { c.originalParent = panelTray; c.cleanskinHolder = skinHolder; c.screwPosition = new Vector3(0, 60, 0); });
        // Stitches at x 300 to 900, 50 apart, y 1000; isScale is true for odd indexes, 6 of the
        // 13.
        stitches = Enumerable.Range(0, 13).Select(i => Box("Stitch" + i, stitchesParent, 300 + 50 * i, 1000, 30, "stitch")).ToArray();
        for (int i = 0; i < 13; i++)
        {
            Im(stitches[i]).enabled = false;
            Add<positionRotationInformationScript>(stitches[i], p => { p.hint = stitchHints[i]; p.position = new Vector3(0, -30, 0); p.isScale = i % 2 == 1; });
        }
        // The stapler shares all stitch hints and starts without raycast.
        stapler = Tool("Stapler", panelTray, null, stitchHints);
        Im(stapler).raycastTarget = false;
        GameObject staplerOpen = Under(stapler, "StaplerOpen").gameObject, hook = Make("StaplerHook", stapler);
        staplerOpen.SetActive(false);
        Add<TweenRotation>(hook, t => t.enabled = false);
        Add<staplerDrag>(stapler, d => d.dragObject = staplerOpen);
        // wound is the stapler's piodine collider and, later, the piodine target.
        wound = Box("Wound", panel, 600, 400);
        Add<staplerCollision>(stapler, c => { c.staplerHook = hook; c.originalParent = panelTray; c.piodineCollider = wound; });
        cleanSkin = Hinted(Box("CleanSkin", skinHolder, 1700, 700, colliderOn: false), new[] { hints[1] });
        Add<cleanskinDrag>(cleanSkin);
        Add<cleanskinCollision>(cleanSkin, c => { c.stitchesParent = stitchesParent; c.cleanskinHolder = skinHolder; c.cleanskinHint = hints[1];
            c.stapler = Im(stapler); c.brainImage = brain; c.headCutImage = Img("HeadCut", panel); });
        patient = Box("Patient", panel, 700, 500, tag: "patient");
        // The piodine tool is an image under panelTray; its jar child carries the piodine tag, and
        // the wound's collision returns to piodine rather than panelTray.
        piodine = Hinted(Img("Piodine", panelTray, 100, 0, active: false).gameObject, new[] { hints[2] });
        GameObject jar = Box("PiodineJar", piodine, 100, 0, tag: "piodine", colliderOn: false, active: false);
        Add<piodineDrag>(piodine, d => { d.dragImage = jar; d.capImage = Under(piodine, "Cap").gameObject; });
        Image paste = Img("Paste", panel);
        // The paste starts at zero scale.
        paste.transform.localScale = Vector3.zero;
        Add<piodineCollision>(wound, c => { c.originalParent = piodine; c.piodineHint = hints[2]; c.brainSurgeryPanel = panel;
            c.pourImage = Img("Pour", panel); c.piodinepasteImage = paste; c.piodineTiltJarImage = Spr("JarTilted");
            c.piodineOriginalJarImage = Spr("Jar"); c.piodineRotation = 30; });
    }

    /// <summary>
    /// The panel comes first and inactive, and brain before the stages, because pre-op and later
    /// stages are handed both.
    /// </summary>
    void Build()
    {
        panel = Make("BrainSurgeryPanel", null, active: false);
        panelTray = At("PanelTray", panel, 100, 0);
        Slide(panelTray);
        brain = Img("Brain", panel, enabled: false);
        BuildPreOp();
        BuildScissorAndTrim();
        BuildCutAndClean();
        BuildBones();
        BuildClose();
        // The ten panel tools, in the order PlayOperation uses them.
        GameObject[] tools = { scissor, trimIcon, marker, scalpel, cotton, plier, tweezer, drill, stapler, piodine };
        regulator = Add<toolRegulatorBrainPanel>(Make("ToolRegulatorBrainPanel", panel), r => { r.arrayOfTools = tools; r.panelTray = panelTray; });
    }

    /// <summary>
    /// A pre-op tool is ready when shown, taking touches, and the ToolRegulator's scale pulse is
    /// complete.
    /// </summary>
    static bool PreOpReady(GameObject tool)
    {
        return tool.activeInHierarchy && Im(tool).raycastTarget && Singleton<ToolRegulator>.Instance.tweenScaleComplete;
    }

    /// <summary>Waits, as the player does, until the panel's next tool is in the tray and done pulsing.</summary>
    void Next(GameObject tool) { RunUntil(() => tool.activeInHierarchy && regulator.tweenScaleComplete); }

    /// <summary>Waits until a holder has slid in.</summary>
    static void SlidIn(GameObject holder)
    {
        TweenPosition slide = holder.GetComponent<TweenPosition>();
        // Done when local y is at or above to.y less 0.01, e.g. to.y 300 passes at 299.99; every
        // object waited on here was passed to Slide.
        RunUntil(() => holder.transform.localPosition.y >= slide.to.y - 0.01f);
    }

    /// <summary>
    /// Mask onto face, stethoscope onto chest, each after the tool is ready, then waits until the
    /// syringe is.
    /// </summary>
    void ReachSyringe()
    {
        RunUntil(() => PreOpReady(mask));
        DragOnto(mask.GetComponent<oxygenMaskDrag>(), face);
        RunUntil(() => PreOpReady(stetho));
        DragOnto(stetho.GetComponent<stethoscopeDrag>(), chest);
        RunUntil(() => PreOpReady(syringe));
    }

    /// <summary>The syringe filled at the ampule and pricked into the arm, until the operation panel opens.</summary>
    void Inject()
    {
        injectionDrag drag = syringe.GetComponent<injectionDrag>();
        DragOnto(drag, ampule);
        // After each drop the syringe must take touches again before the tap.
        RunUntil(() => Im(syringe).raycastTarget);
        Tap(ampule.GetComponent<injectionCollision>(), "siphon");
        // Four seconds pass between the siphon and the arm drag.
        Engine.Run(4f);
        DragOnto(drag, arm);
        RunUntil(() => Im(syringe).raycastTarget);
        Tap(arm.GetComponent<injectionPrickCollision>(), "inject");
        RunUntil(() => panel.activeSelf);
    }

    /// <summary>
    /// Plays every panel stage in the order of the tool array, waiting for each tool or holder
    /// before its drag.
    /// </summary>
    void PlayOperation()
    {
        Next(scissor);
        scissorDragBrianSurgery cut = scissor.GetComponent<scissorDragBrianSurgery>();
        DragOnto(cut, bandage);
        SlidIn(bandageHolder);
        // Left half, left slot, right half, right slot, with half a second before each.
        foreach (GameObject target in new[] { halfL, slotL, halfR, slotR }) { Engine.Run(0.5f); DragOnto(cut, target); }
        Next(trimIcon);
        // One stroke up the column of hair spots; the trimmer is then sent home back across them.
        Input.mousePosition = trimmer.transform.position;
        // The button is held for the whole stroke: y runs 200 to 700 in steps of 20, 26 steps, one
        // frame each.
        Engine.MouseButton = true;
        for (float y = 200; y <= 700; y += 20) { Input.mousePosition = new Vector3(1200, y, 0); Engine.Step(); }
        Engine.MouseButton = false;
        hairTrimmingController trim = Singleton<hairTrimmingController>.Instance;
        RunUntil(() => !trim.HairMaskingParent.activeSelf);
        // The overlay faded in once, so it covers the screen when the trimming view goes.
        Assert.Equal(1f, Im(trim.FadeImageFromRendererCanvas).canvasAlpha, 3);
        Next(marker);
        DragOnto(marker.GetComponent<markerDrag>(), markTarget);
        Next(scalpel);
        DragOnto(scalpel.GetComponent<scalpelDrag>(), cutTarget);
        Next(cotton);
        // Cotton is dabbed at most 12 times, stopping once the blood's collider is off.
        for (int i = 0; i < 12 && blood.GetComponent<BoxCollider2D>().enabled; i++) { DragOnto(cotton.GetComponent<cottonDrag>(), blood); Engine.Run(0.5f); }
        Next(plier);
        DragOnto(plier.GetComponent<plierDrag>(), shrapnel);
        // The dish must slide in and 0.4 s pass before the shrapnel is dropped.
        SlidIn(dish);
        Engine.Run(0.4f);
        DragOnto(plier.GetComponent<plierDrag>(), dish);
        Next(tweezer);
        DragOnto(tweezer.GetComponent<tweezerDrag>(), flap);
        // Using the tweezer on the flap turns off all of its first hint set.
        Assert.DoesNotContain(tweezer.GetComponent<HintController>().hints, h => Im(h).enabled);
        SlidIn(skinPlate);
        Engine.Run(0.4f);
        DragOnto(tweezer.GetComponent<tweezerDrag>(), skinPlate);
        SlidIn(redDish);
        Assert.True(Im(redBones[0]).raycastTarget);
        foreach (GameObject bone in redBones) DragOnto(bone.GetComponent<boneredDrag>(), redDish);
        SlidIn(whiteTray);
        foreach (GameObject bone in whiteBones) DragOnto(bone.GetComponent<boneWhiteDrag>(), boneHead);
        SlidIn(plateHolder);
        DragOnto(steelPlate.GetComponent<steelplateDrag>(), plateHead);
        Next(drill);
        SlidIn(screwHolder);
        // Every hole first gets a screw, 0.4 s apart; only then does the drill take touches and go
        // over all holes, 1.6 s apart.
        foreach (GameObject hole in holes) { DragOnto(screw.GetComponent<screwDrag>(), hole); Engine.Run(0.4f); }
        RunUntil(() => Im(drill).raycastTarget);
        foreach (GameObject hole in holes) { DragOnto(drill.GetComponent<drillDrag>(), hole); Engine.Run(1.6f); }
        SlidIn(skinHolder);
        DragOnto(cleanSkin.GetComponent<cleanskinDrag>(), patient);
        Next(stapler);
        // Each of the 13 stitches gets a staple, with 2 s after each.
        foreach (GameObject stitch in stitches) { DragOnto(stapler.GetComponent<staplerDrag>(), stitch); Engine.Run(2f); }
        Next(piodine);
        DragOnto(piodine.GetComponent<piodineDrag>(), wound);
    }

    [Fact]
    public void BrainSurgeryPlaysFromTheOxygenMaskToTheFinalPopup()
    {
        Build();
        ReachSyringe();
        Inject();
        PlayOperation();
        Engine.Run(13f);
        // After 13 more seconds all 7 holes and 13 stitches must show.
        Assert.True(holes.Concat(stitches).All(g => Im(g).enabled));
        AssertLevelEnded(Level);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// Taps before contact and an empty syringe on the arm must change nothing; the normal
    /// injection must still work afterwards.
    /// </summary>
    [Fact]
    public void TheArmTakesOnlyTheFilledSyringeAndTheTapsWaitForTheirContact()
    {
        Build();
        ReachSyringe();
        Tap(arm.GetComponent<injectionPrickCollision>(), "inject");
        Tap(ampule.GetComponent<injectionCollision>(), "siphon");
        DragOnto(syringe.GetComponent<injectionDrag>(), arm);
        Engine.Run(1f);
        // The syringe keeps its tag, the arm its collider, and the pain face stays off.
        Assert.Equal("injectionTool", syringe.tag);
        Assert.True(arm.GetComponent<BoxCollider2D>().enabled);
        Assert.False(pain.enabled);
        Inject();
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// A scissor drop made before the pulse ends must not cut; a drop on a slot before cutting
    /// leaves it unchanged, and only one half is carried at a time.
    /// </summary>
    [Fact]
    public void TheScissorWaitsForItsPulseAndCarriesOneBandageHalfAtATime()
    {
        Build();
        ReachSyringe();
        Inject();
        RunUntil(() => scissor.activeInHierarchy);
        // Half a second after the scissor shows, its pulse is not yet complete, so this drop must
        // leave the bandage collider enabled.
        Engine.Run(0.5f);
        scissorDragBrianSurgery cut = scissor.GetComponent<scissorDragBrianSurgery>();
        DragOnto(cut, bandage);
        Assert.True(bandage.GetComponent<BoxCollider2D>().enabled);
        Next(scissor);
        DragOnto(cut, slotL);
        Engine.Run(0.5f);
        Assert.False(Im(slotL).enabled);
        DragOnto(cut, bandage);
        SlidIn(bandageHolder);
        foreach (GameObject half in new[] { halfL, halfR }) { Engine.Run(0.5f); DragOnto(cut, half); }
        // Dropping on halfR while holding halfL must leave halfR in place.
        Assert.True(halfR.activeSelf);
        foreach (GameObject target in new[] { slotL, halfR, slotR }) { Engine.Run(0.5f); DragOnto(cut, target); }
        Next(trimIcon);
        Assert.Empty(Engine.Errors);
    }
}
