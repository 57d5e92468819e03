/*
 * Runs a map viewer whose one form loads a fixed map document, switches the map control's current
 * tool, and opens separate forms for drawing, searching and choosing a destination. A built-in
 * table of timed position records drives a simulated GPS. A timer calls LocateSingle every five
 * seconds, which jumps five records ahead and redraws a marker layer. When Cls.Commonality holds a
 * destination, the marker is labelled with the projected distance and compass direction, so Calc
 * must run before GetDirection. The menu items' Enabled flags switch monitoring and navigation on
 * and off, so only one of them runs at a time.
 */
namespace Collect
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using NorteZa.MapControls;
	using NorteZa.MapControls.Tools;
	using NorteZa.Carto;
	using NorteZa.Geometry;
	using System.Data;
    using System.Reflection;
    using System.Runtime.InteropServices;

	/// <summary>
	/// FrmMain 的摘要说明。
	/// </summary>
	public class FrmMain : System.Windows.Forms.Form
	{
        /// <summary>
        /// Builds the application folder from the running assembly's location: forward slashes
        /// become backslashes, and the text is cut before the last backslash, so
        /// "\Apps\Collect\Collect.exe" gives "\Apps\Collect". The path must contain at least one
        /// backslash, or Substring(0, -1) throws ArgumentOutOfRangeException.
        /// </summary>
        public FrmMain()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // The replace lets LastIndexOf("\\") find the separator even when the location is
            // written with forward slashes.
            string appPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Replace('/', '\\');
            appPath = appPath.Substring(0, appPath.LastIndexOf("\\"));
            this._AppPath = appPath;
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread; Application.Run shows
        /// this form and returns when it closes.
        /// </summary>
        [STAThread]
        static void Main() { Application.Run(new FrmMain()); }

        #region 变量据定义区
        /// <summary>
        /// Set only by the first successful open, after which a second open shows a message instead
        /// of reloading.
        /// </summary>
        bool _docOpen = false;           //是否已经打开文档
        /// <summary>
        /// Proposed as the default file name in the save dialog.
        /// </summary>
        string _docName = "";            //当前文档的名称
        /// <summary>
        /// Filled by the constructor and joined with "\\Map\\" to find the map document.
        /// </summary>
        string _AppPath;                 //当前应用程序的路径
        /// <summary>
        /// Created on first open; LocateSingle also passes it to the marker-layer helpers.
        /// </summary>
        private NorteZa.Carto.Map map;
        /// <summary>
        /// Holds the track for the simulated GPS; InitGPSData adds its columns without a type, so
        /// every cell holds text and must be converted before use.
        /// </summary>
        DataTable _mTrace = new DataTable();

        /// <summary>
        /// One point object that LocateSingle overwrites on every tick and then hands to the map as
        /// both the centre and the marker shape.
        /// </summary>
        IPoint pPoint = new NorteZa.Geometry.PointClass();
        /// <summary>
        /// Row index of the last shown record; it starts at 0 and grows by 5 per tick.
        /// </summary>
        int _varCs = 0;  //定位记录数
        /// <summary>
        /// Receives the index held before each advance.
        /// </summary>
        int _lastCs = 0; //上一记录数
        #endregion

        #region KMGisLib接口
        /// <summary>
        /// Native projection call: angles go in as radians, and the projected coordinates come back
        /// in metres through the two ref parameters.
        /// </summary>
        [DllImport("KMGisLib", EntryPoint = "KWG_TRANSFORM_PROJECTION")]
        public static extern bool KWG_TRANSFORM_PROJECTION(
          double geodetic_x,		/* i: 大地坐标横坐标， 单位弧度*/
          double geodetic_y,		/* i: 大地坐标纵坐标， 单位弧度*/
          int geodetic_coordinate_system, /* 大地坐标系统:
											(1)1954北京坐标系统
											(2)1979国家大地坐标系
											(3)WGS84地球椭球坐标系
											(99)自定义椭球系统 */
          int projection, /* 投影系统类型:
							(1)高斯投影
							(2)UTM投影  */
          ref double projection_x,	/* o: 投影坐标横坐标，输出-米值 */
          ref double projection_y	/* o: 投影坐标纵坐标，输出-米值 */
          );
        //数学计算
        [DllImport("KMGisLib", EntryPoint = "KWG_MATH_TWO_SEGMENT_ANGLE")]
        public static extern bool KWG_MATH_TWO_SEGMENT_ANGLE(
          double ox,	 /* 原点X值 */
          double oy,	 /* 原点Y值 */
          double sx,	 /* 起点X值 */
          double sy,	 /* 起点Y值 */
          double ex,	 /* 终点X值 */
          double ey,	 /* 终点Y值 */
          ref double angle	/* 返回 与Y轴夹角 -180至180度 */
          );

        /// <summary>
        /// Projected destination (des) and current position (ori) in metres; Calc writes them and
        /// GetDirection reads them, and they stay 0 until the first Calc.
        /// </summary>
        double desX = 0, desY = 0, oriX = 0, oriY = 0;
        #endregion

        /// <summary>
        /// Reassigned on each tick by CreateAutoPointLayer; the new marker feature is created from
        /// it.
        /// </summary>
        public NorteZa.Carto.IFeatureClass pFeatureClass = null;
        private NorteZa.MapControls.MapControl mapControl;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox picPan;
        private System.Windows.Forms.PictureBox picZoomOut;
        private System.Windows.Forms.PictureBox picZoomIn;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuBase;
        private System.Windows.Forms.MenuItem menuOpenDoc;
        private System.Windows.Forms.MenuItem menuDraw;
        private System.Windows.Forms.MenuItem menuDrawPoint;
        private System.Windows.Forms.MenuItem menuDrawLine;
        private System.Windows.Forms.MenuItem menuDrawPolygon;
        private System.Windows.Forms.MenuItem menuSaveDoc;
        private System.Windows.Forms.MenuItem menuWatch;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuStart;
        private System.Windows.Forms.MenuItem menuStop;
        private System.Windows.Forms.Timer timerSingle;
        private System.Windows.Forms.MenuItem menuQuery;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuNavigation;
        private System.Windows.Forms.MenuItem menuNavStart;
        private System.Windows.Forms.MenuItem menuNavStop;
        

        private System.Windows.Forms.PictureBox picInfo;
        private MenuItem menuGlobView;
        private MenuItem menuPrevView;
        private MenuItem menuNextView;
        private MenuItem menuMeasure;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		
        /// <summary>
        /// InitGPSData must run only once: adding the same column names a second time throws
        /// DuplicateNameException.
        /// </summary>
        private void FrmMain_Load(object sender, System.EventArgs e)
        {
            InitGPSData();

            pPoint.X = 0.0; pPoint.Y = 0.0;
        }

        //平移
        private void picPan_Click(object sender, System.EventArgs e)
        {
            if (!IsMap()) return;
            // Every tool button follows the same steps: create the tool, bind it to the control
            // with OnCreate, then make it current, which replaces whatever tool was active before.
            NorteZa.MapControls.Tools.ITool ctxt = new ToolPan();
            ctxt.OnCreate(mapControl);
            mapControl.CurTool = ctxt;
        }

        //缩小
        private void picZoomOut_Click(object sender, System.EventArgs e)
        {
            if (!IsMap()) return;
            NorteZa.MapControls.Tools.ITool ctxt = new ToolZoomOut();
            ctxt.OnCreate(mapControl);
            mapControl.CurTool = ctxt;
        }

        //放大
        private void picZoomIn_Click(object sender, System.EventArgs e)
        {
            if (!IsMap()) return;
            NorteZa.MapControls.Tools.ITool ctxt = new ToolZoomIn();
            ctxt.OnCreate(mapControl);
            mapControl.CurTool = ctxt;
        }


        private void picInfo_Click(object sender, System.EventArgs e)
        {
            if (!IsMap()) return;
            // Unlike the library tools, this tool also receives the form, so it can act on the
            // main window.
            NorteZa.MapControls.Tools.ITool ctxt = new Cls.ToolInfo(this, mapControl);
            ctxt.OnCreate(mapControl);
            mapControl.CurTool = ctxt;
        }
       

        //绘制点
        private void menuDrawPoint_Click(object sender, System.EventArgs e)
        {
            if (!IsMap()) return;
            // GetLayerIndex returns -1 when no layer has that name. Otherwise the index is passed
            // to the point-drawing form, which edits that layer.
            int PointLayerIndex = Cls.Commonality.GetLayerIndex(mapControl, "ShenYangPointLayer");
            if (PointLayerIndex != -1)
            {
                FrmDrawPoint frmdp = new FrmDrawPoint(mapControl, this, PointLayerIndex);
                frmdp.Show();
            }
            else
            {
                MessageBox.Show("当前未加载编辑图层！", this.Text);
                return;
            }
        }

        //绘制线
        private void menuDrawLine_Click(object sender, System.EventArgs e)
        {
            if (!IsMap()) return;
            // Same lookup as for points, but for the line layer; the form opens modeless, so
            // several can be open at once.
            int LineLayerIndex = Cls.Commonality.GetLayerIndex(mapControl, "ShenYangPolylineLayer");
            if (LineLayerIndex != -1)
            {
                FrmDrawLine frmdp = new FrmDrawLine(mapControl, this, LineLayerIndex);
                frmdp.Show();
            }
            else
            {
                MessageBox.Show("当前未加载编辑图层！", this.Text);
                return;
            }
        }

        //绘制面
        private void menuDrawPolygon_Click(object sender, System.EventArgs e)
        {
            if (!IsMap()) return;
            // Same pattern for the polygon layer.
            int PolygonLayerIndex = Cls.Commonality.GetLayerIndex(mapControl, "ShenYangPolygonLayer");

            if (PolygonLayerIndex != -1)
            {
                FrmDrawPolygon frmdp = new FrmDrawPolygon(mapControl, this, PolygonLayerIndex);
                frmdp.Show();
            }
            else
            {
                MessageBox.Show("当前未加载编辑图层！", this.Text);
                return;
            }
        }

        //判断是否已经打开地图文档
        private bool IsMap()
        {
            // Every map command checks this first. It turns true once menuOpenDoc_Click has
            // assigned a Map to the control.
            bool docopen = false;  
            if (mapControl.Map != null)
            {
                docopen = true;
            }
            return docopen;
        }

        //打开地图文档
        private void menuOpenDoc_Click(object sender, System.EventArgs e)
        {
            // A first open creates a new Map, attaches it to the control and then loads the
            // document from the Map folder into it. Later clicks only show a message.
            if (!_docOpen)
            {
                map = new Map("Tes");
                mapControl.Map = map;

                mapControl.FromKmd(_AppPath + "\\Map\\ShenYang.xml");
                _docName = "ShenYang.xml";
                mapControl.MapRefresh();
                _docOpen = true;
            }
            else
            {
                MessageBox.Show("图档已经打开！");
            }
			
            // Runs after both branches, so even a repeated open click switches the current tool
            // back to pan.
            if (!(mapControl.Map is null))
            {
                //工具设为漫游
                NorteZa.MapControls.Tools.ITool ctxt = new ToolPan();
                ctxt.OnCreate(mapControl);
                mapControl.CurTool = ctxt;
            }
        }

        //保存地图文档
        private void menuSaveDoc_Click(object sender, System.EventArgs e)
        {
            if (!IsMap()) return;
            // Cancelling the dialog leaves the document unsaved and changes nothing.
            SaveFileDialog svDlg = new SaveFileDialog();
            svDlg.FileName = _docName;
            if (svDlg.ShowDialog() == DialogResult.OK)
            {
                // The chosen name takes the extension "xml", so the proposed "ShenYang.xml" stays
                // as it is and "Doc" becomes "Doc.xml".
                mapControl.SaveKmd(System.IO.Path.ChangeExtension(svDlg.FileName, "xml"));
            }
        }

        //前一视图
        private void menuPrevView_Click(object sender, System.EventArgs e)
        {
            if (!IsMap()) return;
            // Commands run once through OnClick and are not kept as the current tool, so the
            // active tool stays as it was.
            NorteZa.MapControls.Tools.ICommand pCommand = new CommandBeforeView();
            pCommand.OnCreate(mapControl);
            pCommand.OnClick();
        }

        //后一视图
        private void menuNextView_Click(object sender, System.EventArgs e)
        {
            if (!IsMap()) return;
            NorteZa.MapControls.Tools.ICommand pCommand = new CommandAfterView();
            pCommand.OnCreate(mapControl);
            pCommand.OnClick();
        }

        //全图显示
        private void menuGlobView_Click(object sender, System.EventArgs e)
        {
            if (!IsMap()) return;
            // Sets the visible extent to the full extent, then redraws.
            mapControl.Map.Envelope = mapControl.Map.FullEnvelope;
            mapControl.MapRefresh();
        }

        //测距
        private void menuMeasure_Click(object sender, System.EventArgs e)
        {
            if (!IsMap()) return;
            NorteZa.MapControls.Tools.ITool ctxt = new ToolDistance();
            ctxt.OnCreate(mapControl);
            mapControl.CurTool = ctxt;
        }

        //查询
        private void menuQuery_Click(object sender, System.EventArgs e)
        {
            if (!IsMap()) return;

           
            // Opens modeless, so the main form stays usable while searching.
            FrmSearch pfrmSearch = new FrmSearch(mapControl);
            pfrmSearch.Show();
        }

        #region 模拟GPS

       

        /// <summary>
        /// Starts monitoring: the index is reset to 0 and LocateSingle runs at once, so a marker
        /// appears without waiting five seconds. Because LocateSingle adds 5 before reading, the
        /// first record shown is row 5, not row 0.
        /// </summary>
        private void menuStart_Click(object sender, System.EventArgs e)
        {
            if (!IsMap()) return;
            // The map scale is set before the first locate, so LocateSingle's extent check and
            // recentring use this scale.
            mapControl.Map.MapScale = 1.2e-4;
            _varCs = 0;
            LocateSingle();
            timerSingle.Enabled = true;
            // Only Stop stays enabled, which keeps navigation from starting while monitoring runs.
            menuStop.Enabled = true;
            menuNavStart.Enabled = false;
            menuNavStop.Enabled = false;
            menuStart.Enabled = false;
        }

        /// <summary>
        /// Stops the timer without resetting the index; menuStart resets it anyway on the next
        /// start.
        /// </summary>
        private void menuStop_Click(object sender, System.EventArgs e)
        {
            timerSingle.Enabled = false;
            menuStart.Enabled = true;
            menuNavStart.Enabled = true;
            menuNavStop.Enabled = false;
            menuStop.Enabled = false;
        }

 

        /// <summary>
        /// Each call moves five rows ahead. With the 89 rows from InitGPSData, starting at 0 it
        /// shows rows 5, 10, up to 85, which is 17 positions. The next step gives 90, which is at
        /// least 89, so the run ends.
        /// </summary>
        private void LocateSingle()
        {
            _lastCs = _varCs;
            _varCs += 5;
            // End of track: the timer stops, the menus return to the stopped state and the index
            // goes back to 0. The last marker stays on the map.
            if (_varCs >= _mTrace.Rows.Count)
            {
                timerSingle.Enabled = false;
                menuStop.Enabled = false;
                menuStart.Enabled = true;
                menuNavStart.Enabled = true;
                menuNavStop.Enabled = false;
                _varCs = 0;
            }
            else
            {
                // Column 1 is read as X and column 2 as Y; both are stored as text and parsed back
                // to double.
                pPoint.X = Convert.ToDouble(_mTrace.Rows[_varCs][1].ToString());
                pPoint.Y = Convert.ToDouble(_mTrace.Rows[_varCs][2].ToString());
                // The map is recentred on the point only when IsInMapExtent returns false for it.
                if (!Cls.Commonality.IsInMapExtent(mapControl.Map, pPoint))
                {
                    mapControl.Map.CenterAt = pPoint;
                }
                // The marker layer is cleared and rebuilt before the feature is created, which is
                // why pFeatureClass is taken fresh on every tick.
                Cls.Commonality.ClearAutoLayer(map, "MyLocate");
                Cls.Commonality.CreateAutoPointLayer(map, out pFeatureClass, "MyLocate");
                NorteZa.Carto.IFeature pFeature = pFeatureClass.CreateFeature();
                // The destination flag is set by the destination dialog path and cleared by
                // menuNavStop_Click. While it is false, the marker gets only the plain position
                // label.
                if (Cls.Commonality.destHave == true)
                {
                    
                    // Calc has to run before GetDirection: it writes the projected metre values into
                    // the oriX, oriY, desX and desY fields that GetDirection reads next.
                    double length = Calc(pPoint);
                    // Calc returns metres, so 2345.6 becomes "2.35" with the kilometre suffix.
                    string distanceText = (length / 1000).ToString("f2") + "公里";
                    string directionText = GetDirection(oriX, oriY, desX, desY);
                    string label = "到:" + Cls.Commonality.destName + " " + distanceText + " " + directionText;
                    // Field 0 carries the label text; field 1 is always set to "1".
                    pFeature.SetValue(0, label);
                }
                else
                {
                    pFeature.SetValue(0, "我的位置");
                }
                pFeature.SetValue(1, "1");
                // The shape is set last, then Save stores the feature before the control redraws.
                pFeature.Shape = pPoint;
                pFeature.Save();
                mapControl.MapRefresh();
            }


        }

        /// <summary>
        /// Fires every 5000 ms. The track records are 5 seconds apart and every fifth one is shown,
        /// so each tick plays back about 25 seconds of track.
        /// </summary>
        private void timerSingle_Tick(object sender, System.EventArgs e)
        {
            LocateSingle();
        }

        /// <summary>
        /// Fills the track in timestamp order. There are three ID groups, 1001, 1002 and 1003, with
        /// 27, 50 and 12 rows, 89 in all. Column 1 holds longitude and column 2 latitude, in
        /// degrees.
        /// </summary>
        private void InitGPSData()
        {
            _mTrace.Columns.Add("ID");
            _mTrace.Columns.Add("longi");
            _mTrace.Columns.Add("lati");
            _mTrace.Columns.Add("Rectime");
            DataRow dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.391245; dr[2] = 41.818013; dr[3] = "10:50:35"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.391442; dr[2] = 41.818408; dr[3] = "10:52:35"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.391447; dr[2] = 41.818405; dr[3] = "10:52:40"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.391417; dr[2] = 41.81841; dr[3] = "10:52:45"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.391407; dr[2] = 41.818407; dr[3] = "10:52:50"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.391443; dr[2] = 41.81847; dr[3] = "10:52:55"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.391505; dr[2] = 41.818588; dr[3] = "10:53:00"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.391618; dr[2] = 41.818797; dr[3] = "10:53:05"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.391707; dr[2] = 41.818978; dr[3] = "10:53:10"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.39181; dr[2] = 41.819228; dr[3] = "10:53:15"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.391925; dr[2] = 41.81944; dr[3] = "10:53:20"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.391995; dr[2] = 41.81962; dr[3] = "10:53:25"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.391988; dr[2] = 41.819742; dr[3] = "10:53:30"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.391998; dr[2] = 41.819785; dr[3] = "10:53:35"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.392043; dr[2] = 41.819785; dr[3] = "10:53:40"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.39208; dr[2] = 41.819757; dr[3] = "10:53:45"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.392068; dr[2] = 41.819827; dr[3] = "10:53:50"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.392047; dr[2] = 41.819872; dr[3] = "10:53:55"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.392047; dr[2] = 41.819872; dr[3] = "10:54:00"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.392145; dr[2] = 41.820022; dr[3] = "10:54:05"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.392215; dr[2] = 41.820157; dr[3] = "10:54:10"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.392267; dr[2] = 41.82021; dr[3] = "10:54:15"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.392622; dr[2] = 41.82015; dr[3] = "10:54:20"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.392945; dr[2] = 41.820002; dr[3] = "10:54:25"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.393248; dr[2] = 41.819922; dr[3] = "10:54:30"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.393797; dr[2] = 41.819842; dr[3] = "10:54:35"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1001; dr[1] = 123.394222; dr[2] = 41.819743; dr[3] = "10:54:40"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();

            dr[0] = 1002; dr[1] = 123.394617; dr[2] = 41.81964; dr[3] = "10:54:45"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.395132; dr[2] = 41.819482; dr[3] = "10:54:50"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.395215; dr[2] = 41.819457; dr[3] = "10:54:55"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.395258; dr[2] = 41.819442; dr[3] = "10:55:00"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.395277; dr[2] = 41.81944; dr[3] = "10:55:05"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.395295; dr[2] = 41.819433; dr[3] = "10:55:10"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.395447; dr[2] = 41.819372; dr[3] = "10:55:15"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.395665; dr[2] = 41.819322; dr[3] = "10:55:20"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.396233; dr[2] = 41.819142; dr[3] = "10:55:25"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.396668; dr[2] = 41.819055; dr[3] = "10:55:30"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.397188; dr[2] = 41.81891; dr[3] = "10:55:35"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.39754; dr[2] = 41.81883; dr[3] = "10:55:40"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.398345; dr[2] = 41.818635; dr[3] = "10:55:45"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.398455; dr[2] = 41.818602; dr[3] = "10:55:50"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.399127; dr[2] = 41.818418; dr[3] = "10:55:55"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.399792; dr[2] = 41.818287; dr[3] = "10:56:00"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.400313; dr[2] = 41.818103; dr[3] = "10:56:05"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.400777; dr[2] = 41.817993; dr[3] = "10:56:10"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.401218; dr[2] = 41.817892; dr[3] = "10:56:15"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.401727; dr[2] = 41.817767; dr[3] = "10:56:20"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.401832; dr[2] = 41.817797; dr[3] = "10:56:25"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.40181; dr[2] = 41.81784; dr[3] = "10:56:30"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.401808; dr[2] = 41.817883; dr[3] = "10:56:35"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.40182; dr[2] = 41.817858; dr[3] = "10:56:40"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.401868; dr[2] = 41.817833; dr[3] = "10:56:45"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.402128; dr[2] = 41.817737; dr[3] = "10:56:50"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.40239; dr[2] = 41.817677; dr[3] = "10:56:55"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.402532; dr[2] = 41.817632; dr[3] = "10:57:00"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.403202; dr[2] = 41.817435; dr[3] = "10:57:05"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.40367; dr[2] = 41.817297; dr[3] = "10:57:10"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.404053; dr[2] = 41.817172; dr[3] = "10:57:15"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.404665; dr[2] = 41.817003; dr[3] = "10:57:20"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.404905; dr[2] = 41.816918; dr[3] = "10:57:25"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.405333; dr[2] = 41.816835; dr[3] = "10:57:30"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.405718; dr[2] = 41.816765; dr[3] = "10:57:35"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.405925; dr[2] = 41.816692; dr[3] = "10:57:40"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.406195; dr[2] = 41.816623; dr[3] = "10:57:45"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.406422; dr[2] = 41.816575; dr[3] = "10:57:50"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.406472; dr[2] = 41.816592; dr[3] = "10:57:55"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.406463; dr[2] = 41.816665; dr[3] = "10:58:00"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.40646; dr[2] = 41.816685; dr[3] = "10:58:05"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.406455; dr[2] = 41.816717; dr[3] = "10:58:10"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.406453; dr[2] = 41.816742; dr[3] = "10:58:15"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.406448; dr[2] = 41.816748; dr[3] = "10:58:20"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.406452; dr[2] = 41.81676; dr[3] = "10:58:25"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.406458; dr[2] = 41.816763; dr[3] = "10:58:30"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.40647; dr[2] = 41.81676; dr[3] = "10:58:35"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.40655; dr[2] = 41.816745; dr[3] = "10:58:40"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.406825; dr[2] = 41.816678; dr[3] = "10:58:45"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1002; dr[1] = 123.406992; dr[2] = 41.816627; dr[3] = "10:58:50"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();

            dr[0] = 1003; dr[1] = 123.407415; dr[2] = 41.816482; dr[3] = "10:58:55"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1003; dr[1] = 123.407675; dr[2] = 41.816447; dr[3] = "10:59:00"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1003; dr[1] = 123.407928; dr[2] = 41.816397; dr[3] = "10:59:05"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1003; dr[1] = 123.408145; dr[2] = 41.816308; dr[3] = "10:59:10"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1003; dr[1] = 123.40816; dr[2] = 41.816295; dr[3] = "10:59:15"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1003; dr[1] = 123.408172; dr[2] = 41.816302; dr[3] = "10:59:20"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1003; dr[1] = 123.408177; dr[2] = 41.81629; dr[3] = "10:59:25"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1003; dr[1] = 123.408168; dr[2] = 41.816267; dr[3] = "10:59:30"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1003; dr[1] = 123.408267; dr[2] = 41.816268; dr[3] = "10:59:35"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1003; dr[1] = 123.408505; dr[2] = 41.816197; dr[3] = "10:59:40"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1003; dr[1] = 123.408723; dr[2] = 41.816173; dr[3] = "10:59:45"; _mTrace.Rows.Add(dr);
            dr = _mTrace.NewRow();
            dr[0] = 1003; dr[1] = 123.40908; dr[2] = 41.816103; dr[3] = "10:59:50"; _mTrace.Rows.Add(dr);

        }
        #endregion

        /// <summary>
        /// Opens the destination dialog modally. Navigation starts only if Cls.Commonality.destHave
        /// is true once the dialog has closed.
        /// </summary>
        private void menuNavStart_Click(object sender, System.EventArgs e)
        {
            if (!IsMap()) return;
            FrmDestination frmDest = new FrmDestination(mapControl);
            frmDest.ShowDialog();
            if (Cls.Commonality.destHave == true)
            {
                // No immediate locate is done here, so the first labelled marker appears at the
                // first tick, five seconds later, at row 5.
                _varCs = 0;
                mapControl.Map.MapScale = 1e-4;

                timerSingle.Enabled = true;
                menuStart.Enabled = false;
                // Monitoring's Start and Stop are both disabled while navigating, so only the
                // navigation Stop can end the timer.
                menuStop.Enabled = false;
                menuNavStop.Enabled = true;
                menuNavStart.Enabled = false;
            }

        }

        /// <summary>
        /// Clearing destHave makes later monitoring ticks use the plain position label again.
        /// </summary>
        private void menuNavStop_Click(object sender, System.EventArgs e)
        {
            Cls.Commonality.destHave = false;
            timerSingle.Enabled = false;
            menuStart.Enabled = true;
            menuStop.Enabled = false;
            menuNavStart.Enabled = true;
            menuNavStop.Enabled = false;
        }

        /// <summary>
        /// Projects both the destination and the given point with system 3 and projection 1 (WGS84
        /// and Gauss per the declaration above). It returns their straight-line distance in the
        /// projected plane. As a side effect it overwrites the four fields that GetDirection uses.
        /// </summary>
        private double Calc(NorteZa.Geometry.IPoint pPoint)
        {
            //计算投影坐标系的长度
            // The track and the destination hold degrees; the projection takes radians.
            KWG_TRANSFORM_PROJECTION(Cls.Commonality.destPoint.X * Math.PI / 180, Cls.Commonality.destPoint.Y * Math.PI / 180, 3, 1, ref desX, ref desY);

            // The current point is projected the same way as the destination, so both lie in one
            // metre-based plane.
            KWG_TRANSFORM_PROJECTION(pPoint.X * Math.PI / 180, pPoint.Y * Math.PI / 180, 3, 1, ref oriX, ref oriY);

            // Plain Euclidean distance in the projected plane: a dx of 3000 and a dy of 4000 give
            // 5000 m, shown as "5.00公里".
            return Math.Sqrt(Math.Pow(desY - oriY, 2.0) + Math.Pow(desX - oriX, 2.0));
        }

        /// <summary>
        /// Builds an eastward reference segment 1000 m long from the current position and asks the
        /// native routine for the angle between it and the segment to the destination. The labels
        /// read that angle as 0 for east, 90 for north, ±180 for west and -90 for south. For
        /// example, 30 gives "东北：30.00度", 120 gives "西北：60.00度", -45 gives "东南：45.00度" and -150
        /// gives "西南：30.00度".
        /// </summary>
        private string GetDirection(double centerX, double centerY, double destinX, double destinY)
        {
            // If the native call leaves the angle untouched, it stays 0 and the result is due
            // east.
            double angle = 0;
            string direction = "";
            double eastX = centerX + 1000;
            KWG_MATH_TWO_SEGMENT_ANGLE(centerX, centerY, eastX, centerY, destinX, destinY, ref angle);

            if (angle > 0 && angle < 90)
            {
                direction = "东北：" + angle.ToString("f2") + "度";
            }
            // After 180 - angle the value lies strictly between 0 and 90, so none of the exact-axis
            // checks below can overwrite this label.
            if (angle > 90 && angle < 180)
            {
                angle = 180 - angle;
                direction = "西北：" + angle.ToString("f2") + "度";
            }
            if (angle < 0 && angle > -90)
            {
                direction = "东南：" + (-1 * angle).ToString("f2") + "度";
            }
            if (angle > -180 && angle < -90)
            {
                // Like the northwest case, 180 + angle here lies strictly between 0 and 90, so the
                // exact-axis checks below leave the southwest label alone.
                angle = 180 + angle;
                direction = "西南：" + angle.ToString("f2") + "度";
            }
            // These exact comparisons match only values returned exactly on an axis; anything in
            // between keeps its quadrant label.
            if (angle == 0)
                direction = "正东方";
            if (angle == 90)
                direction = "正北方";
            if (angle == 180 || angle == -180)
                direction = "正西方";
            if (angle == -90)
                direction = "正南方";
            return direction;
        }

        #region Windows 窗体设计器生成的代码

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer's component container only on an explicit dispose, then lets
			// the base form release its own resources.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Designer layout: seven top-level menus, three of them "|" separators, plus a toolbar
        /// panel of four picture buttons over the map control. The map control is anchored on all
        /// sides, so it resizes with the form. Both Stop items start disabled, matching the idle
        /// state. The panel is added to Controls before the map control, so it is drawn on top of
        /// the map.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuBase = new System.Windows.Forms.MenuItem();
            this.menuOpenDoc = new System.Windows.Forms.MenuItem();
            this.menuSaveDoc = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuQuery = new System.Windows.Forms.MenuItem();
            this.menuGlobView = new System.Windows.Forms.MenuItem();
            this.menuPrevView = new System.Windows.Forms.MenuItem();
            this.menuNextView = new System.Windows.Forms.MenuItem();
            this.menuMeasure = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuDraw = new System.Windows.Forms.MenuItem();
            this.menuDrawPoint = new System.Windows.Forms.MenuItem();
            this.menuDrawLine = new System.Windows.Forms.MenuItem();
            this.menuDrawPolygon = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuWatch = new System.Windows.Forms.MenuItem();
            this.menuStart = new System.Windows.Forms.MenuItem();
            this.menuStop = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuNavigation = new System.Windows.Forms.MenuItem();
            this.menuNavStart = new System.Windows.Forms.MenuItem();
            this.menuNavStop = new System.Windows.Forms.MenuItem();
            this.mapControl = new NorteZa.MapControls.MapControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.picInfo = new System.Windows.Forms.PictureBox();
            this.picPan = new System.Windows.Forms.PictureBox();
            this.picZoomOut = new System.Windows.Forms.PictureBox();
            this.picZoomIn = new System.Windows.Forms.PictureBox();
            this.timerSingle = new System.Windows.Forms.Timer();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuBase);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            this.mainMenu1.MenuItems.Add(this.menuDraw);
            this.mainMenu1.MenuItems.Add(this.menuItem3);
            this.mainMenu1.MenuItems.Add(this.menuWatch);
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuNavigation);
            // 
            // menuBase
            // 
            this.menuBase.MenuItems.Add(this.menuOpenDoc);
            this.menuBase.MenuItems.Add(this.menuSaveDoc);
            this.menuBase.MenuItems.Add(this.menuItem4);
            this.menuBase.MenuItems.Add(this.menuQuery);
            this.menuBase.MenuItems.Add(this.menuGlobView);
            this.menuBase.MenuItems.Add(this.menuPrevView);
            this.menuBase.MenuItems.Add(this.menuNextView);
            this.menuBase.MenuItems.Add(this.menuMeasure);
            this.menuBase.Text = "工 具";
            // 
            // menuOpenDoc
            // 
            this.menuOpenDoc.Text = "打开图档";
            this.menuOpenDoc.Click += new System.EventHandler(this.menuOpenDoc_Click);
            // 
            // menuSaveDoc
            // 
            this.menuSaveDoc.Text = "保存图档";
            this.menuSaveDoc.Click += new System.EventHandler(this.menuSaveDoc_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "-";
            // 
            // menuQuery
            // 
            this.menuQuery.Text = "查 询";
            this.menuQuery.Click += new System.EventHandler(this.menuQuery_Click);
            // 
            // menuGlobView
            // 
            this.menuGlobView.Text = "全图";
            this.menuGlobView.Click += new System.EventHandler(this.menuGlobView_Click);
            // 
            // menuPrevView
            // 
            this.menuPrevView.Text = "前一视图";
            this.menuPrevView.Click += new System.EventHandler(this.menuPrevView_Click);
            // 
            // menuNextView
            // 
            this.menuNextView.Text = "后一视图";
            this.menuNextView.Click += new System.EventHandler(this.menuNextView_Click);
            // 
            // menuMeasure
            // 
            this.menuMeasure.Text = "测距";
            this.menuMeasure.Click += new System.EventHandler(this.menuMeasure_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "|";
            // 
            // menuDraw
            // 
            this.menuDraw.MenuItems.Add(this.menuDrawPoint);
            this.menuDraw.MenuItems.Add(this.menuDrawLine);
            this.menuDraw.MenuItems.Add(this.menuDrawPolygon);
            this.menuDraw.Text = "绘制";
            // 
            // menuDrawPoint
            // 
            this.menuDrawPoint.Text = "绘制点";
            this.menuDrawPoint.Click += new System.EventHandler(this.menuDrawPoint_Click);
            // 
            // menuDrawLine
            // 
            this.menuDrawLine.Text = "绘制线";
            this.menuDrawLine.Click += new System.EventHandler(this.menuDrawLine_Click);
            // 
            // menuDrawPolygon
            // 
            this.menuDrawPolygon.Text = "绘制面";
            this.menuDrawPolygon.Click += new System.EventHandler(this.menuDrawPolygon_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "|";
            // 
            // menuWatch
            // 
            this.menuWatch.MenuItems.Add(this.menuStart);
            this.menuWatch.MenuItems.Add(this.menuStop);
            this.menuWatch.Text = "监控";
            // 
            // menuStart
            // 
            this.menuStart.Text = "启动";
            this.menuStart.Click += new System.EventHandler(this.menuStart_Click);
            // 
            // menuStop
            // 
            this.menuStop.Enabled = false;
            this.menuStop.Text = "停止";
            this.menuStop.Click += new System.EventHandler(this.menuStop_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "|";
            // 
            // menuNavigation
            // 
            this.menuNavigation.MenuItems.Add(this.menuNavStart);
            this.menuNavigation.MenuItems.Add(this.menuNavStop);
            this.menuNavigation.Text = "导航";
            // 
            // menuNavStart
            // 
            this.menuNavStart.Text = "启动";
            this.menuNavStart.Click += new System.EventHandler(this.menuNavStart_Click);
            // 
            // menuNavStop
            // 
            this.menuNavStop.Enabled = false;
            this.menuNavStop.Text = "停止";
            this.menuNavStop.Click += new System.EventHandler(this.menuNavStop_Click);
            // 
            // mapControl
            // 
            this.mapControl.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.mapControl.Location = new System.Drawing.Point(3, 3);
            this.mapControl.Name = "mapControl";
            this.mapControl.Size = new System.Drawing.Size(234, 262);
            this.mapControl.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.MintCream;
            this.panel1.Controls.Add(this.picInfo);
            this.panel1.Controls.Add(this.picPan);
            this.panel1.Controls.Add(this.picZoomOut);
            this.panel1.Controls.Add(this.picZoomIn);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(91, 22);
            // 
            // picInfo
            // 
            this.picInfo.Image = ((System.Drawing.Image)(resources.GetObject("picInfo.Image")));
            this.picInfo.Location = new System.Drawing.Point(68, 1);
            this.picInfo.Name = "picInfo";
            this.picInfo.Size = new System.Drawing.Size(22, 20);
            this.picInfo.Click += new System.EventHandler(this.picInfo_Click);
            // 
            // picPan
            // 
            this.picPan.Image = ((System.Drawing.Image)(resources.GetObject("picPan.Image")));
            this.picPan.Location = new System.Drawing.Point(46, 1);
            this.picPan.Name = "picPan";
            this.picPan.Size = new System.Drawing.Size(22, 20);
            this.picPan.Click += new System.EventHandler(this.picPan_Click);
            // 
            // picZoomOut
            // 
            this.picZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("picZoomOut.Image")));
            this.picZoomOut.Location = new System.Drawing.Point(24, 1);
            this.picZoomOut.Name = "picZoomOut";
            this.picZoomOut.Size = new System.Drawing.Size(22, 20);
            this.picZoomOut.Click += new System.EventHandler(this.picZoomOut_Click);
            // 
            // picZoomIn
            // 
            this.picZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("picZoomIn.Image")));
            this.picZoomIn.Location = new System.Drawing.Point(2, 1);
            this.picZoomIn.Name = "picZoomIn";
            this.picZoomIn.Size = new System.Drawing.Size(22, 20);
            this.picZoomIn.Click += new System.EventHandler(this.picZoomIn_Click);
            // 
            // timerSingle
            // 
            this.timerSingle.Interval = 5000;
            this.timerSingle.Tick += new System.EventHandler(this.timerSingle_Tick);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.mapControl);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "FrmMain";
            this.Text = "我的应用-NorteZa";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
