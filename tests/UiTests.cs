/*
 * Tests build Lua-backed panels, item grids and cells on GameObject trees made on the spot, then
 * check the hierarchy, which objects are active and the captured log. Each Lua test gets a factory
 * function from doString and calls it to build tables. It wraps those tables in PXLuaPanel objects
 * or grid cells, then checks what the C# side did and what Lua recorded in its globals. The
 * constructor and Dispose swap UIManager's shared map out and back in, so each test sees only the
 * panels it registers.
 */
using System.Collections.Generic;
using System.Linq;
using SLua;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Panels, item grids and cells, on GameObject trees and Lua tables made here.
/// </summary>
public class UiTests : TestEnv
{
    /// <summary>
    /// Entries copied before the map is cleared; Dispose writes them back after dropping whatever
    /// the test registered.
    /// </summary>
    readonly Dictionary<string, IPXPanel> _savedMap;

    /// <summary>
    /// The UI map outlives a test: the panels other tests left there would take part in the
    /// placing by layout, so it starts empty and gets its entries back at the end.
    /// </summary>
    public UiTests()
    {
        _savedMap = new Dictionary<string, IPXPanel>(UIManager.Instance._uiMap);
        UIManager.Instance._uiMap.Clear();
    }

    public override void Dispose()
    {
        // Clearing first drops panels this test added, so only the saved entries remain
        // afterwards.
        UIManager.Instance._uiMap.Clear();
        foreach (KeyValuePair<string, IPXPanel> kv in _savedMap)
        {
            UIManager.Instance._uiMap[kv.Key] = kv.Value;
        }
        base.Dispose();
    }

    /// <summary>
    /// Logs when it is made ready and counts its disposals.
    /// </summary>
    class ProbeView : PXView
    {
        /// <summary>
        /// RemoveFromWindow should dispose each bound view exactly once, so the dialog test expects
        /// 1 here.
        /// </summary>
        public int disposed;

        protected override void OnReady()
        {
            // The grid test expects this message as "Log: ready label", once per cell and before
            // that cell's own Lua log line.
            Debug.Log("ready " + Name);
        }

        protected override void OnDisPose()
        {
            disposed++;
            base.OnDisPose();
        }
    }

    /// <summary>
    /// Exposes the item count so a test can see DisPose empty the grid.
    /// </summary>
    class CountingGrid : PXItemGridLuaPanel
    {
        public int Cells
        {
            get { return _items.Count; }
        }
    }

    /// <summary>
    /// Records the value passed to onTemplate, so a test can see what the Template setter
    /// forwarded.
    /// </summary>
    class NameCell : PXItemCell<string>
    {
        public string seen;

        protected override void onTemplate(string v)
        {
            seen = v;
        }
    }

    /// <summary>
    /// Builds a root with empty children in the given order; the names are what panels and views
    /// bind by.
    /// </summary>
    static GameObject Tree(string name, params string[] children)
    {
        GameObject go = new GameObject(name);
        foreach (string child in children)
        {
            new GameObject(child).transform.SetParent(go.transform);
        }
        return go;
    }

    static string[] ChildNames(GameObject go)
    {
        // Child names in sibling order, used to check where panels were placed under the root.
        return Enumerable.Range(0, go.transform.childCount).Select(i => go.transform.GetChild(i).name).ToArray();
    }

