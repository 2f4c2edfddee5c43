// The finger surgery: the ToolRegulator tray (scissors, tissue, finger dish, magnifier), then the
// cell-joining panel (toolRegulatorPanel: cell joiner and laser, five rounds) to the final popup.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each [Fact] gets a new instance, so the base constructor for level 2 and then Build run again
/// and every test starts from a freshly built scene. The tray part is played by PlayTray, and each
/// of the five panel rounds by PlayCell and Fuse.
/// </summary>
public class FingerSurgeryTests : SurgeryTest
{
    const int Level = 2;
    /// <summary>
    /// Pad i is paired with BottomTags[i] and top pad i with TopTags[i]. PlayCell checks that the
    /// joiner's tag becomes BottomTags[i] while it carries a cell, so the order here must match the
    /// order of the pads.
    /// </summary>
    static readonly string[] BottomTags = { "bottombackleft", "bottombackright", "bottomfrontleft", "bottomfrontright", "midcellbottom" };
    static readonly string[] TopTags = { "topbackleft", "topbackright", "topfrontleft", "topfrontright", "midcelltop" };

    Component scissors, tissue, dish, magnifier, joiner, laser;
    GameObject bandage, plate, blood, hand, finger, panel;
    Image halfLeft, halfRight, normalFinger;
    /// <summary>
    /// These arrays are indexed by round, 0 to 4, and are filled by the second loop in Build. Entry
    /// i of each belongs to the same column of the panel.
    /// </summary>
    readonly GameObject[] bottoms = new GameObject[5], tops = new GameObject[5], targets = new GameObject[5];
    readonly Image[] towers = new Image[5];

    public FingerSurgeryTests() : base(Level) { Build(); }

    /// <summary>An object at a world position.</summary>
    /// <summary>A hidden Image at the parent's origin (a drag image, a sprite holder).</summary>
    static Image Child(string name, GameObject parent, bool active = true)
    {
        // The image comes back disabled and is moved to the parent's origin, whatever position Img
        // gave it. The active flag is applied last, so an inactive child is still fully set up.
        Image image = Img(name, parent, enabled: false);
        image.transform.localPosition = Vector3.zero;
        image.gameObject.SetActive(active);
        return image;
    }

    /// <summary>
    /// Only the top-pad and laser hints are built this way, so they start with isDone set. The
    /// bottom-pad hints are made with a plain Hint and do not.
    /// </summary>
    static GameObject DoneHint(string name)
    {
        GameObject hint = Hint(name);
        hint.GetComponent<hintItem>().isDone = true;
        return hint;
    }

    /// <summary>A tool resting at its tray's origin, inactive, collider off, with its hints.</summary>
    static GameObject Tool(string name, GameObject tray, string tag, GameObject[] hints, GameObject[] hints2 = null)
    {
        // The position is set to zero again after Box, so the tool rests exactly on its tray's
        // origin. When no second hint list is given, hints2 becomes an empty array rather than
        // null.
        GameObject go = Box(name, tray, 0, 0, tag: tag, colliderOn: false, active: false);
        go.transform.localPosition = Vector3.zero;
        Add<HintController>(go, h => { h.hints = hints; h.hints2 = hints2 ?? new GameObject[0]; });
        return go;
    }

