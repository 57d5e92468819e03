using System;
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
            Frm.Menu.MenuItems.Cast<MenuItem>().First(m => m.Text == menu)
                .MenuItems.Cast<MenuItem>().First(m => m.Text == item).PerformClick();
        }

        public int Layer(string name)
        {
            return Commonality.GetLayerIndex(MapCtl, name);
        }

        /// <summary>The station the grids of FrmSearch and FrmDestination list first.</summary>
        public IFeature FirstStation()
        {
            return Commonality.GetFeatureCursor(MapCtl, Layer("StationS"), "").Next();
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
        public void SearchCentresTheMapOnTheChosenStation()
        {
            FrmSearch frm = new FrmSearch(f.MapCtl);
            frm.Show();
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
            Panel strip = (Panel)f.Frm.Controls[0];
            f.Click("工 具", "全图");
            IFeature first = f.FirstStation();
            IPoint station = (IPoint)first.Shape;
            System.Drawing.Point p = f.MapCtl.Map.MapToScreen(station.X, station.Y);
            tool.OnMouseDown(null, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            Assert.True(strip.Visible);
            Assert.Equal(first.GetValue(0).ToString(), strip.Controls[0].Text);
            tool.OnMouseDown(null, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y + 60, 0));
            Assert.False(strip.Visible);
        }

        [Fact]
        public void GetMaxIdCountsOnFromTheFileAndStartsOneWithout()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "41");
            Assert.Equal(42, Commonality.GetMaxId(path));
            Assert.Equal("42", File.ReadAllText(path));
            File.Delete(path);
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
            Assert.Equal(DBNull.Value, data.Rows[6][0]);
        }

        [Fact]
        public void MonitoringStartedTwiceLeavesOneMyLocate()
        {
            Commonality.destHave = false;
            f.Click("监控", "启动");
            f.Click("监控", "停止");
            f.Click("监控", "启动");
            f.Click("监控", "停止");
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
            Commonality.destHave = true;
            f.Click("监控", "启动");
            f.Click("监控", "停止");
            Commonality.destHave = false;
            Assert.Equal(label, Commonality.GetLayerData(f.MapCtl, f.Layer("MyLocate")).Rows[0][0]);
        }
    }
}
