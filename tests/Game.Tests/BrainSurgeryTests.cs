// The brain surgery (scenes/brain_finger.md part A) as its scene holds it: the pre-op on
// ToolRegulator, then the operation in BrainSurgeryPanel on toolRegulatorBrainPanel, played as a
// player drags and taps.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BrainSurgeryTests : SurgeryTest
{
    const int Level = 1;
    GameObject tray, mask, face, stetho, chest, syringe, ampule, arm, panel, panelTray;
    GameObject scissor, bandage, halfL, halfR, slotL, slotR, trimIcon, trimmer, marker, markTarget, scalpel, cutTarget;
    GameObject cotton, blood, plier, shrapnel, dish, tweezer, flap, skinPlate, redDish, boneHead, steelPlate, plateHead;
    GameObject bandageHolder, whiteTray, plateHolder, skinHolder, screwHolder, screw, drill, cleanSkin, patient, stapler, piodine, wound;
    Image brain;
    GameObject[] maskColliders, redBones, whiteBones, holes, stitches;
    toolRegulatorBrainPanel regulator;

    public BrainSurgeryTests() : base(Level) { }

    static void RunUntil(Func<bool> done, float limit = 20)
    {
        for (float t = 0; !done(); t += 0.02f) { Assert.True(t < limit, "the game never got there"); Engine.Step(); }
    }

    static Image Under(GameObject parent, string name, bool enabled = false)
    {
        Vector3 p = parent.transform.position;
        return Img(name, parent, p.x, p.y, enabled: enabled);
    }

    static Image[] Sprites(string name, int n)
    {
        return Enumerable.Range(0, n).Select(i => { Image im = Img(name + i, null, enabled: false); im.sprite = new Sprite(); return im; }).ToArray();
    }

    static GameObject At(string name, GameObject parent, float x, float y)
    {
        GameObject go = Make(name, parent);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>A tray tool: hidden, collider off, resting at local zero under its tray, with its hints.</summary>
    static GameObject Tool(string name, GameObject parent, string tag, GameObject[] hints, GameObject[] hints2 = null)
    {
        Vector3 p = parent.transform.position;
        GameObject go = Box(name, parent, p.x, p.y, tag: tag, colliderOn: false, active: false);
        Add<HintController>(go, h => { h.hints = hints; h.hints2 = hints2 ?? new GameObject[0]; });
        return go;
    }

    static GameObject[] Hints(string name, int n) { return Enumerable.Range(0, n).Select(i => Hint(name + i)).ToArray(); }

    static Image Im(GameObject go) { return go.GetComponent<Image>(); }

    void BuildPreOp()
    {
        tray = At("Tray", null, 100, 0);
        Slide(tray);
        GameObject maskHint = Hint("MaskHint"), stethoHint = Hint("StethoHint"), ampuleHint = Hint("AmpuleHint"), armHint = Hint("ArmHint");
        mask = Tool("OxygenMask", tray, "oxygenTool", new[] { maskHint });
        Add<oxygenMaskDrag>(mask, d => d.dragImage = Under(mask, "MaskDrag"));
        stetho = Tool("Stethoscope", tray, "stethoscopeTool", new[] { stethoHint });
        Add<stethoscopeDrag>(stetho, d => d.dragImage = Under(stetho, "StethoDrag"));
        syringe = Tool("Syringe", tray, "injectionTool", new[] { ampuleHint }, new[] { armHint });
        Add<injectionDrag>(syringe, d => d.injectionDragRotation = new Vector3(0, 0, 30));
        face = Box("Face", null, 600, 800);
        Add<oxygenMaskCollide>(face, c => { c.oxygenGas = Add<ParticleSystem>(Make("Gas")); c.originalParent = tray; c.Hint = Im(maskHint); });
        ampule = Box("Ampule", null, 1000, 200);
        Slide(ampule);
        Add<injectionCollision>(ampule, c => { c.originalParent = tray; c.injectionFillImages = Sprites("Fill", 3); c.Hint = Im(ampuleHint); });
        chest = Box("Chest", null, 600, 500);
        Add<stethoscopeCollision>(chest, c =>
        {
            c.greenbeat = Slide(Make("GreenBeat"));
            c.bluebeat = Slide(Make("BlueBeat"));
            c.ECGMachine = Make("ECG");
            Slide(c.ECGMachine);
            c.injectionAmpule = ampule;
            c.originalParent = tray;
            c.Hint = Im(stethoHint);
        });
        arm = Box("Arm", null, 300, 500);
        Add<injectionPrickCollision>(arm, c =>
        {
            c.originalParent = tray;
            c.BrainSurgeryPanel = panel;
            c.injectionEmptyingImages = Sprites("Empty", 3);
            c.collisionRotation = new Vector3(0, 0, 90);
            c.Hint = Im(armHint);
        });
        Add<ToolRegulator>(Make("ToolRegulator"), r => { r.trayTools = new[] { mask, stetho, syringe }; r.Tray = tray; });
        Add<ExpressionController>(Make("Expressions"), e => e.Pain = Img("Pain", null, enabled: false));
        Add<EyeBlink>(Make("Eyes"), e => { e.eyeHalfClose = Img("EyeHalf", null, enabled: false); e.eyeFullClose = Img("EyeFull", null, enabled: false); });
    }

    void BuildScissorAndTrim()
    {
        GameObject mainHint = Hint("BandageHint"), leftHint = Hint("LeftHint"), rightHint = Hint("RightHint");
        scissor = Tool("Scissor", panelTray, "scissor", new[] { mainHint }, new[] { leftHint, rightHint });
        Image scissorChild = Under(scissor, "ScissorDrag");
        Add<scissorDragBrianSurgery>(scissor, d => d.dragImage = scissorChild);
        GameObject holder = bandageHolder = At("BandageHolder", panel, 900, 300);
        Slide(holder);
        slotL = Box("SlotL", holder, 840, 300);
        slotR = Box("SlotR", holder, 960, 300);
        foreach (GameObject slot in new[] { slotL, slotR })
        {
            Im(slot).enabled = false;
            Add<scissorPutCollision>(slot, c => { c.bandageHolder = holder; c.scissorChild = scissorChild.gameObject; c.scissorOriginalSprite = new Sprite(); });
        }
        halfL = Box("BandageLeft", panel, 300, 450, tag: "bandageLeft", active: false);
        halfR = Box("BandageRight", panel, 300, 750, tag: "bandageRight", active: false);
        foreach (var (half, hint) in new[] { (halfL, leftHint), (halfR, rightHint) })
            Add<scissorCollisionBrainSurgery>(half, c => { c.hint = hint; c.scissorChild = scissorChild.gameObject; c.scissorHoldingBandageSprite = new Sprite(); });
        bandage = Box("Bandage", panel, 300, 600);
        Add<scissorCutCollisionBrainSurgery>(bandage, c =>
        {
            c.originalParent = panelTray;
            c.bandageHolder = holder;
            c.bandageLeft = halfL;
            c.bandageRight = halfR;
            c.bandageMainHint = mainHint;
            c.collisionPosition = new Vector3(-100, 0, 0);
            c.scissorDestinationPosition = new Vector3(100, 0, 0);
            c.targetScissorChild = scissorChild;
            c.scissorOpen = Sprites("Open", 1)[0];
            c.scissorClose = Sprites("Close", 1)[0];
        });
        trimIcon = Tool("TrimmerIcon", panelTray, null, new GameObject[0]);

        GameObject hair = Make("HairMaskingParent", panel, active: false), bg = Make("MaskingBG", panel, active: false);
        Box("MaskImage", hair, 1200, 600, 300, "MaskImage");
        maskColliders = new[] { 1120, 1200, 1280 }.Select(x => Box("MaskCollider" + x, hair, x, 600, 20, "MaskCollider")).ToArray();
        GameObject maskHair = Make("MaskHair", hair), circleParent = Make("Circles", hair), dock = At("TrimmerDock", panel, 1200, 200);
        Add<SpriteRenderer>(maskHair);
        trimmer = Box("BottomTool", dock, 1200, 200, active: false);
        Add<SpriteRenderer>(trimmer);
        Add<TweenScale>(trimmer);
        Add<TrimmerTool>(trimmer, t =>
        {
            t.circleGO = Make("Circle");
            t.circleParent = circleParent;
            t.maskHairGO = maskHair;
            t.hairParticle = Make("HairParticle", null, active: false);
            t.bgForMasking = bg;
            t.bottomGOForMasking = trimmer;
            t.maskingParentGO = hair;
            t.collidersCount = maskColliders.Length;
        });
        Add<hairTrimmingController>(Make("HairTrimming", panel), h =>
        {
            h.HairMaskingParent = hair;
            h.BottomTool = trimmer;
            h.MaskingBG = bg;
            h.FadeImageFromRendererCanvas = Img("TrimFade", panel, active: false).gameObject;
            h.hairImageFromOriginalCanvas = Img("Hair", panel).gameObject;
        });
    }

    void BuildCutAndClean()
    {
        GameObject markHint = Hint("MarkHint"), cutHint = Hint("CutHint"), bloodHint = Hint("BloodHint"), shrapnelHint = Hint("ShrapnelHint");
        marker = Tool("Marker", panelTray, "marker", new[] { markHint });
        Add<markerDrag>(marker, d => d.dragImage = Under(marker, "MarkerDrag"));
        markTarget = Box("MarkTarget", panel, 600, 600);
        Add<Animator>(markTarget, a => a.enabled = false);
        Add<markerCollision>(markTarget, c => { c.MarkingDraw = new RuntimeAnimatorController(); c.originalParent = panelTray; c.markerHint = markHint; });
        scalpel = Tool("Scalpel", panelTray, "scalpel", new[] { cutHint });
        Add<scalpelDrag>(scalpel, d => d.dragImage = Under(scalpel, "ScalpelDrag"));
        cutTarget = Box("CutTarget", panel, 650, 600);
        Add<Animator>(cutTarget, a => a.enabled = false);
        Add<scalpelCollision>(cutTarget, c =>
        {
            c.ScalpelCut = new RuntimeAnimatorController();
            c.originalParent = panelTray;
            c.scalpelHint = cutHint;
            c.markingImage = Img("Marking", panel);
            c.brainImage = brain;
            c.skinInjuryImage = Img("SkinInjury", panel);
            c.skinInjuryCut = Sprites("SkinCut", 1)[0];
        });
        cotton = Tool("Cotton", panelTray, "cotton", new[] { bloodHint });
        Add<cottonDrag>(cotton, d => d.secondImage = Under(cotton, "CottonBloody"));
        blood = Box("Blood", panel, 600, 650);
        Image cottonBlood = Under(cotton, "CottonBlood", true);
        cottonBlood.color = new Color(1, 1, 1, 0);
        Add<bloodCollision>(blood, c => { c.cottonBlood = cottonBlood.gameObject; c.cottonbloodhint = bloodHint; });
        plier = Tool("Plier", panelTray, "plier", new[] { shrapnelHint });
        GameObject plierParent = Make("PlierDrag", plier, active: false);
        Add<plierDrag>(plier, d => { d.dragParent = plierParent; d.plierImage1 = Under(plierParent, "Plier1"); d.plierImage2 = Under(plierParent, "Plier2"); });
        dish = Box("Dish", panel, 900, 150);
        Slide(dish);
        shrapnel = Box("Shrapnel", panel, 700, 600);
        Add<plierPickCollision>(shrapnel, c => { c.steelHolder = dish; c.steelShrapnelHint = shrapnelHint; });
        Add<plierCollision>(dish, c => c.steelChunk = shrapnel);
    }

    void BuildBones()
    {
        GameObject flapHint = Hint("FlapHint"), putHint = Hint("PutHint"), redHint = Hint("RedBoneHint"), whiteHint = Hint("WhiteBoneHint"), plateHint = Hint("PlateHint");
        tweezer = Tool("Tweezer", panelTray, "tweezer", new[] { flapHint }, new[] { putHint });
        Add<tweezerDrag>(tweezer, d => d.dragImage = Under(tweezer, "TweezerDrag"));
        redDish = Box("RedBoneDish", panel, 1600, 150);
        skinPlate = Box("SkinPlate", panel, 1400, 150);
        whiteTray = At("WhiteBoneTray", panel, 1600, 400);
        plateHolder = At("SteelPlateHolder", panel, 1400, 400);
        screwHolder = At("ScrewHolder", panel, 800, 100);
        foreach (GameObject holder in new[] { redDish, skinPlate, whiteTray, screwHolder }) Slide(holder);
        Slide(plateHolder, 0.2f);
        flap = Box("Flap", panel, 500, 700);
        Add<tweezerCollision>(flap, c => { c.tweezerHoldingSkin = Sprites("TweezerSkin", 1)[0]; c.skinPlate = skinPlate; c.skinTweezerHint = flapHint; });
        redBones = Enumerable.Range(0, 6).Select(i => Box("RedBone" + i, panel, 450 + 40 * i, 850, tag: "boneRed", colliderOn: false)).ToArray();
        whiteBones = Enumerable.Range(0, 6).Select(i => Box("WhiteBone" + i, whiteTray, 1525 + 30 * i, 400, tag: "whiteBone", colliderOn: false)).ToArray();
        for (int i = 0; i < 6; i++)
        {
            Im(redBones[i]).raycastTarget = false;
            Add<boneredDrag>(redBones[i]);
            Add<HintController>(redBones[i], h => h.hints = new[] { redHint });
            Vector3 attach = new Vector3(-75 + 30 * i, 0, 0);
            Add<boneWhiteDrag>(whiteBones[i], d => d.boneAttachPosition = attach);
            Add<HintController>(whiteBones[i], h => h.hints = new[] { whiteHint });
        }
        Add<skinCollision>(skinPlate, c =>
        {
            c.redBoneArrayForRaycastEnable = redBones.Select(Im).ToArray();
            c.skin = Under(skinPlate, "PlateSkin");
            c.tweezerWithoutSkinImage = Sprites("TweezerEmpty", 1)[0];
            c.redBoneHolder = redDish;
            c.tweezerPutHint = putHint;
        });
        Add<boneRedCollision>(redDish, c => { c.boneWhiteTray = whiteTray; c.redboneHint = redHint; });
        boneHead = Box("BoneHead", panel, 700, 750);
        Add<bonePieceCollision>(boneHead, c => { c.boneWhiteTray = whiteTray; c.steelplateHolder = plateHolder; c.whiteBoneHint = whiteHint; });
        steelPlate = Box("SteelPlate", plateHolder, 1400, 400, tag: "steelPlate", colliderOn: false);
        Add<steelplateDrag>(steelPlate);
        Add<HintController>(steelPlate, h => h.hints = new[] { plateHint });
        plateHead = Box("PlateHead", panel, 750, 750);
        Add<steelPlateCollision>(plateHead, c => { c.steelholder = plateHolder; c.screwHolder = screwHolder; c.steelplateHint = plateHint; });
    }

    void BuildClose()
    {
        GameObject screwHint = Hint("ScrewHint"), skinHint = Hint("CleanSkinHint"), piodineHint = Hint("PiodineHint");
        GameObject[] drillHints = Hints("DrillHint", 7), stitchHints = Hints("StitchHint", 13);
        drill = Tool("Drill", panelTray, null, drillHints);
        Add<TweenScale>(drill, t => t.enabled = false);
        screw = Box("Screw", screwHolder, 800, 100, tag: "screw", colliderOn: false);
        Add<screwDrag>(screw);
        Add<HintController>(screw, h => h.hints = new[] { screwHint });
        holes = Enumerable.Range(0, 7).Select(i => Box("Hole" + i, panel, 500 + 100 * i, 900, tag: "screwFit")).ToArray();
        BoxCollider2D[] holeColliders = holes.Select(h => h.GetComponent<BoxCollider2D>()).ToArray();
        for (int i = 0; i < 7; i++)
        {
            GameObject drillingHint = drillHints[i];
            Im(holes[i]).enabled = false;
            Add<TweenRotation>(holes[i], t => t.enabled = false);
            Add<screwCollision>(holes[i], c => { c.drillImage = Im(drill); c.screwHolder = screwHolder; c.screwHint = screwHint; c.drillingHint = drillingHint; c.screwColliders = holeColliders; });
        }
        GameObject stitchesParent = Make("Stitches", panel);
        skinHolder = At("CleanSkinHolder", panel, 1700, 700);
        Slide(skinHolder, 0.2f);
        Add<drillDrag>(drill, d => d.dragImage = Under(drill, "DrillDrag"));
        Add<drillCollision>(drill, c => { c.originalParent = panelTray; c.cleanskinHolder = skinHolder; c.screwPosition = new Vector3(0, 60, 0); });
        stitches = Enumerable.Range(0, 13).Select(i => Box("Stitch" + i, stitchesParent, 300 + 50 * i, 1000, 30, "stitch")).ToArray();
        for (int i = 0; i < 13; i++)
        {
            GameObject hint = stitchHints[i];
            bool flipped = i % 2 == 1;
            Im(stitches[i]).enabled = false;
            Add<positionRotationInformationScript>(stitches[i], p => { p.hint = hint; p.position = new Vector3(0, -30, 0); p.isScale = flipped; });
        }
        stapler = Tool("Stapler", panelTray, null, stitchHints);
        Im(stapler).raycastTarget = false;
        GameObject staplerOpen = Under(stapler, "StaplerOpen").gameObject, hook = Make("StaplerHook", stapler);
        staplerOpen.SetActive(false);
        Add<TweenRotation>(hook, t => t.enabled = false);
        Add<staplerDrag>(stapler, d => d.dragObject = staplerOpen);
        wound = Box("Wound", panel, 600, 400);
        Add<staplerCollision>(stapler, c => { c.staplerHook = hook; c.originalParent = panelTray; c.piodineCollider = wound; });
        cleanSkin = Box("CleanSkin", skinHolder, 1700, 700, colliderOn: false);
        Add<cleanskinDrag>(cleanSkin);
        Add<HintController>(cleanSkin, h => h.hints = new[] { skinHint });
        Add<cleanskinCollision>(cleanSkin, c =>
        {
            c.stitchesParent = stitchesParent;
            c.cleanskinHolder = skinHolder;
            c.cleanskinHint = skinHint;
            c.stapler = Im(stapler);
            c.brainImage = brain;
            c.headCutImage = Img("HeadCut", panel);
        });
        patient = Box("Patient", panel, 700, 500, tag: "patient");
        piodine = Img("Piodine", panelTray, 100, 0, active: false).gameObject;
        GameObject jar = Box("PiodineJar", piodine, 100, 0, tag: "piodine", colliderOn: false, active: false);
        Add<HintController>(piodine, h => h.hints = new[] { piodineHint });
        Add<piodineDrag>(piodine, d => { d.dragImage = jar; d.capImage = Under(piodine, "Cap").gameObject; });
        Image paste = Img("Paste", panel);
        paste.transform.localScale = Vector3.zero;
        Add<piodineCollision>(wound, c =>
        {
            c.originalParent = piodine;
            c.piodineHint = piodineHint;
            c.brainSurgeryPanel = panel;
            c.pourImage = Img("Pour", panel);
            c.piodinepasteImage = paste;
            c.piodineTiltJarImage = Sprites("JarTilted", 1)[0];
            c.piodineOriginalJarImage = Sprites("Jar", 1)[0];
            c.piodineRotation = 30;
        });
    }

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
        regulator = Add<toolRegulatorBrainPanel>(Make("ToolRegulatorBrainPanel", panel), r =>
        {
            r.arrayOfTools = new[] { scissor, trimIcon, marker, scalpel, cotton, plier, tweezer, drill, stapler, piodine };
            r.panelTray = panelTray;
        });
    }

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
        RunUntil(() => holder.transform.localPosition.y >= slide.to.y - 0.01f);
    }

    void PlayPreOp()
    {
        RunUntil(() => PreOpReady(mask));
        DragOnto(mask.GetComponent<oxygenMaskDrag>(), face);
        RunUntil(() => PreOpReady(stetho));
        DragOnto(stetho.GetComponent<stethoscopeDrag>(), chest);
        RunUntil(() => PreOpReady(syringe));
        injectionDrag drag = syringe.GetComponent<injectionDrag>();
        DragOnto(drag, ampule);
        RunUntil(() => Im(syringe).raycastTarget);
        Tap(ampule.GetComponent<injectionCollision>(), "siphon");
        Engine.Run(4f);
        DragOnto(drag, arm);
        RunUntil(() => Im(syringe).raycastTarget);
        Tap(arm.GetComponent<injectionPrickCollision>(), "inject");
    }

    void PlayOperation()
    {
        Next(scissor);
        scissorDragBrianSurgery cut = scissor.GetComponent<scissorDragBrianSurgery>();
        DragOnto(cut, bandage);
        SlidIn(bandageHolder);
        foreach (GameObject target in new[] { halfL, slotL, halfR, slotR }) { Engine.Run(0.5f); DragOnto(cut, target); }
        Next(trimIcon);
        foreach (GameObject spot in maskColliders) { MouseDragOnto(trimmer, spot); Engine.Run(0.4f); }
        Next(marker);
        DragOnto(marker.GetComponent<markerDrag>(), markTarget);
        Next(scalpel);
        DragOnto(scalpel.GetComponent<scalpelDrag>(), cutTarget);
        Next(cotton);
        for (int i = 0; i < 12 && blood.GetComponent<BoxCollider2D>().enabled; i++) { DragOnto(cotton.GetComponent<cottonDrag>(), blood); Engine.Run(0.5f); }
        Next(plier);
        DragOnto(plier.GetComponent<plierDrag>(), shrapnel);
        SlidIn(dish);
        Engine.Run(0.2f);
        DragOnto(plier.GetComponent<plierDrag>(), dish);
        Next(tweezer);
        DragOnto(tweezer.GetComponent<tweezerDrag>(), flap);
        SlidIn(skinPlate);
        Engine.Run(0.2f);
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
        foreach (GameObject hole in holes) { DragOnto(screw.GetComponent<screwDrag>(), hole); Engine.Run(0.4f); }
        RunUntil(() => Im(drill).raycastTarget);
        foreach (GameObject hole in holes) { DragOnto(drill.GetComponent<drillDrag>(), hole); Engine.Run(1.6f); }
        SlidIn(skinHolder);
        DragOnto(cleanSkin.GetComponent<cleanskinDrag>(), patient);
        Next(stapler);
        foreach (GameObject stitch in stitches) { DragOnto(stapler.GetComponent<staplerDrag>(), stitch); Engine.Run(2f); }
        Next(piodine);
        DragOnto(piodine.GetComponent<piodineDrag>(), wound);
    }

    [Fact]
    public void BrainSurgeryPlaysFromTheOxygenMaskToTheFinalPopup()
    {
        Build();
        PlayPreOp();
        PlayOperation();
        Engine.Run(13f);
        Assert.True(holes.Concat(stitches).All(g => Im(g).enabled));
        AssertLevelEnded(Level);
        Assert.Empty(Engine.Errors);
    }
}