    /// <summary>
    /// Each Add runs its setter at once, so every object a setter refers to must already exist. For
    /// example, halfLeft and halfRight are set before the scissors' collision receives them, and
    /// panel exists before the magnifier's collision is told about it.
    /// </summary>
    void Build()
    {
        // The tray part: the bandage with its two halves, the plate, the blood spot, the hand.
        GameObject tray = At("Tray", Canvas, 0, -400), holder = At("HolderPlate", Canvas, 300, -200);
        Slide(tray);
        Slide(holder);
        bandage = Box("Bandage", Canvas, -300, 100, tag: "bandage");
        GameObject bandageHint = Hint("BandageHint", bandage);
        // Each half starts with its Image disabled. The hint made here becomes the half's first
        // child, and the scissors' hints2 read it later with GetChild(0).
        GameObject HalfAt(string side, float x)
        {
            GameObject half = Box("Bandage" + side, Canvas, x, 100, tag: "bandage" + side);
            half.GetComponent<Image>().enabled = false;
            Hint(side + "HalfHint", half);
            return half;
        }
        GameObject left = HalfAt("Left", -380), right = HalfAt("Right", -220);
        halfLeft = left.GetComponent<Image>();
        halfRight = right.GetComponent<Image>();
        plate = Box("Plate", holder, 300, -200, tag: "plate");
        Add<plateController>(plate, p => { p.bandageLeft = Child("PlateLeft", plate); p.bandageRight = Child("PlateRight", plate); });
        blood = Box("Blood", Canvas, 0, 200);
        GameObject bloodHint = Hint("BloodHint");
        // The tissue's blood image has no parent and starts fully transparent (alpha 0).
        Image tissueBlood = Img("TissueBlood", null);
        tissueBlood.color = new Color(1, 1, 1, 0);
        Add<tissueCollision>(blood, c => { c.hint = bloodHint; c.tissueBlood = tissueBlood; });
        hand = Box("Hand", Canvas, 300, 200);
        GameObject handHint = Hint("HandHint"), magnifierHint = Hint("MagnifierHint");
        normalFinger = Child("NormalFinger", hand);
        Add<fingerCollision>(hand, c => { c.hint = handHint; c.normalFinger = normalFinger; });
        // The panel starts inactive. PlayTray expects it to be active only after the magnifier's
        // step.
        panel = Make("CellJoinPanel", Canvas, active: false);

        // The tray tools.
        GameObject s = Tool("Scissors", tray, null, new[] { bandageHint }, new[] { left.transform.GetChild(0).gameObject, right.transform.GetChild(0).gameObject });
        Image blade = Child("ScissorChild", s);
        scissors = Add<scissorDrag>(s, d => d.dragImage = blade);
        Add<scissorsCollision>(s, c =>
        {
            c.targetScissorChild = blade.gameObject;
            c.originalParent = tray;
            c.scissorOpen = Child("Open", s);
            c.scissorClose = Child("Close", s);
            c.scissorHoldingBandageLeft = Child("HoldingLeft", s);
            c.scissorHoldingBandageRight = Child("HoldingRight", s);
            c.bandageLeft = halfLeft;
            c.bandageRight = halfRight;
            c.scissorDestinationPosition = new Vector3(0, -60, 0);
        });
        GameObject t = Tool("Tissue", tray, "tissueTool", new[] { bloodHint });
        Image wipe = Child("TissueDrag", t, active: false);
        tissue = Add<tissueDrag>(t, d => { d.dragImage = wipe; d.bloodyTissueImage = Child("Bloody", wipe.gameObject); });
        GameObject f = Tool("FingerDish", tray, null, new[] { handHint });
        // The finger is a child of the dish tool, and its Image is the dish's drag image. After
        // the drop, PlayTray checks that the finger has been reparented under the hand.
        finger = Box("Finger", f, 0, 0, tag: "finger", colliderOn: false);
        finger.transform.localPosition = Vector3.zero;
        dish = Add<fingerDishDrag>(f, d =>
        {
            d.dragImage = finger.GetComponent<Image>();
            d.dishImage = Child("Dish", f);
            d.dishFilledImage = Child("DishFilled", f);
        });
        GameObject m = Tool("Magnifier", tray, null, new[] { magnifierHint });
        magnifier = Add<magnifyingToolDrag>(m, d => d.dragImage = Child("MagnifierDrag", m));
        Add<magnifyingCollision>(m, c => { c.magnifyingHintGAMEOBJECT = magnifierHint; c.cellJoinPanel = panel; c.originalParent = tray; });
        // The tray tools are listed as scissors, tissue, dish, magnifier, which is the order
        // PlayTray uses them in.
        Add<ToolRegulator>(Make("ToolRegulator"), r =>
        {
            r.trayTools = new[] { s, t, f, m };
            r.Tray = tray;
            r.holderPlate = holder;
        });

        // The cell panel: joiner and laser on its tray; five bottom pads, top pads and laser targets.
        GameObject panelTray = At("PanelTray", panel, 0, -400);
        Slide(panelTray);
        var bottomHints = new GameObject[5];
        var topHints = new GameObject[5];
        var laserHints = new GameObject[5];
        // Each of the five rounds gets three hints: a bottom-pad hint, a top-pad hint and a laser
        // hint, with the last two built done.
        for (int i = 0; i < 5; i++)
        {
            bottomHints[i] = Hint("BottomHint" + i);
            topHints[i] = DoneHint("TopHint" + i);
            laserHints[i] = DoneHint("LaserHint" + i);
        }
        // The joiner's first hint list is the five bottom hints and its second list is the five
        // top hints. The laser tool receives only the laser hints.
        GameObject j = Tool("CellJoiner", panelTray, "celljoiner", bottomHints, topHints);
        Image carry = Child("JoinerDrag", j, active: false);
        joiner = Add<cellJoinerDrag>(j, d =>
        {
            d.dragImage = carry;
            d.spark1 = Child("Spark1", j);
            d.spark2 = Child("Spark2", j);
            d.sparkChildImage = Child("Spark", carry.gameObject);
        });
        GameObject l = Tool("Laser", panelTray, "laserTool", laserHints);
        Image beam = Child("LaserDrag", l, active: false);
        laser = Add<laserDrag>(l, d => { d.dragImage = beam; d.laserBeamImage = Child("Beam", beam.gameObject); });
        for (int i = 0; i < 5; i++)
        {
            int k = i;
            // The pads are 240 apart and centred on 0: i from 0 to 4 gives x = -480, -240, 0, 240,
            // 480. Top pads sit at y 200 and laser targets at y 260 in the same columns.
            float x = -480 + 240 * i;
            bottoms[i] = Box("Bottom" + i, panel, x, 0, tag: BottomTags[i]);
            Add<cellJoinerCollision>(bottoms[i], c =>
            {
                // Bottom pad k gets bottom hint k as its hint and top hint k as its correspondent,
                // which ties each bottom pad to its own top pad.
                c.hint = bottomHints[k].GetComponent<Image>();
                c.correspondentHint = topHints[k].GetComponent<Image>();
                c.cellJoinerTool = j;
            });
            tops[i] = Box("Top" + i, panel, x, 200, tag: TopTags[i]);
            // Each tower starts inactive with zero scale. PlayCell expects tower i to be active
            // once cell i is set on top pad i.
            towers[i] = Img("Tower" + i, tops[i], x, 200, active: false);
            towers[i].transform.localScale = Vector3.zero;
            Add<celljoinerTopCollision>(tops[i], c =>
            {
                c.cellTowerImage = towers[k];
                c.hint = topHints[k].GetComponent<Image>();
                // Top pad k is handed laser hint k, and that hint also belongs to laser target k.
                c.hintLaser = laserHints[k];
            });
            targets[i] = Box("LaserTarget" + i, panel, x, 260);
            Add<laserCollision>(targets[i], c =>
            {
                c.hint = laserHints[k];
                c.originalParent = panelTray;
                c.cellPanel = panel;
                // Each target names itself as the parent to bring in front. Fuse then expects the
                // laser's parent to be that target.
                c.ParentToBeBoughtInFront = targets[k];
            });
        }
        Add<toolRegulatorPanel>(Make("ToolRegulatorPanel", panel), r => { r.panelTray = panelTray; r.laser = l; r.cellJoiner = j; });
    }

