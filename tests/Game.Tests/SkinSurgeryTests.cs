// The skin surgery: the oxygen mask on ToolRegulator, whose second tray entry is the surgery
// panel; its toolRegulatorBrainPanel brings the tools; the fifth bandage strip ends the level.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SkinSurgeryTests : SurgeryTest
{
    /// <summary>
    /// The level number is passed to the base setup, names the scene loaded for the replay, and is
    /// the level whose successor must be unlocked.
    /// </summary>
    const int Level = 5;
    /// <summary>
    /// Build fills these fields and Play drives them; the replay test calls Build again, which
    /// replaces them with the new scene's objects.
    /// </summary>
    GameObject panel, face, skin, marking, wound, pickup, dish, blood, outerBlood, holder, innerSkin;
    GameObject[] points, strips;
    oxygenMaskDragChin mask;
    piodineDragSkinSurgery piodine;
    markerDragSkinSurgery marker;
    scalpelDragSkinSurgery scalpel;
    tweezerDragSkinSurgery tweezer;
    cottonDragSkinSurgery cotton, cotton2;
    cleanskinDragSkinSurgery graft;
    stitchtoolDragSkinSurgery needle;
    bandageDragSkinSurgery bandage;

    public SkinSurgeryTests() : base(Level) { }

    /// <summary>A tray tool at (x, 0) on the panel, hidden until the regulator brings it, with its held image and home.</summary>
    T Tool<T>(string name, string tag, float x, GameObject[] hints) where T : MonoBehaviour
    {
        // Tools start inactive with their collider off. All three hint lists share one array
        // unless the caller overrides them later.
        GameObject go = Box(name, panel, x, 0, tag: tag, colliderOn: false, active: false);
        if (hints != null) Add<HintController>(go, h => h.hints = h.hints2 = h.hints3 = hints);
        T drag = Add<T>(go);
        // The field is set by reflection because each drag type declares its own
        // stationaryPosition. A tool's home is its local position on the panel.
        typeof(T).GetField("stationaryPosition").SetValue(drag, go.transform.localPosition);
        // The held image is looked up as dragImage or else secondImage, and it is only filled when
        // that field is an Image. Piodine's dragImage is not an Image, so Build sets it by hand.
        FieldInfo held = typeof(T).GetField("dragImage") ?? typeof(T).GetField("secondImage");
        if (held?.FieldType == typeof(Image)) held.SetValue(drag, Img(name + "Held", go, x, 0, enabled: false));
        return drag;
    }

    /// <summary>A target with its hint, on the panel unless given (row y = 600 unless given).</summary>
    GameObject Target(string name, float x, out GameObject hint, float y = 600, string tag = null, GameObject parent = null)
    {
        // The hint and the target both go on the given parent, or on the panel when none is given.
        // Targets default to the row y = 600.
        hint = Hint(name + "Hint", parent ?? panel);
        return Box(name, parent ?? panel, x, y, tag: tag);
    }

    static Image Pic(string name, GameObject parent, bool enabled = true) { return Img(name, parent, enabled: enabled); }

    /// <summary>The blood the cotton takes up: clear until it wipes.</summary>
    static GameObject Stain(Component cotton)
    {
        Image stain = Pic(cotton.name + "Blood", cotton.gameObject);
        // Alpha zero makes the stain invisible until the wiping script changes its color.
        stain.color = new Color(1, 1, 1, 0);
        return stain.gameObject;
    }

    /// <summary>The level's own objects, as loading the scene creates them.</summary>
    void Build()
    {
        GameObject root = Make("SkinScene");
        // The panel has no parent and starts inactive. It is the ToolRegulator's second tray
        // entry, after the mask, so it only appears once the mask step is done.
        panel = Img("SkinSurgeryPanel", null, active: false).gameObject;
        GameObject tray = Make("Tray", root), panelTray = Make("PanelTray", panel);
        Slide(tray); Slide(panelTray);

        face = Target("Face", 0, out GameObject faceHint, parent: root);
        GameObject maskGo = Box("Mask", root, 0, 0, tag: "oxygenTool", colliderOn: false, active: false);
        Add<HintController>(maskGo, h => h.hints = new[] { faceHint });
        mask = Add<oxygenMaskDragChin>(maskGo, m => m.dragImage = Img("MaskHeld", maskGo, enabled: false));
        // The face gets the oxygen gas particles and the hint image that the mask collision uses.
        Add<oxygenMaskCollideSkinSurgery>(face, o =>
        {
            o.oxygenGas = Add<ParticleSystem>(Make("Gas", face));
            o.originalParent = root;
            o.Hint = faceHint.GetComponent<Image>();
        });
        Add<ToolRegulator>(Make("ToolRegulator", root), r => { r.Tray = tray; r.trayTools = new[] { maskGo, panel }; });

        skin = Target("Skin", 100, out GameObject skinHint);
        piodine = Tool<piodineDragSkinSurgery>("Piodine", null, 100, new[] { skinHint });
        piodine.dragImage = Box("Jar", piodine.gameObject, 100, 0, tag: "piodine", colliderOn: false, active: false);
        piodine.capImage = Img("Cap", piodine.gameObject, 100, 0, enabled: false).gameObject;
        piodine.stationaryPosition = Vector3.zero;
        piodine.capPosition = new Vector3(0, 30, 0);
        Add<piodineCollisionSkinSurgery>(skin, p =>
        {
            p.originalParent = piodine.gameObject;
            p.piodineHint = skinHint;
            p.pourImage = Pic("Pour", skin);
            p.pourImage.fillAmount = 0;
            p.piodinepasteImage = Pic("Paste", skin);
            p.piodineTiltJarImage = Pic("TiltJar", skin, false);
            p.piodineOriginalJarImage = Pic("Jar", skin, false);
            p.piodineRotation = 40;
        });

        marking = Target("Marking", 200, out GameObject markHint);
        marker = Tool<markerDragSkinSurgery>("Marker", "marker", 200, new[] { markHint });
        marker.markerRotation = new Vector3(0, 0, 30);
        // The animators start disabled and get empty controllers. The collision scripts are
        // expected to switch them on when the tool lands.
        Add<Animator>(marking, a => a.enabled = false);
        Add<markerCollisionSkinSurgery>(marking, m =>
        {
            m.MarkingDraw = new RuntimeAnimatorController();
            m.originalParent = panel;
            m.markerHint = markHint;
        });

        wound = Target("Wound", 300, out GameObject cutHint);
        scalpel = Tool<scalpelDragSkinSurgery>("Scalpel", "scalpel", 300, new[] { cutHint });
        Add<Animator>(wound, a => a.enabled = false);
        Add<scalpelWoundCollisionSkinSurgery>(wound, s =>
        {
            s.ScalpelCut = new RuntimeAnimatorController();
            s.originalParent = panel;
            s.scalpelHint = cutHint;
            s.markingImage = marking.GetComponent<Image>();
            s.infectedSkinImage = Pic("Infected", wound);
            s.infectedSkinCut = Pic("InfectedCut", wound, false);
        });

        pickup = Target("InfectedSkin", 400, out GameObject pickHint);
        dish = Target("Dish", 500, out GameObject putHint);
        // The tweezer has two pick-up hints; its second list is then replaced by the dish hint.
        // Its third list keeps the pick-up array that Tool shared.
        tweezer = Tool<tweezerDragSkinSurgery>("Tweezer", "tweezer", 400, new[] { pickHint, Hint("PickHint2", panel) });
        tweezer.GetComponent<HintController>().hints2 = new[] { putHint };
        Slide(dish);
        Add<tweezerCollisionSkinSurgery>(pickup, t => { t.tweezerHoldingSkin = Pic("Holding", pickup); t.skinPlate = dish; t.skinTweezerHint = pickHint; });
        Add<skinCollisionSkinSurgery>(dish, s => { s.skin = Pic("SkinInDish", dish, false); s.tweezerWithoutSkinImage = Pic("Empty", dish); s.tweezerPutHint = putHint; });

        // The clean skin sits in a holder at (800, -200) that slides 100 units up. Play waits for
        // that slide to stop before dragging the graft.
        holder = Make("CleanSkinHolder", panel);
        holder.transform.position = new Vector3(800, -200, 0);
        Slide(holder);
        blood = Target("InnerBlood", 600, out GameObject bloodHint);
        cotton = Tool<cottonDragSkinSurgery>("Cotton", "cotton", 600, new[] { bloodHint });
        Add<cottonCollisionSkinSurgery>(blood, c => { c.cottonBlood = Stain(cotton); c.cottonbloodhint = bloodHint; });
        outerBlood = Img("OuterBlood", panel, 700, 600).gameObject;
        // The outer blood uses a capsule collider instead of a box. Wipe looks up any Collider2D,
        // so it handles both shapes.
        Add<CapsuleCollider2D>(outerBlood, c => c.size = new Vector2(40, 40));
        GameObject[] outerHints = { Hint("OuterHint1", panel), Hint("OuterHint2", panel) };
        cotton2 = Tool<cottonDragSkinSurgery>("Cotton2", "cotton2", 700, outerHints);
        Add<cottonCollisionOuterBloodSkinSurgery>(outerBlood, c =>
        {
            c.cottonBlood = Stain(cotton2);
            c.cottonbloodhint1 = outerHints[0];
            c.cottonbloodhint2 = outerHints[1];
            c.cleanskinHolder = holder;
        });

        innerSkin = Target("InnerSkin", 800, out GameObject graftHint, tag: "innerskin");
        GameObject graftGo = Box("CleanSkin", holder, 800, -200, colliderOn: false);
        Add<HintController>(graftGo, h => h.hints = new[] { graftHint });
        graft = Add<cleanskinDragSkinSurgery>(graftGo);
        Add<cleanskinCollisionSkinSurgery>(graftGo, c =>
        {
            c.cleanskinHolder = holder;
            c.cleanskinHint = graftHint;
            c.kneeCutImage = Pic("KneeCut", panel);
        });

        // Eleven stitch points lie along y = 900 at x = 0, 100, …, 1000, with their images hidden.
        // The needle carries all eleven hints, one per point.
        GameObject[] pointHints = new GameObject[11];
        points = new GameObject[11];
        for (int i = 0; i < 11; i++)
        {
            points[i] = Target("Point" + i, i * 100, out pointHints[i], 900);
            points[i].GetComponent<Image>().enabled = false;
            GameObject hint = pointHints[i];
            // The point's hint is copied into a local in each loop pass, so the lambda keeps that
            // pass's value even if it runs after the loop variable moves on.
            Add<stitchtoolCollisionSkinSurgery>(points[i], s => { s.originalParent = panel; s.hint = hint; });
        }
        needle = Tool<stitchtoolDragSkinSurgery>("Needle", "stitchTool", 900, pointHints);

        GameObject[] stripHints = new GameObject[5];
        strips = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // Five strips along y = 1200, tagged bandage and starting empty at fill zero. Each
            // strip knows its number from 0 to 4, which sets its place in the order.
            strips[i] = Target("Strip" + i, i * 100, out stripHints[i], 1200, "bandage");
            strips[i].GetComponent<Image>().fillAmount = 0;
            // The number is copied for the same reason as the hint: the shared loop variable would
            // read 5 by the end of the loop.
            int n = i;
            GameObject hint = stripHints[i];
            Add<bandageCollisionInformation>(strips[i], b => { b.bandageNumber = n; b.tweenDestination = new Vector3(0, 50, 0); b.hint = hint; });
        }
        // The bandage has no tag and no HintController; its five one-strip hint lists come from
        // hintControllerIMPROVISED below.
        bandage = Tool<bandageDragSkinSurgery>("Bandage", null, 1000, null);
        Add<bandagecollisionSkinSurgery>(bandage.gameObject, b => { b.originalParent = panel; b.SkinSurgeryPanel = panel; });
        Add<hintControllerIMPROVISED>(bandage.gameObject, h =>
        {
            h.hints = new[] { stripHints[0] }; h.hints2 = new[] { stripHints[1] }; h.hints3 = new[] { stripHints[2] };
            h.hints4 = new[] { stripHints[3] }; h.hints5 = new[] { stripHints[4] };
        });

        Add<toolRegulatorBrainPanel>(panel, r =>
        {
            r.panelTray = panelTray;
            // These are the eight panel tools, listed in the same order as Play uses them.
            r.arrayOfTools = new Component[] { piodine, marker, scalpel, tweezer, cotton, cotton2, needle, bandage }.Select(c => c.gameObject).ToArray();
        });
    }

    /// <summary>Steps the clock until the condition holds (at most the given seconds) and says whether it came.</summary>
    /// <summary>Waits, as the player does, until the regulator has brought the tool and its pulse is over.</summary>
    static void WaitFor(Component tool)
    {
        // A tool counts as ready only when it is active and the panel regulator's scale pulse has
        // finished; RunUntil fails the test after 30 seconds.
        RunUntil(() => tool.gameObject.activeInHierarchy && Singleton<toolRegulatorBrainPanel>.Instance.tweenScaleComplete);
    }

    /// <summary>The player rubs the held cotton on and off the blood until the blood is clean, then lets go.</summary>
    static void Wipe(Component cotton, GameObject blood)
    {
        Collider2D stain = blood.GetComponent<Collider2D>();
        Tap(cotton, "beginDrag");
        // Each round drags onto the blood and then 100 units below it, so the cotton rubs on and
        // off. The loop ends once the blood's collider is disabled, or after 30 rounds.
        for (int i = 0; i < 30 && stain.enabled; i++)
            foreach (float dy in new[] { 0f, -100f })
            {
                Vector3 at = blood.transform.position;
                Input.mousePosition = new Vector3(at.x, at.y + dy, 0);
                Tap(cotton, "Drag");
            }
        Assert.False(stain.enabled, blood.name + " not clean");
        Tap(cotton, "endDrag");
    }

    /// <summary>The level from the mask to the last strip; with mistakes, the player first tries what the rules refuse.</summary>
    void Play(bool mistakes = false)
    {
        // The first 2 seconds pass before the player touches anything.
        Engine.Run(2f);
        DragOnto(mask, face);
        WaitFor(piodine);
        DragOnto(piodine, skin);
        if (mistakes)
        {
            // The marker is dragged as soon as it appears, before its pulse ends; the marking
            // collider staying enabled shows that the drop was refused.
            RunUntil(() => marker.gameObject.activeInHierarchy);
            DragOnto(marker, marking);
            Assert.True(marking.GetComponent<BoxCollider2D>().enabled, "the marker was taken before its pulse ended");
        }
        WaitFor(marker);
        DragOnto(marker, marking);
        WaitFor(scalpel);
        DragOnto(scalpel, wound);
        WaitFor(tweezer);
        if (mistakes)
        {
            // The tweezer dropped on the dish before holding skin must leave the dish empty. The
            // half second afterwards lets the tool settle before the correct pick-up.
            DragOnto(tweezer, dish);
            Assert.False(dish.GetComponent<skinCollisionSkinSurgery>().skin.enabled, "the empty tweezer filled the dish");
            Engine.Run(0.5f);
        }
        DragOnto(tweezer, pickup);
        // After picking up the skin, none of the pick-up hints may still be shown.
        Assert.DoesNotContain(tweezer.GetComponent<HintController>().hints, h => h.GetComponent<Image>().enabled);
        Engine.Run(0.5f);
        DragOnto(tweezer, dish);
        WaitFor(cotton);
        Wipe(cotton, blood);
        WaitFor(cotton2);
        Wipe(cotton2, outerBlood);
        // The graft is not one of the panel's tools, so WaitFor does not apply. The player waits
        // instead for the holder's slide to stop and the graft to be active.
        RunUntil(() => !holder.GetComponent<TweenPosition>().enabled && graft.gameObject.activeInHierarchy);
        DragOnto(graft, innerSkin);
        WaitFor(needle);
        // The points are stitched in array order, with 1.6 s given to each stitch.
        foreach (GameObject point in points)
        {
            DragOnto(needle, point);
            Engine.Run(1.6f);
        }
        WaitFor(bandage);
        if (mistakes)
        {
            // Strip 3 out of turn must stay empty.
            DragOnto(bandage, strips[3]);
            Assert.Equal(0f, strips[3].GetComponent<Image>().fillAmount);
            Engine.Run(0.5f);
        }
        // Strips in order 0 to 4 must each fill completely within 3.2 s. The final 9 s lets the
        // ending play out before the assertions.
        foreach (GameObject strip in strips)
        {
            DragOnto(bandage, strip);
            Engine.Run(3.2f);
            Assert.Equal(1f, strip.GetComponent<Image>().fillAmount);
        }
        Engine.Run(9f);
    }

    [Fact]
    public void PlaysFromTheMaskToThePopupAndAgainWhenTheLevelIsReplayed()
    {
        Build();
        Play();
        AssertLevelEnded(Level);
        Assert.False(panel.activeSelf);

        // The level chosen again: its scene loads, so its objects go; the services live on.
        SceneManager.LoadScene("Scene" + Level);
        Engine.Step();
        Assert.Null(FindPopup());
        selectionManager.gameplayNumber = Level;
        MyUtils.SetBool("gameplay-" + (Level + 1), false);
        ConsoliAds.Requests.Clear();
        BuildCommon();
        Build();
        Play();
        AssertLevelEnded(Level);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ToolsWaitForTheirPulseTheDishForTheSkinAndStripsForTheirTurn()
    {
        Build();
        Play(mistakes: true);
        AssertLevelEnded(Level);
        Assert.Empty(Engine.Errors);
    }
}
