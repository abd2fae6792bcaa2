/*
 * Tests the snap carousel, the layout group built in the editor, the vertical grid, the sprite
 * animation and the scale pulse. Everything is built under one canvas: the constructor places it
 * at the screen's centre and Dispose destroys it. Game.Run advances simulated seconds and
 * EngineHost.Frame advances a single frame, and the asserts read positions, scales and active
 * flags after those steps. Holders are made with false as the last argument to GameBuilder.Node
 * and activated later with SetActive(true), so their fields can be set before they run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CarouselAndEffectTests : IDisposable
{
    /// <summary>
    /// Parent of every object a test builds; destroying its GameObject in Dispose takes those
    /// children with it, so nothing carries over to the next test.
    /// </summary>
    readonly Canvas canvas;

    /// <summary>A canvas at the screen's centre in the started game's scene, with its camera and event system.</summary>
    public CarouselAndEffectTests()
    {
        // Game.Start does its work once per process and returns at once on later calls, so every
        // test instance can call it.
        Game.Start();
        canvas = GameBuilder.Node<Canvas>(null, "Canvas");
        // Half the screen width and height, for example (960, 540) on a 1920 by 1080 screen.
        canvas.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
    }

    public void Dispose() => UnityEngine.Object.Destroy(canvas.gameObject);

    /// <summary>
    /// Builds count children of the canvas named Item0, Item1 and so on, each with a RectTransform,
    /// and passes them to ScrollRectSnap.Create with the canvas and a unit vector; the OnSelect
    /// asserts compare these names.
    /// </summary>
    ScrollRectSnap Snap(int count)
    {
        var items = new List<GameObject>();
        for (int i = 0; i < count; i++)
        {
            items.Add(GameBuilder.Node(canvas.transform, "Item" + i, false));
            items[i].AddComponent<RectTransform>();
        }
        return ScrollRectSnap.Create(items, canvas, Vector3.one);
    }

    /// <summary>Added in the editor, with items put under its content panel there.</summary>
    ScrollSnapLayoutGroup EditorLayout(int count)
    {
        var holder = GameBuilder.Node(canvas.transform, "Layout", false);
        // isPlaying is false only around AddComponent, so the layout sets itself up as it would in
        // the editor; it is set back to true before anything else runs.
        Application.isPlaying = false;
        var layout = holder.AddComponent<ScrollSnapLayoutGroup>();
        Application.isPlaying = true;
        // The ScrollRect and its content exist as soon as AddComponent returns, so items can go
        // under the content straight away.
        for (int i = 0; i < count; i++)
            GameBuilder.Node(layout.GetComponent<ScrollRect>().content, "Item" + i).AddComponent<RectTransform>();
        return layout;
    }

    [Fact]
    public void TheSnapCarouselCentresGrowsAndSelectsTheNearestItem()
    {
        var snap = Snap(5);
        var selected = new List<string>();
        int panelSelects = 0;
        snap.OnSelect += item => selected.Add(item.name);
        snap.OnPanelSelect += () => panelSelects++;
        // One frame lays the items out at x = 0, 200, 400, 600, 800, a step of 200 per index.
        EngineHost.Frame();
        Assert.Equal(new[] { 0f, 200, 400, 600, 800 }, snap.items.Select(i => i.transform.localPosition.x));
        // After a second, item 0 at the centre is scaled to 2 and its neighbour to 0.5. Items 0 to
        // 2 are active and items 3 and 4 are not, which matches items within two steps of the
        // selected one.
        Game.Run(1);
        Assert.Equal(2f, snap.items[0].transform.localScale.x, 2);
        Assert.Equal(0.5f, snap.items[1].transform.localScale.x, 2);
        Assert.Equal(new[] { true, true, true, false, false }, snap.items.Select(i => i.activeSelf));

        // While a drag is in progress the panel is set by hand to -330, and the next run checks
        // that the carousel leaves it there.
        snap.BeginDrag();
        snap.scrollPanel.anchoredPosition = new Vector2(-330, 0);
        Game.Run(0.2f);
        Assert.Equal(-330, snap.scrollPanel.anchoredPosition.x);
        // On release the nearest item wins: -330 is 70 from item 2 at -400 and 130 from item 1 at
        // -200, so the panel snaps to -400 and item 4 becomes active.
        snap.EndDrag();
        Game.Run(1);
        Assert.Equal(-400, snap.scrollPanel.anchoredPosition.x, 0);
        Assert.True(snap.items[4].activeSelf);
        // Item0 comes from the first selection and Item2 from the snap; no items passed on the way
        // are reported.
        Assert.Equal(new[] { "Item0", "Item2" }, selected);

        // A click on the carousel raises OnPanelSelect once and reports the current item, Item2,
        // again.
        EngineHost.Click(Vector3.zero, snap.gameObject);
        Assert.Equal(1, panelSelects);
        Assert.Equal(new[] { "Item0", "Item2", "Item2" }, selected);
    }

    [Fact]
    public void WithoutAlwaysInFocusTheLastClickDecidesTheFocus()
    {
        var snap = Snap(2);
        // With alwaysInFocus off, focus follows clicks. A click on the canvas gives focus and item
        // 0 grows to 2; a click on nothing takes focus away and item 0 shrinks to 0.5.
        snap.alwaysInFocus = false;
        EngineHost.Click(Vector3.zero, canvas.gameObject);
        Game.Run(0.5f);
        Assert.True(snap.isFocus);
        Assert.Equal(2f, snap.items[0].transform.localScale.x, 2);
        EngineHost.Click(Vector3.zero);
        Game.Run(0.5f);
        Assert.False(snap.isFocus);
        Assert.Equal(0.5f, snap.items[0].transform.localScale.x, 2);
    }

    [Fact]
    public void TheSnapLayoutGroupBuildsInTheEditorAndSnapsInPlay()
    {
        var layout = EditorLayout(4);
        var scrollRect = layout.GetComponent<ScrollRect>();
        // The layout brings its own ScrollRect subtype: horizontal only, no inertia and
        // unrestricted movement, with a content object whose name tells where items go.
        Assert.IsType<ScrollRectExtended>(scrollRect);
        Assert.Equal("PutItemsUnderThisObject", scrollRect.content.name);
        Assert.True(scrollRect.horizontal && !scrollRect.vertical && !scrollRect.inertia);
        Assert.Equal(ScrollRect.MovementType.Unrestricted, scrollRect.movementType);
        var selected = new List<string>();
        layout.OnSelect = item => selected.Add(item.name);
        // OnSelect is assigned before activation so the first selection is heard, and the
        // CenterTransform child is present once the layout is active.
        layout.gameObject.SetActive(true);
        Assert.Contains(layout.GetComponentsInChildren<Transform>(), t => t.name == "CenterTransform");

        Game.Run(1);
        // Items here step by 150, not 200 as in ScrollRectSnap, and the unselected neighbour stays
        // at scale 1 instead of 0.5.
        Assert.Equal(new[] { 0f, 150, 300, 450 }, layout.items.Select(i => i.transform.localPosition.x));
        Assert.Equal(2f, layout.items[0].transform.localScale.x, 2);
        Assert.Equal(1f, layout.items[1].transform.localScale.x, 2);
        // After MoveTo to item 2 and Initialize, the content ends at -300, item 2's x negated, and
        // Item2 is reported after Item0.
        layout.MoveTo(layout.items[2]);
        layout.Initialize();
        Game.Run(1);
        Assert.Equal(-300, scrollRect.content.localPosition.x, 0);
        Assert.Equal(2f, layout.items[2].transform.localScale.x, 2);
        Assert.Equal(new[] { "Item0", "Item2" }, selected);
    }

    [Fact]
    public void TheSnapLayoutGroupFollowsItsSettingsAndChildren()
    {
        var layout = EditorLayout(3);
        layout.gameObject.SetActive(true);
        // After half a second the ScrollRect turns vertical only and the items are laid out on y
        // in steps of 150.
        layout.scrollType = ScrollSnapLayoutGroup.ScrollType.Verical;
        Game.Run(0.5f);
        var scrollRect = layout.GetComponent<ScrollRect>();
        Assert.True(scrollRect.vertical && !scrollRect.horizontal);
        Assert.Equal(new[] { 0f, 150, 300 }, layout.items.Select(i => i.transform.localPosition.y));
        // The new spacing applies within one frame: y becomes 0, 100, 200.
        layout.spacing = 100;
        EngineHost.Frame();
        Assert.Equal(new[] { 0f, 100, 200 }, layout.items.Select(i => i.transform.localPosition.y));
        // Circular mode moves items on the cross axis, rounded to 0, -35, -70 by index. Switching
        // to horizontal swaps which axis holds the layout and which holds that offset.
        layout.circular = true;
        Game.Run(2);
        Assert.Equal(new[] { 0, -35, -70 }, layout.items.Select(i => (int)Math.Round(i.transform.localPosition.x)));
        layout.scrollType = ScrollSnapLayoutGroup.ScrollType.Horizontal;
        Game.Run(2);
        Assert.Equal(new[] { 0f, 100, 200 }, layout.items.Select(i => i.transform.localPosition.x));
        Assert.Equal(new[] { 0, -35, -70 }, layout.items.Select(i => (int)Math.Round(i.transform.localPosition.y)));

        // RefreshList picks up a child added after setup and counts 4.
        GameBuilder.Node(scrollRect.content, "Item3").AddComponent<RectTransform>();
        layout.RefreshList();
        Assert.Equal(4, layout.items.Count);
        // Unity's Object.Destroy takes effect at the end of the frame, so the empty list is
        // checked only after Game.Run.
        layout.items.ForEach(UnityEngine.Object.Destroy);
        layout.RefreshList();
        Game.Run(0.1f);
        Assert.Empty(layout.items);
    }

    [Fact]
    public void TheVerticalGridBuildsInTheEditorAndMovesAnItemToTheTop()
    {
        // Built in editor mode like EditorLayout. The content is the grid's scrollPanel, pinned
        // top-centre with pivot (0.5, 1) and a min-size vertical fitter.
        Application.isPlaying = false;
        var grid = GameBuilder.Node(canvas.transform, "Grid").AddComponent<VerticalScrollGridLayoutGroup>();
        Application.isPlaying = true;
        var content = grid.scrollPanel;
        var scrollRect = grid.GetComponent<ScrollRect>();
        Assert.Same(content, scrollRect.content);
        Assert.True(scrollRect.vertical && !scrollRect.horizontal);
        Assert.Equal(new Vector2(0.5f, 1), content.pivot);
        Assert.Equal(ContentSizeFitter.FitMode.MinSize, content.GetComponent<ContentSizeFitter>().verticalFit);
        Assert.Equal(TextAnchor.UpperCenter, content.GetComponent<GridLayoutGroup>().childAlignment);

        var item = GameBuilder.Node(content, "Item");
        // MoveTo brings an item at y = -250 to the top by setting content y to 250, the item's y
        // negated; its x of 100 has no effect.
        item.transform.localPosition = new Vector3(100, -250, 0);
        grid.MoveTo(item);
        Assert.Equal(250, content.localPosition.y);
    }

    [Fact]
    public void TheSpriteAnimationWrapsOnUnscaledTimeAndLogsWithoutSprites()
    {
        var holder = GameBuilder.Node(canvas.transform, "Anim", false);
        var anim = holder.AddComponent<UISpriteAnim>();
        anim.anim = holder.AddComponent<Image>();
        anim.sprites = new[] { "a", "b", "c" }.Select(name => new Sprite { name = name }).ToArray();
        anim.duration = 0.1f;
        holder.SetActive(true);
        var shown = new List<string>();
        // With timeScale at 0 the sprites still change, so the animation runs on unscaled time.
        // With duration 0.1 and three sprites, the frames show b, c, a, b, c, going back to the
        // first sprite after the last.
        Time.timeScale = 0;
        for (int i = 0; i < 40; i++)
        {
            EngineHost.Frame();
            // Only changes are recorded, so a sprite held for several frames appears once.
            if (anim.anim.sprite != null && shown.LastOrDefault() != anim.anim.sprite.name)
                shown.Add(anim.anim.sprite.name);
        }
        // timeScale is shared by the whole process and is put back for later tests.
        Time.timeScale = 1;
        Assert.Equal(new[] { "b", "c", "a", "b", "c" }, shown);

        // With no sprites the component writes an error containing "Assign sprite". Console.Error
        // is swapped for a StringWriter to capture it and restored before the assert.
        anim.sprites = new Sprite[0];
        var errors = new StringWriter();
        var console = Console.Error;
        Console.SetError(errors);
        Game.Run(0.3f);
        Console.SetError(console);
        Assert.Contains("Assign sprite", errors.ToString());
    }

    [Fact]
    public void TheScaleEffectPulsesAndIsBackAtItsScaleWhenDisabled()
    {
        var holder = GameBuilder.Node(canvas.transform, "Pulse", false);
        var effect = holder.AddComponent<ScaleEffect>();
        // With amount 2, duration 0.5 and a linear ease, the scale goes from 1 to 2 in half a
        // second and back, so samples every quarter second read 1.5, 2, 1.5.
        effect.amount = 2;
        effect.duration = 0.5f;
        effect.ease = Ease.Linear;
        holder.SetActive(true);
        var scales = new List<float>();
        for (int i = 0; i < 3; i++)
        {
            Game.Run(0.25f);
            scales.Add((float)Math.Round(holder.transform.localScale.x, 1));
        }
        Assert.Equal(new[] { 1.5f, 2f, 1.5f }, scales);
        // Disabling the object puts the scale back to 1 straight away, before any frame runs.
        holder.SetActive(false);
        Assert.Equal(1f, holder.transform.localScale.x);
    }
}