    /// <summary>The player drags a tool that can be touched (shown and taking raycasts) onto the target.</summary>
    static void Use(Component drag, GameObject target)
    {
        // This fails with the tool's name if the tool is inactive in the hierarchy or does not
        // take raycasts. That catches a step the game has not yet unlocked, before the drag is
        // sent.
        Image image = drag.GetComponent<Image>();
        Assert.True(image.gameObject.activeInHierarchy && image.raycastTarget, drag.name + " cannot be touched");
        DragOnto(drag, target);
    }

    /// <summary>The tray part, from the scissors to the magnifier's fade into the open cell panel.</summary>
    void PlayTray()
    {
        // The fixed waits let each timed step of the game finish before the next drag.
        Engine.Run(2.5f);
        Use(scissors, bandage);
        Engine.Run(4.5f);
        // The first cut shows both halves and hides the whole bandage.
        Assert.True(halfLeft.enabled && halfRight.enabled && !bandage.GetComponent<Image>().enabled);
        // Each half is cut off and then carried onto the plate. The plate then shows both of its
        // bandage images.
        foreach (Image half in new[] { halfLeft, halfRight })
        {
            Use(scissors, half.gameObject);
            Engine.Run(0.5f);
            Assert.False(half.enabled);
            Use(scissors, plate);
            Engine.Run(0.5f);
        }
        plateController onPlate = plate.GetComponent<plateController>();
        Assert.True(onPlate.bandageLeft.enabled && onPlate.bandageRight.enabled);
        Engine.Run(2.5f);

        // The tissue wipes the blood up to 12 times and stops once the blood's collider is
        // disabled. The alpha check after the loop fails if 12 wipes were not enough.
        for (int i = 0; i < 12 && blood.GetComponent<BoxCollider2D>().enabled; i++)
        {
            Use(tissue, blood);
            Engine.Run(0.5f);
        }
        Assert.Equal(0f, blood.GetComponent<Image>().color.a);
        Engine.Run(2.5f);

        Use(dish, hand);
        Assert.Same(hand.transform, finger.transform.parent);
        Assert.True(normalFinger.enabled);
        Engine.Run(2.5f);

        // The magnifier is dropped on the finger, which is now a child of the hand. After the wait
        // the cell panel must be open.
        Use(magnifier, finger);
        Engine.Run(3f);
        Assert.True(panel.activeSelf);
    }