    [Fact]
    public void LuaPanelGoesUnderRootByLayoutBindsItsViewsAndIsReadiedOnce()
    {
        using (LuaState lua = NewLua())
        {
            // Each call returns a table whose GetLayout yields the given number. Its OnReady
            // appends PanelName to the global ready list, so the order in which panels are readied
            // shows from Lua.
            LuaFunction make = (LuaFunction)lua.doString(@"
                ready = {}
                return function(layout, title, missing)
                    return { title = title, missing = missing,
                        GetLayout = function() return layout end,
                        OnReady = function(panel) ready[#ready + 1] = panel.PanelName end }
                end");
            new PXLuaPanel((LuaTable)make.call(1), "low").Bind(new GameObject("low"));
            new PXLuaPanel((LuaTable)make.call(5), "high").Bind(new GameObject("high"));
            ProbeView title = new ProbeView();
            // Layout 3 falls between 1 and 5, so mid must land between low and high although it is
            // bound last. The "nowhere" view has no matching child and should only log a warning.
            PXLuaPanel mid = new PXLuaPanel((LuaTable)make.call(3, title, new PXView("nowhere")), "mid");
            GameObject go = Tree("mid", "box");
            GameObject label = Tree("title");
            // The label sits under box, not directly under the panel root, so the title view must
            // be found deeper in the tree.
            label.transform.SetParent(go.transform.GetChild(0));

            mid.Bind(go);
            mid.Ready();

            // The children come out ordered by ascending layout, 1, 3, 5.
            Assert.Equal(new[] { "low", "mid", "high" }, ChildNames(UIManager.Root));
            Assert.Same(mid, UIManager.Instance._uiMap["mid"]);
            Assert.Same(label, title.Source);
            Assert.Same(title, mid.GetControl("title"));
            Assert.Same(mid, title.CurPanel);
            Assert.Contains(log, m => m.StartsWith("Warning: mid") && m.EndsWith("nowhere"));
            // mid appears once, although it gets both Bind and an explicit Ready.
            Assert.Equal("low,high,mid", lua.doString("return table.concat(ready, ',')"));
            // This Lua table defines no Remove, and the expected result is true; the dialog test's
            // Remove returns false.
            Assert.True(mid.Remove);
        }
    }

    [Fact]
    public void LuaPanelShowsHidesMasksLocksAndIsRemovedFromTheWindow()
    {
        using (LuaState lua = NewLua())
        {
            // note makes closures that append their name to calls, so the order and count of Lua
            // callbacks can be read back as one string.
            LuaFunction make = (LuaFunction)lua.doString(@"
                calls = ''
                local function note(name) return function() calls = calls .. name .. ',' end end
                return function(view)
                    return { view = view, OnShow = note('show'), OnHide = note('hide'), onLock = note('lock'),
                        onUnLock = note('unlock'), OnDisPose = note('dispose'), Remove = function() return false end }
                end");
            ProbeView view = new ProbeView();
            PXLuaPanel panel = new PXLuaPanel((LuaTable)make.call(view), "dialog");
            GameObject go = Tree("dialog", "view");
            panel.Bind(go);

            // Show and Hide run twice each, but calls records one show and one hide, so a repeat
            // must not reach Lua again.
            panel.Show();
            panel.Show();
            Assert.True(go.activeSelf);
            panel.Hide();
            panel.Hide();
            Assert.False(go.activeSelf);
            panel.Lock();
            panel.UnLock();
            Assert.False(panel.Remove);

            // OpenMask returns the same button on the second call. It is registered as "mask" and
            // inserted as the first child of the panel root.
            PXButton mask = Assert.IsType<PXButton>(panel.OpenMask());
            Assert.Same(mask, panel.OpenMask());
            Assert.Same(mask, panel.GetControl("mask"));
            Assert.Same(go.transform.GetChild(0).gameObject, mask.Source);
            Assert.Equal("mask", mask.Source.name);
            Image image = mask.Source.GetComponent<Image>();
            // A fully transparent image of the expected size, with a Button on the same object.
            Assert.Equal(0f, image.color.a);
            Assert.Equal(1920f, image.rectTransform.sizeDelta.x);
            Assert.Equal(1180f, image.rectTransform.sizeDelta.y);
            Assert.NotNull(mask.Source.GetComponent<Button>());

            // Removal disposes the views and leaves the map at once, but the GameObject is
            // destroyed only after the next Frames.Update.
            panel.RemoveFromWindow();
            Assert.Equal(1, view.disposed);
            Assert.False(UIManager.Instance._uiMap.ContainsKey("dialog"));
            Assert.False(go == null);
            Frames.Update();
            Assert.True(go == null);
            Assert.Equal("show,hide,lock,unlock,dispose,", lua.doString("return calls"));
        }
    }

    [Fact]
    public void GridInitSetsUpItsGridAndLoopKeepingTheSettingsOfOneAlreadyThere()
    {
        PXItemGridLuaPanel grid = new PXItemGridLuaPanel();
        grid.Source = Tree("grid", "c0");
        // The first argument 0 gives Horizontal and 1 gives Vertical; the last argument 0 leaves
        // IsPositionCenter false and 1 sets it.
        grid.Init(0, 50, 60, 2, 0);
        GridAndLoop loop = grid.Source.GetComponent<GridAndLoop>();
        Assert.Equal(GridAndLoopBase.ArrangeType.Horizontal, loop.arrangeType);
        Assert.Equal(new[] { 50, 60, 2 }, new[] { loop.cell_x, loop.cell_y, loop.ConstraintCount });
        Assert.False(loop.IsPositionCenter);
        Assert.True(loop.cullContent);

        PXItemGridLuaPanel preset = new PXItemGridLuaPanel();
        preset.Source = Tree("preset", "c0");
        // An already initialised GridAndLoop must be reused rather than duplicated. Its cell size,
        // constraint, start position and scale survive, while arrangement and centering follow the
        // Init arguments.
        GridAndLoop old = preset.Source.AddComponent<GridAndLoop>();
        old.cell_x = 30;
        old.cell_y = 40;
        old.ConstraintCount = 3;
        old.startPosition = new Vector2(5, 6);
        old.centerScale = 2;
        old.bInit = true;
        preset.Init(1, 50, 60, 2, 1);
        loop = Assert.Single(preset.Source.GetComponents<GridAndLoop>());
        Assert.Equal(GridAndLoopBase.ArrangeType.Vertical, loop.arrangeType);
        Assert.Equal(new[] { 30, 40, 3 }, new[] { loop.cell_x, loop.cell_y, loop.ConstraintCount });
        Assert.Equal(new[] { 5f, 6f, 2f }, new[] { loop.startPosition.x, loop.startPosition.y, loop.centerScale });
        Assert.True(loop.bInit);
        Assert.True(loop.IsPositionCenter);
    }

    [Fact]
    public void GridCellsAreBoundFromLuaAndShowTheItemsFromTheSelectedOne()
    {
        using (LuaState lua = NewLua())
        {
            // OnReady keeps the C# cell in self.cell and prints, and onTemplate keeps the item in
            // self.data, so the test can read both back from Lua.
            LuaFunction make = (LuaFunction)lua.doString(@"
                return function(label)
                    return { label = label,
                        OnReady = function(self, cell) self.cell = cell print('cell ready') end,
                        onTemplate = function(self, data) self.data = data end }
                end");
            CountingGrid grid = new CountingGrid();
            grid.Source = new GameObject("grid");
            grid.Init(0, 50, 60, 2, 0);
            List<LuaTable> cells = new List<LuaTable>();
            List<ProbeView> labels = new List<ProbeView>();
            for (int i = 0; i < 4; i++)
            {
                // Each child c0..c3 with its label exists before InitIndexCell binds the Lua table
                // at that index.
                Tree("c" + i, "label").transform.SetParent(grid.Source.transform);
                labels.Add(new ProbeView());
                cells.Add((LuaTable)make.call(labels[i]));
                grid.InitIndexCell(cells[i], i);
            }
            Transform[] children = Enumerable.Range(0, 4).Select(i => grid.Source.transform.GetChild(i)).ToArray();
            for (int i = 0; i < 4; i++)
            {
                Assert.Same(children[i].GetChild(0).gameObject, labels[i].Source);
                Assert.Same(children[i].gameObject, Assert.IsType<PXLuaItemCell>(cells[i]["cell"]).Source);
            }
            Assert.Equal(Enumerable.Repeat(new[] { "Log: ready label", "Log: cell ready" }, 4).SelectMany(s => s),
                log.Where(m => m.StartsWith("Log: ")));

            // Three items for four cells: the null at index 1 and the missing fourth item both
            // hide their cells and pass null. With cell_x 50, cell_y 60 and 2 per row, index 1
            // sits at (50, 0) and index 2 at (0, -60).
            grid.SourceData = new List<object> { "a", null, "c" };
            Assert.Equal(new[] { true, false, true, false }, children.Select(c => c.gameObject.activeSelf));
            Assert.Equal(new object[] { "a", null, "c", null }, cells.Select(t => t["data"]));
            Assert.Equal(new[] { 50f, 0f, 0f, -60f }, new[] { children[1].localPosition.x, children[1].localPosition.y,
                children[2].localPosition.x, children[2].localPosition.y });

            // Only items from the selected index on are shown, here just "c", which moves into
            // cell 0.
            grid.SelectIndex = 2;
            Assert.Equal(new[] { true, false, false, false }, children.Select(c => c.gameObject.activeSelf));
            Assert.Equal("c", cells[0]["data"]);

            Assert.Equal(4, grid.Cells);
            grid.DisPose();
            Assert.Equal(0, grid.Cells);
        }
    }

    [Fact]
    public void ItemCellTemplateHidesTheCellForNullAndShowsItForAnItem()
    {
        NameCell cell = new NameCell();
        cell.Source = new GameObject("cell");
        // A null template hides the cell, and a real item shows it again and reaches onTemplate.
        cell.Template = null;
        Assert.False(cell.Source.activeSelf);
        cell.Template = "x";
        Assert.True(cell.Source.activeSelf);
        Assert.Equal("x", cell.seen);
    }
}
