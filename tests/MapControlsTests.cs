/*
 * Drives the map controls as a user would, using the shipped ShenYang document opened in a 400×300
 * control. Tools are bound with OnCreate and made current, then fed synthetic mouse events through
 * Raise. Raise invokes the control's protected On* handlers by reflection, while commands run
 * through OnCreate followed by OnClick. Each test then reads the map's envelope, scale or layer
 * state. It compares that state with values worked out from the control's own screen-to-map
 * conversion, so the checks hold whatever extent the document has.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NorteZa.Carto;
using NorteZa.Carto.Render;
using NorteZa.Geometry;
using NorteZa.MapControls;
using NorteZa.MapControls.Tools;
using NorteZa.Style;
using Xunit;

namespace Collect.Tests
{
    public class MapControlsTests
    {
        /// <summary>
        /// Counts Open calls so that each test's map gets a distinct name.
        /// </summary>
        static int maps;

        // Opens the shipped map document in a 400×300 map control, as Collect does.
        static MapControl Open()
        {
            MapControl mc = new MapControl();
            mc.Size = new Size(400, 300);
            mc.Map = new Map("MapControlsTests" + (++maps));
            mc.FromKmd(Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../Collect/Map/ShenYang.xml")));
            mc.MapRefresh();
            return mc;
        }

        // Raises a control's own event method, as a click or drag on the screen would.
        static void Raise(Control c, string method, EventArgs e)
        {
            // The On* methods are protected on Control, so they are looked up as non-public
            // instance methods and invoked with the event arguments.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
        }

        static MouseEventArgs At(int x, int y)
        {
            // A single left-button click with no wheel movement.
            return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
        }

        static void Drag(MapControl mc, int x1, int y1, int x2, int y2)
        {
            // Down, one move and up make up the whole gesture a drag tool sees; the move lands on
            // the release point.
            Raise(mc, "OnMouseDown", At(x1, y1));
            Raise(mc, "OnMouseMove", At(x2, y2));
            Raise(mc, "OnMouseUp", At(x2, y2));
        }

        static T Use<T>(MapControl mc, T tool) where T : ITool
        {
            // OnCreate binds the tool to the control before it becomes current.
            tool.OnCreate(mc);
            mc.CurTool = tool;
            return tool;
        }

        static void Run(MapControl mc, ICommand cmd)
        {
            cmd.OnCreate(mc);
            cmd.OnClick();
        }

        static double Width(IEnvelope env)
        {
            return env.MaxX - env.MinX;
        }

        [Fact]
        public void ZoomInToABoxAndOut()
        {
            MapControl mc = Open();
            double width = Width(mc.Map.Envelope);
            // Map coordinates of the drag's corners, taken before zooming; screen y grows
            // downwards, which is why Min and Max are used below.
            IPoint corner1 = mc.PointToMapPoint(0, 0), corner2 = mc.PointToMapPoint(200, 150);

            Use(mc, new ToolZoomIn());
            // The box spans the control's top-left quarter, half its width and half its height,
            // and the test expects it to become the new extent exactly.
            Drag(mc, 0, 0, 200, 150);
            IEnvelope env = mc.Map.Envelope;
            Assert.Equal(Math.Min(corner1.X, corner2.X), env.MinX, 9);
            Assert.Equal(Math.Max(corner1.X, corner2.X), env.MaxX, 9);
            Assert.Equal(Math.Min(corner1.Y, corner2.Y), env.MinY, 9);
            Assert.Equal(Math.Max(corner1.Y, corner2.Y), env.MaxY, 9);

            Use(mc, new ToolZoomOut());
            Drag(mc, 0, 0, 200, 150);
            // Zooming out with the same box restores the original width, giving a ratio of 1.
            Assert.Equal(1, Width(mc.Map.Envelope) / width, 9);
        }

        [Fact]
        public void PanByADrag()
        {
            MapControl mc = Open();
            IPoint grabbed = mc.PointToMapPoint(200, 150);
            Use(mc, new ToolPan());
            Drag(mc, 200, 150, 300, 100);
            Point now = mc.MapToScreen(grabbed.X, grabbed.Y);
            // Dragging by (+100, −50) pixels should bring the grabbed point under the release
            // point, within one pixel of rounding.
            Assert.InRange(now.X, 299, 301);
            Assert.InRange(now.Y, 99, 101);
        }

        [Fact]
        public void ViewHistoryBackAndForward()
        {
            MapControl mc = Open();
            double[] widths = new double[3];
            widths[0] = Width(mc.Map.Envelope);
            Use(mc, new ToolZoomIn());
            // Each drag covers the middle half of the control, so each zoom halves the width.
            Drag(mc, 100, 75, 300, 225);
            widths[1] = Width(mc.Map.Envelope);
            Drag(mc, 100, 75, 300, 225);
            widths[2] = Width(mc.Map.Envelope);

            // Back twice reaches the first view and a third back stays there; forward likewise.
            foreach (int i in new[] { 1, 0, 0 })
            {
                Run(mc, new CommandBeforeView());
                Assert.Equal(widths[i], Width(mc.Map.Envelope), 12);
            }
            foreach (int i in new[] { 1, 2, 2 })
            {
                Run(mc, new CommandAfterView());
                Assert.Equal(widths[i], Width(mc.Map.Envelope), 12);
            }

            // A new view after a step back drops only the views ahead: back returns to the one
            // it was reached from.
            Run(mc, new CommandBeforeView());
            Drag(mc, 0, 0, 200, 150);
            Run(mc, new CommandBeforeView());
            Assert.Equal(widths[1], Width(mc.Map.Envelope), 12);
        }

        [Fact]
        public void RefreshWithoutAMapFailsAndEndsTheRefresh()
        {
            MapControl mc = new MapControl();
            // Without a map the refresh throws, yet IsMapRefresh is cleared afterwards, so a
            // failed refresh does not leave the control marked as refreshing.
            Assert.Throws<NullReferenceException>(() => mc.MapRefresh());
            Assert.False(mc.IsMapRefresh);
        }

        [Fact]
        public void ToolDistanceAddsTwoSegments()
        {
            MapControl mc = Open();
            ToolDistance tool = Use(mc, new ToolDistance());
            Point[] clicks = { new Point(50, 50), new Point(150, 50), new Point(150, 250) };
            foreach (Point p in clicks)
            {
                // Three clicks make two legs: 100 pixels across, then 200 pixels down.
                Raise(mc, "OnMouseDown", At(p.X, p.Y));
            }
            double d1 = mc.Map.Distance(mc.PointToMapPoint(50, 50), mc.PointToMapPoint(150, 50));
            double d2 = mc.Map.Distance(mc.PointToMapPoint(150, 50), mc.PointToMapPoint(150, 250));
            Assert.True(d1 > 0 && d2 > 0);
            double total = (double)typeof(ToolDistance).GetField("Distance", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tool);
            // The expected total mirrors rounding after each leg: the first leg is rounded to two
            // places, the second is added, and the sum is rounded again. The tool keeps the total
            // in a private field, so it is read by reflection.
            Assert.Equal(Math.Round(Math.Round(d1, 2) + d2, 2), total, 9);
        }

        [Fact]
        public void LayerControlUncheckingALayerHidesIt()
        {
            MapControl mc = Open();
            LayerControl lc = new LayerControl();
            lc.Map = mc;
            // The layer control's first child is its tree, whose root node holds one child per map
            // layer, in layer order.
            TreeView tree = (TreeView)lc.Controls[0];
            Assert.Equal(mc.Map.LayerCount, tree.Nodes[0].Nodes.Count);
            // Unchecking node 1 hides layer 1 only.
            tree.Nodes[0].Nodes[1].Checked = false;
            Assert.False(mc.Map.GetLayer(1).Visible);
            Assert.True(mc.Map.GetLayer(0).Visible);
            lc.Map = null;
        }

        [Fact]
        public void ToolboxRunsACommandAndMakesAToolCurrent()
        {
            MapControl mc = Open();
            double full = Width(mc.Map.Envelope);
            // Changing the scale moves the view off the full extent, so the full-map command's
            // effect can be seen.
            mc.Map.MapScale = mc.Map.MapScale / 4;
            mc.MapRefresh();
            ToolboxControl tb = new ToolboxControl();
            tb.Width = 200;
            tb.Map = mc;
            Image img = new Bitmap(24, 24);
            tb.AddTool(new ToolPan(), "Pan", img, img);
            tb.AddTool(new CommandFullMap(), "Full map", img, img);
            // The buttons are found below as pic0, pic1 and so on, in the order the tools were
            // added.
            tb.ShowTools();

            // pic1 is the full-map command: clicking it runs the command at once and restores the
            // full width.
            Raise(tb.Controls.Find("pic1", true)[0], "OnClick", EventArgs.Empty);
            Assert.Equal(full, Width(mc.Map.Envelope), 9);
            // pic0 is the pan tool: clicking it makes the tool current instead of running
            // anything.
            Raise(tb.Controls.Find("pic0", true)[0], "OnClick", EventArgs.Empty);
            Assert.IsType<ToolPan>(mc.CurTool);
        }

        [Fact]
        public void StyleControlHandsBackTheStyleItLoads()
        {
            MapControl mc = Open();
            IFeatureLayerSimpleRender polygons = (IFeatureLayerSimpleRender)((IFeatureLayer)mc.Map.GetLayer(0)).Render;
            IFeatureLayerSimpleRender lines = (IFeatureLayerSimpleRender)((IFeatureLayer)mc.Map.GetLayer(1)).Render;
            IFeatureLayerSimpleRender points = (IFeatureLayerSimpleRender)((IFeatureLayer)mc.Map.GetLayer(2)).Render;
            StyleControl sc = new StyleControl();
            // The polygon, line and point styles of the first three layers are each loaded, and
            // the same instance must be handed back.
            foreach (IStyle style in new IStyle[] { polygons.PolygonStyle, lines.PolylineStyle, points.PointStyle })
            {
                sc.LoadDefault(style);
                Assert.Same(style, sc.GetStyle);
            }
            // A colour typed out of the sliders' range is capped to it.
            sc.Controls.Find("txtMainRed", true)[0].Text = "-5";
            // The red slider ends at 0, its lowest value.
            Assert.Equal(0, ((TrackBar)sc.Controls.Find("trkMainRed", true)[0]).Value);
        }
    }
}