    /// <summary>One round: a cell from bottom pad i onto top pad i, then the laser onto target i.</summary>
    void PlayCell(int i)
    {
        // While it carries a cell, the joiner holds the bottom pad's tag. Once the cell is set on
        // the top pad, its tag is back to "celljoiner".
        Use(joiner, bottoms[i]);
        Assert.Equal(BottomTags[i], joiner.tag);
        Engine.Run(0.5f);
        Use(joiner, tops[i]);
        Assert.True(towers[i].gameObject.activeSelf);
        Assert.Equal("celljoiner", joiner.tag);
        Engine.Run(2f);
        Fuse(i);
    }

    /// <summary>The laser onto target i; the joiner is back when the laser is done.</summary>
    void Fuse(int i)
    {
        // The drop onto target i must reparent the laser under that target. The wait then lets the
        // laser finish before the next round.
        Use(laser, targets[i]);
        Assert.Same(targets[i].transform, laser.transform.parent);
        Engine.Run(4.5f);
    }

    [Fact]
    public void FingerSurgeryPlaysFromTheScissorsToTheFinalPopup()
    {
        // All five rounds are played. After the wait the panel must be closed and the level ended,
        // with no engine errors logged.
        PlayTray();
        for (int i = 0; i < 5; i++) PlayCell(i);
        Engine.Run(7f);
        Assert.False(panel.activeSelf);
        AssertLevelEnded(Level);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ACellCountsOnlyOnItsOwnTopPadAndTheLaserOnlyOnTheArmedTarget()
    {
        PlayTray();
        // Carrying cell 0, the joiner takes no second cell and is not set on top pad 1.
        Use(joiner, bottoms[0]);
        Engine.Run(0.5f);
        Use(joiner, bottoms[1]);
        Engine.Run(0.5f);
        // The second pad's collider is still enabled and the tag is still cell 0's, so the second
        // pad was not taken.
        Assert.True(bottoms[1].GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(BottomTags[0], joiner.tag);
        Use(joiner, tops[1]);
        Engine.Run(2f);
        // On the wrong top pad, the collider stays on, tower 1 stays hidden and the laser does not
        // appear.
        Assert.True(tops[1].GetComponent<BoxCollider2D>().enabled);
        Assert.False(towers[1].gameObject.activeSelf);
        Assert.False(laser.gameObject.activeSelf);

        // On its own pad it counts; the laser then fuses only target 0, which that pad armed.
        Use(joiner, tops[0]);
        Engine.Run(2f);
        // Target 1 was not armed, so its collider stays on and the laser is not reparented under
        // it.
        Use(laser, targets[1]);
        Engine.Run(0.5f);
        Assert.True(targets[1].GetComponent<BoxCollider2D>().enabled);
        Assert.NotSame(targets[1].transform, laser.transform.parent);
        // After the fuse the joiner is back. The panel is still open because four rounds remain.
        Fuse(0);
        Assert.True(joiner.gameObject.activeSelf);
        Assert.True(panel.activeSelf);
        Assert.Empty(Engine.Errors);
    }
}
