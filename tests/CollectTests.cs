/*
 * Drives the Collect program through its own menus and forms. CollectFixture shows one main window
 * per test class and opens the ShenYang document once. Tests click menu items and buttons by their
 * texts, and User answers the modal boxes and file dialogs those clicks raise. Several tests set
 * Commonality's static destination fields and then clear destHave again, because that static state
 * carries over to every later test in the process.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorteZa.Carto;
using NorteZa.Geometry;
using NorteZa.MapControls;
using NorteZa.MapControls.Tools;
using Collect.Cls;
using Xunit;

namespace Collect.Tests
{
    /// <summary>
    /// Collect's main window, shown and with Map\ShenYang.xml opened through 工具›打开图档, shared by
    /// the tests of one class (the engine keeps one map per name).
    /// </summary>
    public class CollectFixture
    {
        public FrmMain Frm = new FrmMain();
        public MapControl MapCtl;

        public CollectFixture()
        {
            Frm.Show();
            MapCtl = Frm.Controls.OfType<MapControl>().First();
            Click("工 具", "打开图档");
        }

        public void Click(string menu, string item)
        {
            Click(Frm, menu, item);
        }

        public static void Click(FrmMain frm, string menu, string item)
        {
            // Texts must match exactly, spaces included, as in "工 具"; First throws if the menu or
            // item is missing, so a renamed item fails at the click.
            frm.Menu.MenuItems.Cast<MenuItem>().First(m => m.Text == menu)
                .MenuItems.Cast<MenuItem>().First(m => m.Text == item).PerformClick();
        }

        public int Layer(string name)
        {
            return Commonality.GetLayerIndex(MapCtl, name);
        }

        /// <summary>The station the grids of FrmSearch and FrmDestination list first.</summary>
        public IFeature FirstStation()
        {
            // Returns the first feature the cursor yields on layer StationS, read afresh on each
            // call.
            return Commonality.GetFeatureCursor(MapCtl, Layer("StationS"), "").Next();
        }
    }

    /// <summary>
    /// Answers, while it lives, each message box or file dialog the program opens, as a user
    /// would: a message box with the next of the given buttons (No once they run out), a file
    /// dialog by putting Folder before the proposed name and pressing its accept button.
    /// </summary>
    sealed class User : IDisposable
    {
        readonly Timer timer = new Timer();
        readonly Queue<DialogResult> buttons;
        Form answered;
        public string Folder;

        public User(params DialogResult[] buttons)
        {
            this.buttons = new Queue<DialogResult>(buttons);
            // A Windows Forms timer ticks on the UI thread, so it fires only while messages are
            // pumped, such as inside a modal dialog's loop or DoEvents.
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // The last modal form open is taken as the box on top.
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(frm => frm.Modal);
                // answered stops a box that has been handled but not yet closed from getting a
                // second answer on the next tick.
                if (box == null || box == answered)
                    return;
                answered = box;
                // An editable drop-down combo box marks a file dialog; its text is the proposed
                // file name.
                ComboBox name = box.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                if (name != null)
                {
                    name.Text = Path.Combine(Folder, name.Text);
                    // Folder must be set before a file dialog appears, since Path.Combine throws
                    // on a null path.
                    box.AcceptButton.PerformClick();
                }
                else
                    box.DialogResult = this.buttons.Count > 0 ? this.buttons.Dequeue() : DialogResult.No;
            };
            timer.Start();
        }

        public void Dispose()
        {
            // Disposing the timer stops further ticks, so dialogs raised afterwards are not
            // answered.
            timer.Dispose();
        }
    }

    public class CollectTests : IClassFixture<CollectFixture>
    {
        readonly CollectFixture f;

        public CollectTests(CollectFixture fixture)
        {
            f = fixture;
        }

        static IPoint Pt(double x, double y)
        {
            IPoint p = new PointClass();
            p.X = x;
            p.Y = y;
            return p;
        }

        [Fact]
        public void OpenDocLoadsTheFourLayersAndSetsPan()
        {
            Assert.All(new[] { "ShenYangPolygonLayer", "ShenYangPolylineLayer", "ShenYangPointLayer", "StationS" },
                n => Assert.NotEqual(-1, f.Layer(n)));
            Assert.IsType<ToolPan>(f.MapCtl.CurTool);
        }

        [Fact]
        public void BeforeADocumentIsOpenedTheMenusDoNothing()
        {
            FrmMain frm = new FrmMain();
            frm.Show();
            foreach (string[] item in new[] { new[] { "工 具", "查 询" }, new[] { "工 具", "全图" }, new[] { "绘制", "绘制点" },
                new[] { "绘制", "绘制线" }, new[] { "绘制", "绘制面" }, new[] { "监控", "启动" }, new[] { "导航", "启动" } })
            {
                CollectFixture.Click(frm, item[0], item[1]);
            }
            // None of the clicks set a map on the new window.
            Assert.Null(frm.Controls.OfType<MapControl>().First().Map);
            frm.Close();

            // A draw form given no map says so and closes once shown.
            FrmDrawPoint draw;
            using (new User())
            {
                // Constructed while User is live, so any box raised meanwhile gets No.
                draw = new FrmDrawPoint(new MapControl(), f.Frm, 0);
            }
            draw.Show();
            // DoEvents lets pending messages run before Visible is read.
            Application.DoEvents();
            Assert.False(draw.Visible);
        }

        [Fact]
        public void SaveDocumentWritesTheProposedName()
        {
            // A fresh, uniquely named folder, so the only file found afterwards is the one the
            // dialog saved.
            string dir = Path.Combine(Path.GetTempPath(), "CollectSave" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (new User { Folder = dir })
            {
                f.Click("工 具", "保存图档");
            }
            // The dialog proposed ShenYang.xml, and User only put dir in front of it.
            Assert.Equal(new[] { Path.Combine(dir, "ShenYang.xml") }, Directory.GetFiles(dir));
            Directory.Delete(dir, true);
        }

        // 采集 on the first stored feature (not locating it), a new shape and name, 保存.
        void EditFirstFeature(Form frm, string layer, Action draw)
        {
            frm.Show();
            DataGrid grid = frm.Controls.OfType<DataGrid>().First();
            // Row 0 is selected, and its column 0 value is kept as the id used to find the record
            // again after saving.
            grid.CurrentRowIndex = 0;
            string id = grid[0, 0].ToString();
            // The row count before editing must match the count afterwards, showing that the save
            // replaced the record instead of adding one.
            int rows = Commonality.GetLayerData(f.MapCtl, f.Layer(layer)).Rows.Count;
            using (new User())
            {
                frm.Controls.OfType<Button>().First(b => b.Text == "采集").PerformClick();
                draw();
                frm.Controls.OfType<TextBox>().First().Text = "改";
                // 采集, the drawing, the name and 保存 all run while User is live, so any box shown
                // during the edit is answered No.
                frm.Controls.OfType<Button>().First(b => b.Text == "保存").PerformClick();
            }
            DataTable data = Commonality.GetLayerData(f.MapCtl, f.Layer(layer));
            Assert.Equal(rows, data.Rows.Count);
            // Single fails if the id matches no row or more than one.
            Assert.Equal("改", data.Rows.Cast<DataRow>().Single(r => id.Equals(r[0]))[1]);
            frm.Controls.OfType<Button>().First(b => b.Text == "返回").PerformClick();
        }

        [Fact]
        public void DrawFormsSaveAnEditedFeatureInPlace()
        {
            FrmDrawPoint point = new FrmDrawPoint(f.MapCtl, f.Frm, f.Layer("ShenYangPointLayer"));
            EditFirstFeature(point, "ShenYangPointLayer",
                () => f.MapCtl.CurTool.OnMouseDown(null, new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0)));

            IPolyline shape = new PolylineClass();
            shape.AddPoint(Pt(123.395, 41.817));
            shape.AddPoint(Pt(123.400, 41.818));
            FrmDrawLine line = new FrmDrawLine(f.MapCtl, f.Frm, f.Layer("ShenYangPolylineLayer"));
            // The line and polygon forms take their shape through a public field and are then
            // shown again.
            EditFirstFeature(line, "ShenYangPolylineLayer", () => { line.pPointCollection = shape; line.Show(); });

            IPolygon ring = new PolygonClass();
            ring.AddPoint(Pt(123.395, 41.817));
            ring.AddPoint(Pt(123.400, 41.817));
            ring.AddPoint(Pt(123.400, 41.818));
            FrmDrawPolygon polygon = new FrmDrawPolygon(f.MapCtl, f.Frm, f.Layer("ShenYangPolygonLayer"));
            EditFirstFeature(polygon, "ShenYangPolygonLayer", () => { polygon.pPolygon = ring; polygon.Show(); });
        }

        [Fact]
        public void SearchCentresTheMapOnTheChosenStation()
        {
            FrmSearch frm = new FrmSearch(f.MapCtl);
            frm.Show();
            // 寻址 is pressed with the grid's default current row, the first station.
            frm.Controls.OfType<Button>().First(b => b.Text == "寻址").PerformClick();
            IPoint station = (IPoint)f.FirstStation().Shape;
            Assert.Equal(station.X, f.MapCtl.Map.CenterAt.X, 6);
            Assert.Equal(station.Y, f.MapCtl.Map.CenterAt.Y, 6);
        }

        [Fact]
        public void BackAndForwardWalkTheViewHistory()
        {
            f.Click("工 具", "全图");
            IEnvelope full = f.MapCtl.Map.Envelope;
            f.MapCtl.Map.CenterAt = Pt(123.40, 41.817);
            f.MapCtl.MapRefresh();
            // 前一视图 returns to the full view, checked by its MinX; 后一视图 then brings back the view
            // centred at x 123.40.
            f.Click("工 具", "前一视图");
            Assert.Equal(full.MinX, f.MapCtl.Map.Envelope.MinX, 6);
            f.Click("工 具", "后一视图");
            Assert.Equal(123.40, f.MapCtl.Map.Envelope.CenterAt.X, 6);
        }

        [Fact]
        public void InfoToolShowsTheStationsFirstFieldAndHidesOnEmptyGround()
        {
            ITool tool = new ToolInfo(f.Frm, f.MapCtl);
            tool.OnCreate(f.MapCtl);
            // The info strip is taken as the first control of the main window; its first child
            // shows the text.
            Panel strip = (Panel)f.Frm.Controls[0];
            f.Click("工 具", "全图");
            IFeature first = f.FirstStation();
            IPoint station = (IPoint)first.Shape;
            System.Drawing.Point p = f.MapCtl.Map.MapToScreen(station.X, station.Y);
            tool.OnMouseDown(null, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            Assert.True(strip.Visible);
            Assert.Equal(first.GetValue(0).ToString(), strip.Controls[0].Text);
            // A press 60 px below the station hits no feature at the full-map scale and hides the
            // strip.
            tool.OnMouseDown(null, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y + 60, 0));
            Assert.False(strip.Visible);
        }

        [Fact]
        public void GetMaxIdCountsOnFromTheFileAndStartsOneWithout()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "41");
            // The file's 41 is read, returned as 42 and written back as 42.
            Assert.Equal(42, Commonality.GetMaxId(path));
            Assert.Equal("42", File.ReadAllText(path));
            File.Delete(path);
            // With the file gone the call returns 0, and the next call returns 11.
            Assert.Equal(0, Commonality.GetMaxId(path));
            Assert.Equal(11, Commonality.GetMaxId(path));
            File.Delete(path);
        }

        [Fact]
        public void LayerDataEndsWithABlankRow()
        {
            DataTable data = Commonality.GetLayerData(f.MapCtl, f.Layer("StationS"));
            Assert.Equal(7, data.Rows.Count);
            Assert.Contains(data.Rows.Cast<DataRow>(), r => "青年大街站".Equals(r[1]));
            // Row 6, the last of seven, holds DBNull in column 0: the blank row that follows the
            // stations.
            Assert.Equal(DBNull.Value, data.Rows[6][0]);
        }

        [Fact]
        public void MonitoringStartedTwiceLeavesOneMyLocate()
        {
            // destHave is cleared so the MyLocate label is the plain 我的位置, with no destination
            // text.
            Commonality.destHave = false;
            f.Click("监控", "启动");
            f.Click("监控", "停止");
            f.Click("监控", "启动");
            f.Click("监控", "停止");
            // Counted by name across all layers, so a second MyLocate left by the repeated start
            // would make this 2.
            Assert.Equal(1, Enumerable.Range(0, f.MapCtl.Map.LayerCount).Count(i => f.MapCtl.Map.GetLayer(i).Name == "MyLocate"));
            Assert.Equal("我的位置", Commonality.GetLayerData(f.MapCtl, f.Layer("MyLocate")).Rows[0][0]);
        }

        [Fact]
        public void DestinationIsSetOnlyByOk()
        {
            Commonality.destHave = false;
            FrmDestination frm = new FrmDestination(f.MapCtl);
            frm.Show();
            frm.Controls.OfType<Button>().First(b => b.Text == "返回").PerformClick();
            Assert.False(Commonality.destHave);
            frm = new FrmDestination(f.MapCtl);
            frm.Show();
            // 确定 takes the current row, which is the first station in the grid.
            frm.Controls.OfType<Button>().First(b => b.Text == "确定").PerformClick();
            Assert.True(Commonality.destHave);
            IFeature first = f.FirstStation();
            Assert.Equal(first.GetValue(1).ToString(), Commonality.destName);
            Assert.Equal(((IPoint)first.Shape).X, Commonality.destPoint.X, 6);
            Commonality.destHave = false;
        }

        // The first fix shown is row 5 of the track, (123.391443, 41.81847).
        [Theory]
        [InlineData(123.3955, 41.8193, "到:甲 0.35公里 东北：15.56度")]
        [InlineData(123.385, 41.81, "到:甲 1.08公里 西南：60.62度")]
        public void NavigationLabelsThePositionWithDistanceAndDirection(double x, double y, string label)
        {
            Commonality.destPoint = Pt(x, y);
            Commonality.destName = "甲";
            // Set before 启动, so the label written to MyLocate includes the destination; the first
            // destination lies north-east of the first position shown, the second south-west.
            Commonality.destHave = true;
            f.Click("监控", "启动");
            f.Click("监控", "停止");
            // Cleared before the assertion, so a failing check still leaves no destination for
            // other tests.
            Commonality.destHave = false;
            Assert.Equal(label, Commonality.GetLayerData(f.MapCtl, f.Layer("MyLocate")).Rows[0][0]);
        }
    }
}
